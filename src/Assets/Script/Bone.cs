using UnityEngine;

public class Bone : MonoBehaviour {

	private GameObject Follow;
	
	// Use this for initialization
	void Start () {
		Follow = GameObject.Find("Follow");
	}
	
	// Update is called once per frame
	void Update () {
		//回転する
		transform.Rotate(new Vector3(0,0,10));
		//上に移動する
		this.GetComponent<Rigidbody2D>().velocity = Vector2.up * 2.5f;
		//画面外にいったら削除する
		if(transform.position.y < Follow.transform.position.y - 6){
			Destroy (gameObject);
		}
	}

	//カラスと触れたら削除する
	void OnTriggerEnter2D (Collider2D col){
		// Matched by exact object name, so only an object named Crow removes the bone. Crow also
		// removes itself on touching an object named Bone.
		if(col.gameObject.name == "Crow"){
			Destroy(this.gameObject);
		}
	}
}
