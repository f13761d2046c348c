using UnityEngine;

public class ShowInterstitial : MonoBehaviour {
	public GameObject admob;
	private Admob admobScript;
	// Use this for initialization
	void Start () {
		// Requests one ad at start; Admob must be on the given object.
		admobScript = (Admob)admob.GetComponent(typeof(Admob));
		admobScript.RequestInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		// Show is called on every frame.
		admobScript.ShowInterstitial();
	}
}
