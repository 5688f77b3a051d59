/*
 * Unlocks the cursor and offers a Quit Game button.
 */
using UnityEngine;

public class WinScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Screen.lockCursor = false;
	}
	
	void OnGUI () {
		if (GUILayout.Button ("Quit Game")) {
			Application.Quit();
		}}
}
