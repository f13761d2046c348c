/*
 * Picks a star sprite for a level button from the finish flag and score saved under its parent
 * object's name in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelScript : MonoBehaviour {
	public Sprite on1,on2,on3,off, nullstar;
	public Image image;

	// Use this for initialization
	void Start () {
		GameObject obj = transform.parent.gameObject;
		float score = PlayerPrefs.GetFloat(obj.name + "score");
		if(PlayerPrefs.GetInt(obj.name + "finish") == 0)
			image.sprite = nullstar;
		else {
			print (score + " " + obj.name);
			// A score of 0.65 gets on2; a negative score matches no branch and leaves the sprite
			// unchanged.
			if(score == 0)
				image.sprite = off;
			if(score>0 && score<0.5f)
				image.sprite = on1;
			if(score>=0.5f && score <0.8f)
				image.sprite = on2;
			if(score>=0.8f)
				image.sprite = on3;
		}

	}


	// Update is called once per frame
	void Update () {

	}

}
