using UnityEngine;

public class ShowInterstitial : MonoBehaviour {
	public GameObject admob;
	private Admob admobScrip;
	// Use this for initialization
	void Start () {
		// Requests one ad at start; Admob must be on the given object.
		admobScrip = (Admob)admob.GetComponent(typeof(Admob));
		admobScrip.RequestInterstitial();
	}
	
	// Update is called once per frame
	void Update () {
		// Show is called on every frame.
		admobScrip.ShowInterstitial();
	}
}
