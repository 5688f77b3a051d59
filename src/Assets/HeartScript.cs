/*
 * Floats upward 0.02 per physics step with a small random sideways drift, spinning 5 degrees per
 * step, and destroys itself after 60 steps.
 */
using UnityEngine;

public class HeartScript : MonoBehaviour {
	private float xMove;
	private float zMove;
	private int life = 60;
	// Use this for initialization
	void Start () {
		xMove = Random.Range(-0.01f,0.01f);
		zMove = Random.Range(-0.01f,0.01f);
	}
	
	void FixedUpdate () {
		transform.position += new Vector3(xMove,0.02f,zMove);
		transform.Rotate(0,5,0);
		life -= 1;
		if(life < 1){
			Destroy(gameObject);
		}
	}
}
