using UnityEngine;

public class appearWitch : MonoBehaviour {
	public GameObject warning;
	private float t;
	private float secondsLeft = 3;
	// Use this for initialization
	void Start () {
		warning.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// t is 0 until contact, so the 3-second countdown only starts after the trigger; it counts
		// real time, as the game is frozen.
		secondsLeft -= t * Time.unscaledDeltaTime;
		if(secondsLeft <= 0) {
			warning.gameObject.SetActive(false);
			Time.timeScale = 1;

		}

	}


	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "Player") {
			// Freezes the game while the warning shows.
			Time.timeScale = 0;
			t = 1;
			warning.gameObject.SetActive(true);

		}
	}
}
