using UnityEngine;

public class spawnTrap : MonoBehaviour {
	public GameObject[] tree;
	public Transform myCamera;

	// Use this for initialization
	void Start () {
		myCamera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		InvokeRepeating ("SpawnTree", Random.Range (2, 4), Random.Range (2, 4));

	}
	
	// Called by InvokeRepeating every 2 or 3 seconds
	void SpawnTree () {
		// The integer Random.Range excludes the upper bound; an empty array throws.
		int x = Random.Range (0, tree.Length);
		// One trap is spawned each call, 16 units ahead of the camera.
		Instantiate (tree [x], new Vector2 (myCamera.position.x+16, transform.position.y), transform.rotation);

	}
}
