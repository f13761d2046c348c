using UnityEngine;

public class TrapScript : MonoBehaviour {
	private Transform mainCamera;
	// Use this for initialization
	void Start () {
		mainCamera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Removed 16 units behind the camera, matching the 16-unit spawn offset ahead.
		if (transform.position.x + 16 < mainCamera.position.x) {
			Destroy(gameObject);
		}
	}
}
