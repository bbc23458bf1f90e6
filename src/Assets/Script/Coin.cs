/*
 * A pickup coin that removes itself when the player touches it or when it is 7.5 units below the
 * player.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	//かいけつ君の座標をもらう用
	private GameObject Kotaro;
	private GameObject Follow;


	void Start () {
		Kotaro = GameObject.FindGameObjectWithTag ("Player");
		Follow = GameObject.Find("Follow");
	}
	
	void Update () {
		if (transform.position.y < Kotaro.transform.position.y - 7.5) {
			Destroy (gameObject);
		}
	}

	//当たったとき
	void OnTriggerEnter2D(Collider2D col){
		//かいけつ君だったら消す
		if(col.gameObject.tag =="Player" ){
			Destroy(this.gameObject);
		}
	}
}
