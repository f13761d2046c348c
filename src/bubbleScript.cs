using UnityEngine;

public class bubbleScript : MonoBehaviour {
	public Animator anim;

	// Use this for initialization
	void Start () {
		// Starts with "alive" off; the object is destroyed once its animator enters the "alive"
		// state.
		anim = GetComponent<Animator>();
		anim.SetBool("alive", false);
	}
	
	// Update is called once per frame
	void Update () {
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("alive")) {
			Destroy(gameObject);
				}
	}

	void OnCollisionEnter2D(Collision2D col) {
		// Tag compare is case-sensitive.
		if (col.gameObject.tag=="ground") {
			anim.SetBool("burst", true);
		}
	}

}
