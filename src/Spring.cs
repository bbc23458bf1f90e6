/*
 * Acts as a spring platform that is hidden and unsolid while Player.isRocketGrd is set. Otherwise
 * it is solid only while the player is falling, so the player passes through it on the way up and
 * lands on it on the way down, with Player setting the bounce speed. A hit shows Spring2 for 0.15
 * s, and the spring is destroyed 5.5 units below Follow.
 */
using UnityEngine;

public class Spring : MonoBehaviour {

	GameObject Kotaro;
	GameObject Follow;

	public Sprite Spring1;
	public Sprite Spring2;

	private new SpriteRenderer renderer;	

	//初期
	void Start () {
		renderer = gameObject.GetComponent<SpriteRenderer>();
		Kotaro = GameObject.FindGameObjectWithTag("Player");
		Follow = GameObject.Find("Follow");
	}
	
	void Update () {
		if (transform.position.y < Follow.transform.position.y - 5.5f)
		{
			Destroy(gameObject);
		}
	}

	void FixedUpdate (){
		if(Player.isRocketGrd){
			GetComponent<Collider2D>().enabled = false;
			gameObject.GetComponent<Renderer>().enabled = false;
		}else{
			gameObject.GetComponent<Renderer>().enabled = true;

			//ばねの当たり判定の出し入れ
			float KotaroVY = Kotaro.GetComponent<Rigidbody2D>().velocity.y;
			// Falling faster than 0.15 units per second enables the collider; rising or nearly
			// still motion disables it.
			if(KotaroVY < -0.15f){
				GetComponent<Collider2D>().enabled = true;
			}else{
				GetComponent<Collider2D>().enabled = false;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		if (collision.gameObject.tag == "Player"){
			renderer.sprite = Spring2;
			Invoke("ImageDefo" , 0.15f);
		}
	}

	void ImageDefo(){
		renderer.sprite = Spring1;
	}
}
