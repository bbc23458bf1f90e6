/*
 * Acts as a pickup that replaces itself with a NewRocket object at the player's position when the
 * player touches it. On each frame it sits more than one unit above the player, it calls RtWorld
 * on the Main Camera's MainCamera component.
 */
using UnityEngine;

public class RocketNew : MonoBehaviour {
	GameObject Kotaro;
	GameObject Maincamera;
	float directionX;
	int speed;
	public GameObject NewRocket;

	void Start () {
		Kotaro = GameObject.FindGameObjectWithTag("Player");
		Maincamera = GameObject.Find("Main Camera");

		if(-4 < transform.position.x){
			directionX = -1;
		}else if(4 > transform.position.x){
			directionX = 1;
		}
		speed = 3;
	}
	
	void Update () {
		if(transform.position.y-1 > Kotaro.transform.position.y){
			MainCamera gm = Maincamera.GetComponent<MainCamera>();
			gm.RtWorld();
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "Player"){
			GameObject PowerUp = Instantiate(NewRocket, new Vector3(Kotaro.transform.position.x, Kotaro.transform.position.y, transform.position.z), Quaternion.identity) as GameObject;
			// The prefab name is copied so the spawned object carries the plain name rather than a
			// clone suffix.
			PowerUp.name = NewRocket.name;
			Destroy(gameObject);
		}
	}
}
