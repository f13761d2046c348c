// A plain stand-in for the AdMob ad plug-in, not the plug-in: no ad network. A request loads one
// interstitial; showing shows a loaded one (a line on the console) and uses it up; with none, it does nothing.
using UnityEngine;

public class Admob : MonoBehaviour {
	bool loaded;
	public int shown;

	public void RequestInterstitial () {
		loaded = true;
	}

	public void ShowInterstitial () {
		if (!loaded)
			return;
		loaded = false;
		shown++;
		print ("interstitial ad shown");
	}
}
