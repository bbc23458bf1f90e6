/*
 * Acts as an obstacle that is destroyed when a rocket run starts, when it falls 5.5 units below
 * Follow, or when a Bone touches it. After touching the player, it turns its own collider off so
 * the hit happens only once.
 */
using UnityEngine;

public class Tamanegi : MonoBehaviour {

	GameObject Follow;

	void Start () {
		Follow = GameObject.Find("Follow");
	}

	void Update () {
		if(Player.isRocketGrd){
			Destroy(gameObject);
		}


		if (transform.position.y < Follow.transform.position.y - 5.5f)
		{
			Destroy(gameObject);
		}
	}


	void OnCollisionEnter2D(Collision2D col){
		if( col.gameObject.tag == "Player"){
			GetComponent<Collider2D>().enabled = false;
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.name == "Bone"){
			Destroy(gameObject);
		}
	}
}
