using UnityEngine;

public class helpscript : MonoBehaviour {
	public GameObject help;
	// Use this for initialization
	void Start () {
		help.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		// In Unity, Escape also receives the Android back button.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	/// <summary>
	/// Takes a bool so a UI event can both show and hide the panel.
	/// </summary>
	public void loadHelp(bool b) {
		help.gameObject.SetActive (b);
	}



}
