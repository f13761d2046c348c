using UnityEngine;

public class ScrollBar : MonoBehaviour {
	public GameObject image;
	private float x;
	// Use this for initialization
	void Start () {
		x = image.transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		// The image moves opposite to this object: moving it right by 5 moves the image left by 5.
		image.transform.position = new Vector2(x + 300 - (transform.position.x + 10), image.transform.position.y);
	}
}
