using UnityEngine;

/// <summary>
/// Loads the "map" scene as soon as this object's animator reaches the "die" state.
/// </summary>
public class demo : MonoBehaviour {
	public Animator anim;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		// Polled every frame on base layer 0 only.
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("die")) {
			Application.LoadLevel("map");
		}
	}
}
