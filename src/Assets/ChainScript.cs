using UnityEngine;

public class ChainScript : MonoBehaviour {
	private GameObject dummyObj;
	private LineRenderer liney;
	// Use this for initialization
	void Start () {
		liney = GetComponent("LineRenderer") as LineRenderer;
		dummyObj = GameObject.Find("dummyObj");
	}
	
	// Update is called once per frame
	void Update () {
		// Draws a line from this object to dummyObj each frame; dummyObj must exist at Start.
		liney.SetPosition(0, transform.position);
		liney.SetPosition(1, dummyObj.transform.position);
	}
}
