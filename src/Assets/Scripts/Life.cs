/*
 * Pickup that shrinks while Player.isLife is set. It then draws at sorting order 11, stops
 * colliding and rides 0.35 units above the Player-tagged object every frame. It is removed once
 * 5.5 units below Follow.
 */
using UnityEngine;

public class Life : MonoBehaviour {

	private GameObject Kotaro;
	private GameObject Follow;

	// Use this for initialization
	void Start () {
		Kotaro = GameObject.FindGameObjectWithTag("Player");
		Follow = GameObject.Find ("Follow");
	}
	
	// Update is called once per frame
	void Update () {
		if (Player.isLife) {
			transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
			GetComponent<Renderer>().sortingOrder = 11;
			GetComponent<Collider2D>().enabled = false;
	
			transform.position = new Vector3(Kotaro.transform.position.x,Kotaro.transform.position.y + 0.35f,0);
	
			if(Player.isLife == false) {
				Destroy(this.gameObject);
			}
		}

		Vector3 BlockPos = transform.position;
		if (BlockPos.y < Follow.transform.position.y - 5.5f ) {
			Destroy (this.gameObject);
		}
	}
}
