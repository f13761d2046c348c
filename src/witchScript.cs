/*
 * Drives an auto-running witch: each frame, line casts find ground below and a wall ahead, and
 * Move turns them into velocity, gravity and animator flags for running, jumping, clinging, wall
 * jumps and falls. Jump point triggers only arm a click flag that Move spends. Passing the
 * player's x position or touching the player loads the map scene.
 */
using UnityEngine;

public class witchScript : MonoBehaviour {
	private Rigidbody2D rigid;
	public Animator anim;
	public Transform groundEnd;
	public Transform groundRight1, groundRight2, groundRight3;
	private bool end, right;
	private float temp;
	private bool click;
	public float speed = 3.2f, defaultSpeed = 3.2f;
	private int direction = 1;
	public GameObject player;

	void Start () {
		click = false;
		rigid = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
	}

	void Update () {
		// Contact flags are refreshed first so Move reacts to this frame's ground and wall.
		RayCasting ();
		Move ();
		if (transform.position.x > player.transform.position.x)
			Application.LoadLevel ("map");
	}

	void Move() {
		rigid.velocity = new Vector2 (speed, rigid.velocity.y);
		if (anim.GetCurrentAnimatorStateInfo (0).IsName ("end"))
			Destroy (gameObject); 
		if (end == true) {
			TiepDat ();
		}

		// When grounded, the armed click becomes a jump with vertical speed 8; in the air with no
		// wall, it stays armed until landing.
		if(click && end == true) {
			click = false;
			Nhay (8);
		}

		if(right) {
			rigid.gravityScale = 0.5f;
			anim.SetBool ("run", false);
			anim.SetBool ("jump", false);
			anim.SetBool ("double", false);
			anim.SetBool ("cling", true);
			speed = 0;
			if (click)
				BatTuong (8);
			// Any click is spent or dropped on each clinging frame, so one trigger gives at most
			// one wall jump.
			click = false;
		}

		if (!right && anim.GetBool ("cling")) {
			click = false;
			RoiTuong ();
		}
	}

	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.tag == "Player") {
			Destroy (col.gameObject);
			Application.LoadLevel ("map");
		}
	}
	void OnTriggerEnter2D(Collider2D col) {
		if (col.gameObject.tag == "jumppoint") {
			click = true;
		}

		if (col.gameObject.tag == "trap") {
			anim.SetBool ("die", true);

		}
		
	}
	

	void TiepDat() {
		transform.localScale = new Vector3 (1*direction, 1, 1);
		rigid.gravityScale = 2;
		anim.SetBool ("jump", false);
		anim.SetBool ("run", true);
		anim.SetBool ("double", false);
		speed = defaultSpeed;
	}

	void Nhay(int khoangcach) {
		anim.SetBool ("run", false);
		anim.SetBool ("jump", true);
		rigid.velocity = new Vector2 (rigid.velocity.x, khoangcach);
	}

	void NhayKep() {
		anim.SetBool ("jump", false);
		anim.SetBool ("double", true);
		rigid.velocity = new Vector2(rigid.velocity.x, 6);
	}

	void BatTuong(int khoangcach) {
		transform.localScale = new Vector3 (transform.localScale.x * -1, 1, 1);
		rigid.gravityScale = 2;
		anim.SetBool ("cling", false);
		anim.SetBool ("jump", true);
		Vector3 v3 = transform.position;
		float x = transform.localScale.x;
		// For example, facing right with scale x 1, the flip gives x = -1, so the witch shifts 0.1
		// left and speed becomes -3; the x velocity of 3 holds only until the next Move sets it to
		// speed.
		v3.x = transform.position.x - 0.1f * (-x);
		transform.position = v3;
		speed = -3 * (-x);
		rigid.velocity = new Vector2(3, khoangcach);
	}

	void RoiTuong() {
		rigid.gravityScale = 2;
		anim.SetBool ("cling", false);
		anim.SetBool ("jump", true);
	}

	public int getDirection() {
		return direction;
	}


	void RayCasting() {
		end = Physics2D.Linecast (transform.position, groundEnd.position, 1<<LayerMask.NameToLayer("Ground"));
		right = Physics2D.Linecast (transform.position, groundRight1.position, 1<<LayerMask.NameToLayer("Ground")) ||
					Physics2D.Linecast (transform.position, groundRight2.position, 1<<LayerMask.NameToLayer("Ground")) ||
					Physics2D.Linecast (transform.position, groundRight3.position, 1<<LayerMask.NameToLayer("Ground"));
	}

}
