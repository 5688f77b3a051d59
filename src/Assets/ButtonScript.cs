/*
 * Holds a pressed flag that PlayerScript sets and TeleportScript counts.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {
	public bool pressed;
}
