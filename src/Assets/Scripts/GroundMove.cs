/*
 * Moving platform that narrows with GameMain.score and bounces between x = -2.05 and 2.05 at a
 * speed that rises with score. It is removed once 5.5 units below Follow, is solid only while the
 * Player-tagged object falls, and is hidden during Player.isRocketGrd.
 */
using UnityEngine;

public class GroundMove : MonoBehaviour {
	private GameObject Kotaro;
	private GameObject Follow;
	public float i;
	public float speed;
	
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
		i = -1;
	}
	void Update () {
		// i holds the direction, -1 for left or 1 for right; it flips only once the platform is
		// past an edge, so between the edges the last direction is kept.
		if( transform.position.x > 2.05f) {
			i = -1;
		} else if(transform.position.x < -2.05f) {
			i = 1;
		}
		
		// Speed is recomputed every frame from the score: 1 below 500, 1.5 from 500 and 2 from
		// 1000. The velocity is then rewritten from it.
		if(GameMain.score >= 1000)
			speed = 2f;
		else if(GameMain.score >= 500)
			speed = 1.5f;
		else
			speed = 1;


		Vector2 vector = new Vector2(i,0).normalized;
		GetComponent<Rigidbody2D>().velocity = vector * speed;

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
}
