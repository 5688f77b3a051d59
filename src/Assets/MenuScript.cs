/*
 * Draws a centred Start Game button that locks the cursor and loads Level0.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	void OnGUI () {
		Rect r1 = new Rect(Screen.width/2-200, Screen.height-120, 400,100);
		if (GUI.Button (r1,"Start Game")) {
			Screen.lockCursor = true;
			Application.LoadLevel("Level0");
		}
	}
}
