/*
 * Holds a collected rocket 0.3 units right of the player and 0.4 units above while Player.isRocket
 * is set. After 1.6 s it clears that flag and falls away under gravity, and 0.8 s later it spawns
 * a new rocket pickup 4 units above itself. It is destroyed once it drops 5.5 units below the
 * Follow object.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {
	GameObject Kotaro;
	GameObject Follow;
	public GameObject RocketItem;
	private bool newRocket = false;

	void Start () {
		GetComponent<Collider2D>().enabled = true;
		Kotaro = GameObject.FindGameObjectWithTag("Player");
		Follow = GameObject.Find("Follow");
	}

	void Update () {

		if(Player.isRocket){
			GetComponent<Collider2D>().enabled = false;
			transform.position = new Vector3(Kotaro.transform.position.x + 0.3f, Kotaro.transform.position.y + 0.4f, 0);

			// Update runs every frame while isRocket holds, so this flag makes sure Leave is
			// scheduled only once.
			if(!newRocket){
				newRocket = true;
				Invoke("Leave", 1.6f);
			}
		}


		if (transform.position.y < Follow.transform.position.y - 5.5f)
		{
			Destroy(gameObject);
		}
	}

	void Leave(){
		Player.isRocket = false;
		Invoke("NewRocket", 0.8f);
		GetComponent<Rigidbody2D>().gravityScale = 0.8f;
		GetComponent<Rigidbody2D>().freezeRotation = false;
	}

	void NewRocket(){
		// The pickup gets a random x between -2.1 and 2.1, and its name is copied so that name
		// checks see the prefab name rather than a clone name.
		GameObject PowerUp = Instantiate(RocketItem, new Vector3(Random.Range(-2.1f, 2.1f), transform.position.y + 4, transform.position.z), Quaternion.identity) as GameObject;
		PowerUp.name = RocketItem.name;
	}
}
