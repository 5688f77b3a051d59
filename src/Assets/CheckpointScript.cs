/*
 * Numbers a checkpoint; MasterScript spawns the player at the matching one.
 */
using UnityEngine;

public class CheckpointScript : MonoBehaviour {
	public int checkpointNum;
}
