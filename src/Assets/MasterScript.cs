/*
 * Keeps one persistent object that loads the current level additively, then places the player on
 * the checkpoint whose number matches checkpoint. Start, Die and Teleport each start a load and
 * set loading; FixedUpdate then repeats the checkpoint search until it finds a match and clears
 * loading. Die and Teleport first destroy LevelRootObj so the old level is removed before the new
 * one is added. Teleport to "Level_win" instead loads that scene on its own and destroys this
 * object.
 */
using UnityEngine;

public class MasterScript : MonoBehaviour {
	public int checkpoint = 0;
	private string currentLevelString = "Level1";
	private GameObject playerObj;
	private GameObject[] checkpoints;
	private bool loading = false;
	private PlayerScript playerScript;
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
		playerObj = GameObject.Find("Player");
		playerScript = playerObj.GetComponent("PlayerScript") as PlayerScript;
		Application.LoadLevelAdditive(currentLevelString);
		loading = true;
	}
	void FixedUpdate(){
		if(loading == true){
			checkpoints = GameObject.FindGameObjectsWithTag("check");
			// Checkpoints only exist once the additive load has finished, so the search runs every
			// step while loading; if checkpoints exist but none has a matching number, loading
			// stays true and the search keeps repeating.
			if(checkpoints.Length != 0){
			for(int i=0;i<checkpoints.Length;i++){
					CheckpointScript checkScript = checkpoints[i].GetComponent("CheckpointScript") as CheckpointScript;
					if(checkpoint == checkScript.checkpointNum){
						playerObj.transform.position = checkpoints[i].transform.position + Vector3.up*2;
						playerScript.playerRot = checkpoints[i].transform.eulerAngles.y;
						loading = false;
					}
				}
			}
		}
	}
	public void Die(){
		Destroy(GameObject.Find("LevelRootObj"));
		Application.LoadLevelAdditive(currentLevelString);
		loading = true;
		
		// Dying resets both carried items to the grapple.
		playerScript.ItemHand = "grapple";
		playerScript.ItemBack = "grapple";
	}
	public void Teleport(string targetLev, int targetCheck){
		if(targetLev != "Level_win"){
			Destroy(GameObject.Find("LevelRootObj"));
			currentLevelString = targetLev;
			checkpoint = targetCheck;
			Application.LoadLevelAdditive(currentLevelString);
			loading = true;
			checkpoints = null;
		}
		else{
			Application.LoadLevel(targetLev);
			Destroy(gameObject);
		}
	}
}
