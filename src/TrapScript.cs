using UnityEngine;

public class TrapScript : MonoBehaviour {
	private Transform cameraa;
	// Use this for initialization
	void Start () {
		GameObject camera = GameObject.FindGameObjectWithTag ("MainCamera");
		cameraa = camera.transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Removed 16 units behind the camera, matching the 16-unit spawn offset ahead.
		if (transform.position.x + 16 < cameraa.position.x) {
			Destroy(gameObject);
		}
	}
}
