/*
 * Scrolls the mesh texture by adding 0.00001 to every UV's u and v each physics step.
 */
using UnityEngine;

public class UVscrollScript : MonoBehaviour {
	private Mesh meshy;
	// Use this for initialization
	void Start () {
		MeshFilter meshFilter = GetComponent("MeshFilter") as MeshFilter;
		meshy = meshFilter.mesh;
	}
	
	void FixedUpdate () {
		Vector2[] uvMap = meshy.uv;
		for (var i=0;i < uvMap.Length;i++) {
			uvMap[i].x += 0.00001f;
			uvMap[i].y += 0.00001f;
		}
		meshy.uv = uvMap;
	}
}
