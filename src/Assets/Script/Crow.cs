/*
 * An enemy that moves back and forth, faster as the score grows. It is destroyed in rocket mode,
 * when it is 5.5 units below Follow, or when it touches an object named Bone.
 */
using UnityEngine;

public class Crow : MonoBehaviour {
	private GameObject Follow;
	//Xの移動方向判定用
	private float directionX;
	public float speed;
	public AudioClip audioBhole; 


	// Use this for initialization
	void Start () {
		Follow = GameObject.Find("Follow");
		directionX = -1.0f;
	}
	
	// Update is called once per frame
	void Update () {
		//進行方向によって向きを替える
		if(2.2f < transform.position.x){
			transform.localScale = new Vector3(1, 1, 1);
			directionX = -1.0f;
		}else if(-2.2f > transform.position.x){
			transform.localScale = new Vector3(-1, 1, 1);
			directionX = 1.0f;
		}
		//スピードを数値でわける
		if(GameMain.score >= 1000){
			speed = 3.5f;
		}else if(GameMain.score >= 500){
			speed = 2.5f;
		}else{
			speed = 1.5f;
		}
		//正規化する
		Vector2 vec = new Vector2(directionX,0.0f).normalized;		
		//移動する
		GetComponent<Rigidbody2D>().velocity = vec * speed;
		//ロケットに乗ったら消える
		if(Player.isRocketGrd){
			Destroy (gameObject);
		}
		//画面外にいったら削除する
		if(transform.position.y < Follow.transform.position.y - 5.5){
			Destroy (gameObject);
		}
	}
	
	//衝突したとき
	void OnCollisionEnter2D(Collision2D col){
		//かいけつ君に触れたら当たり判定を消す
		if(col.gameObject.tag =="Player"){
			// Disabling its own collider after touching the player lets it pass through from then
			// on.
			GetComponent<Collider2D>().enabled = false;
		}
	}

	//骨と触れたとき
	void OnTriggerEnter2D (Collider2D col){
		if(col.gameObject.name == "Bone"){
			//消える音を鳴らす
			GetComponent<AudioSource> ().PlayOneShot (audioBhole);
			Destroy(this.gameObject);
		}
	}
}
