/*
 * Plays a timed story: three panels switch on one by one over ten seconds of scaled time, then the
 * start scene loads, unless LoadMap skips ahead.
 */
using UnityEngine;

public class storyScript : MonoBehaviour {

	public GameObject story1;
	public GameObject story2;
	public GameObject story3;
	
	private float secondsLeft = 10;
	// Use this for initialization
	void Start () {
		story1.gameObject.SetActive (false);
		story2.gameObject.SetActive (false);
		story3.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		secondsLeft -= Time.deltaTime;
		// Panels are only ever switched on, so with 4 seconds left story1 and story2 both show.
		if (secondsLeft <= 0)
			Application.LoadLevel ("start");
		else if (secondsLeft <= 3)
			story3.gameObject.SetActive(true);
		else if (secondsLeft <= 6)
			story2.gameObject.SetActive(true);
		else if (secondsLeft <= 9)
			story1.gameObject.SetActive(true);			


	}

	public void LoadMap() {
		Application.LoadLevel ("start");

		}

}
