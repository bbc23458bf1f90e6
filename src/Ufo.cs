/*
 * Acts as an enemy that bobs 0.6 units in a ping-pong loop and periodically swings to x -2 or 2,
 * whichever side it is not on. It is destroyed when a rocket run starts, when it falls 5.5 units
 * below Follow, or when a Bone touches it.
 */
using UnityEngine;

public class Ufo : MonoBehaviour {
	GameObject Follow;

	void Start () {
		Follow = GameObject.Find("Follow");

		iTween.MoveTo(gameObject, iTween.Hash("y", transform.position.y + 0.6f, "Time", 0.5f, "loopType", "pingPong"));
		Invoke("MoveLR" , 3f);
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

	/// <summary>
	/// MoveLR and MoveUD schedule each other: the bob runs for 3 s before the first swing, each
	/// swing takes 1 s, and the bob then runs 4 s before the next swing.
	/// </summary>
	void MoveLR(){
		// An x of 0 counts as the right side, so the Ufo swings to -2.
		if(0f <= transform.position.x){
			iTween.MoveTo(gameObject, iTween.Hash("x", -2, "Time", 1f));
		}else{
			iTween.MoveTo(gameObject, iTween.Hash("x", 2, "Time", 1f));
		}

		Invoke("MoveUD" , 1f);
	}

	void MoveUD(){
		iTween.MoveTo(gameObject, iTween.Hash("y", transform.position.y + 0.6f, "Time", 0.5f, "loopType", "pingPong"));
		Invoke("MoveLR" , 4f);
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.name == "Bone"){
			Destroy(gameObject);
		}
	}
}
