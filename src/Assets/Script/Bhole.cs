using UnityEngine;

public class Bhole : MonoBehaviour {

	private GameObject Follow;
	
	// Use this for initialization
	void Start () {
		Follow = GameObject.Find("Follow");
	}
	
	// Update is called once per frame
	void Update () {
		//回転させる
		transform.Rotate(new Vector3(0,0,2));
		// Removed at once while the rocket state is on, whatever its height.
		if(Player.isRocketGrd){
			Destroy (gameObject);
		}
		//画面外にいったら削除する
		if(transform.position.y < Follow.transform.position.y - 5.5){
			Destroy (gameObject);
		}
	}
}
