/*
 * Platform that narrows as GameMain.score rises and sometimes carries a Spring. It removes itself
 * once it is 5.5 units below the Follow object, and it is solid only while the Player-tagged
 * object falls, so that object can pass up through it. While Player.isRocketGrd is set the
 * platform is hidden and not solid.
 */
using UnityEngine;

public class Ground : MonoBehaviour {
	private GameObject Kotaro;
	private GameObject Follow;
	public GameObject Spring;
	void Start () {
		// Thresholds are checked from the highest down, so a score of 1200 gives an x scale of
		// 0.7; below 500 the prefab's own scale is kept.
		if(GameMain.score >= 3000){
			transform.localScale = new Vector2(0.6f, 1);
		} else if (GameMain.score >= 1000){
			transform.localScale = new Vector2(0.7f, 1);
		} else if (GameMain.score >= 500){
			transform.localScale = new Vector2(0.85f, 1);
		}

		// Integer Random.Range excludes its maximum, so RandSp runs from 1 to 99 and a spring
		// appears on 15 of the 99 values.
		int RandSp = Random.Range(1,100);
		if(RandSp <= 15){
			GameObject spring = Instantiate(Spring, new Vector3(transform.position.x + 0.255f, transform.position.y + 0.13f, transform.position.z), Quaternion.identity) as GameObject;
			spring.transform.parent = transform;
		}

		Kotaro = GameObject.FindGameObjectWithTag("Player");
		Follow = GameObject.Find ("Follow");
	}
	void Update () {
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
