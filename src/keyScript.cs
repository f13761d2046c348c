using UnityEngine;
using UnityEngine.UI;

public class keyScript : MonoBehaviour {
	public Text text;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The object's tag picks which counter to show; other tags leave the text untouched.
		if (this.gameObject.tag == "key")
			text.text = PlayerPrefs.GetInt ("totalKey") + "/3";
		if (this.gameObject.tag == "totalCoin")
			text.text = "Coin: " + PlayerPrefs.GetInt ("totalCoin");
	}
}
