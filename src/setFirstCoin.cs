using UnityEngine;

public class setFirstCoin : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// A missing "First" reads 0, so the 100 starting coins are granted only once.
		if (PlayerPrefs.GetInt ("First") == 0) {
			PlayerPrefs.SetInt ("totalCoin", 100);
			PlayerPrefs.SetInt ("First", 1);
		}
	}
}
