/*
 * Shows the saved coin total, reread from PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class totalCoin : MonoBehaviour {
	public Text text;

	void Update() {
		text.text = "Coin: " + PlayerPrefs.GetInt("totalCoin");

	}
}
