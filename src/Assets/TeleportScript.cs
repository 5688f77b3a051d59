/*
 * Marks a teleporter activated, with its TelParts particles emitting, only while every linked
 * button's ButtonScript reports pressed; PlayerScript reads activated before teleporting.
 */
using UnityEngine;

public class TeleportScript : MonoBehaviour {
	public bool activated;
	public int checkNum;
	public GameObject[] buttons;
	private ParticleEmitter telparts;
	public string levelTarget = "";
	// Use this for initialization
	void Start () {
		telparts = transform.Find("TelParts").GetComponent("ParticleEmitter") as ParticleEmitter;
		telparts.emit = false;
	}
	
	void FixedUpdate () {
		int num = 0;
		for(int i=0;i<buttons.Length;i++){
			ButtonScript buttonScript = buttons[i].GetComponent("ButtonScript") as ButtonScript;
			if(buttonScript.pressed == true){
				num ++;
			}
		}
		// With an empty buttons array, both num and Length are 0, so the teleporter is active.
		if(num == buttons.Length){
			activated = true;
			telparts.emit = true;
		}
		else{
			activated = false;
			telparts.emit = false;
		}
	}
}
