/*
 * Platform that narrows with GameMain.score and is held still by zeroing its velocity every frame
 * until the Player-tagged object first collides with it. After that touch it falls under a gravity
 * scale of 0.6. It is removed once 5.5 units below Follow, is solid only while that object falls,
 * and is hidden during Player.isRocketGrd.
 */
using UnityEngine;

public class GroundOnce : MonoBehaviour {
	private GameObject Kotaro;
	private GameObject Follow;
	private bool isrigid = true;
	
	void Start () {
		if(GameMain.score >= 3000){
			transform.localScale = new Vector2(0.6f, 1);
		} else if (GameMain.score >= 1000){
			transform.localScale = new Vector2(0.7f, 1);
		} else if (GameMain.score >= 500){
			transform.localScale = new Vector2(0.85f, 1);
		}

		Kotaro = GameObject.FindGameObjectWithTag("Player");
		Follow = GameObject.Find ("Follow");
	}
	void Update () {
		// isrigid is cleared only by the collision below and is never set back, so after the first
		// touch the platform keeps falling.
		if(isrigid){
			Vector2 vector = new Vector2(0,0).normalized;
			GetComponent<Rigidbody2D>().velocity = vector * 0;
		}

		Vector3 BlockPos = transform.position;
		if (BlockPos.y < Follow.transform.position.y - 5.5f ) {
			Destroy (this.gameObject);
		}
	}
	void FixedUpdate() {
		if(Player.isRocketGrd){
			GetComponent<Collider2D>().enabled = false;
			gameObject.GetComponent<Renderer>().enabled = false;
		} else{
			gameObject.GetComponent<Renderer>().enabled = true;
			float KotaroVY = Kotaro.GetComponent<Rigidbody2D>().velocity.y;
			if(KotaroVY < -0.15f) {
				GetComponent<Collider2D>().enabled = true;
			}
			else {
				GetComponent<Collider2D>().enabled = false;
			}
		}
	}
	void OnCollisionEnter2D(Collision2D collision){
		if ( collision.gameObject.tag == "Player") {
			isrigid = false;
			GetComponent<Rigidbody2D>().gravityScale=0.6f;
		}
	}
}
