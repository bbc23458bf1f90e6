/*
 * Moves the camera with the Follow object, or with its own rigidbody during Player.isRocketGrd,
 * and handles the player falling off the bottom. Whenever the Player-tagged object gets 3 units
 * above Follow, FollowUp tweens Follow up 5 units, asks every Createbox to build ground and may
 * spawn an item. Falling 6 units below Follow either spends the Life, which launches the player
 * back up, or ends the game a single time. The small methods at the end are Invoke callbacks that
 * reset these flags.
 */
using UnityEngine;
using System.Collections;

public class MainCamera : MonoBehaviour {
	private GameObject Follow;
	private GameObject Kotaro;
	private GameObject Pause;
	private GameObject TextScore;
	public GameObject Rocket;
	public GameObject Life;
	public GameObject Particle;
	public GameObject Crow;
	public GameObject Bhole;
	private Vector2 KotaroPos;
	private bool isFollowUp = true;
	private bool isDead;
	private bool isRocketFst;
	public static bool isRtWorld = false;
	private GameObject[] Createbox;
	private int once = 0;
	public AudioClip audioRtn;
	public Color normalColor;
	public Color color1;
	public Color color2;
	public float duration = 3.0f;

	void Start () {
		Follow = GameObject.Find("Follow");
		Kotaro = GameObject.FindGameObjectWithTag("Player");
		Pause = GameObject.Find ("Pause");
		TextScore = GameObject.Find ("TextScore");
	}
	
	void Update () {
		if (Player.isRocketGrd) {
			// PingPong moves t from 0 to 1 and back, one way per duration; with 3 s the colour
			// goes from color1 to color2 in 3 s and back in 3 s.
			float t = Mathf.PingPong (Time.time, duration) / duration;
			GetComponent<Camera>().backgroundColor = Color.Lerp (color1, color2, t);
		} else {
			GetComponent<Camera>().backgroundColor = normalColor;
		}


		
		if(Player.isRocketGrd){
			// At the start of the rocket phase the camera is launched at 17 units/s until
			// isRocketFstTrue runs a second later. After that it climbs at 6 units/s while RtWorld
			// has set isRtWorld; otherwise it sits 1.5 units below the player.
			if(isRocketFst == false){
				GetComponent<Rigidbody2D>().velocity = Vector2.up * 17;
				Invoke("isRocketFstTrue",1f);
			} else if (isRtWorld) {
				GetComponent<Rigidbody2D>().velocity = Vector2.up * 6;
				Invoke("isRtWorldFalse",1f);
			} else {
				transform.position = new Vector3 (0, Kotaro.transform.position.y - 1.5f, -10);
			}
		} else {
			// Outside the rocket phase the camera sits on Follow's height; once isDead is set it
			// is placed 15 units lower instead.
			transform.position = new Vector3 (0, Follow.transform.position.y, -10);
			if(isDead){
				transform.position = new Vector3 (0,  transform.position.y - 15, -10);
			}
		}

		KotaroPos = new Vector2 (Kotaro.transform.position.x, Kotaro.transform.position.y);
		// Example: with Follow at y = 10, the player passing 13 starts a tween of Follow to 15.
		// isFollowUp blocks another call until FollowFlag runs 0.5 s later.
		if (KotaroPos.y > Follow.transform.position.y + 3 && isFollowUp) {
			isFollowUp = false;
			FollowUp ();
			Invoke("FollowFlag",0.5f);
			
		}
		// Dropping 5.2 below Follow ends the rocket phase: the player collides again and is
		// launched up at 12, the rocket and all Coin, BigCoin and Hanabi objects are destroyed,
		// and the rocket flags and RocketPoint are reset.
		if (KotaroPos.y < Follow.transform.position.y - 5.2f && Player.isRocketGrd) {
			Kotaro.GetComponent<Collider2D>().enabled = true;
			Vector2 direction = new Vector2(0,1).normalized;
			Kotaro.GetComponent<Rigidbody2D>().velocity = direction *12;
			Player.isRocketGrd = false;
			GameObject RocketIns = GameObject.Find ("RocketNew");
			Destroy(RocketIns);
			isRocketFst = false;
			Player.RocketPoint = 0;
			GameObject[] Coins = GameObject.FindGameObjectsWithTag("Coin");
			foreach (GameObject Coin in Coins ) {
				Destroy(Coin); 
			}
			GameObject[] BigCoins = GameObject.FindGameObjectsWithTag("BigCoin");
			foreach (GameObject BigCoin in BigCoins ) {
				Destroy(BigCoin); 
			}
			GameObject[] Hanabis = GameObject.FindGameObjectsWithTag("Hanabi");
			foreach (GameObject Hanabi in Hanabis ) {
				Destroy(Hanabi); 
			}
		}
		if (KotaroPos.y < Follow.transform.position.y - 6 ) {
			// Lifefalse clears isLife only 1 s later, so a player still below the line during that
			// second is saved again.
			if (Player.isLife == true){
				Kotaro.GetComponent<SpriteRenderer>().color = new Color (1f, 1f, 1f, 1f);
				Kotaro.GetComponent<Collider2D>().enabled = true;
				GetComponent<AudioSource> ().PlayOneShot (audioRtn);
				Vector2 direction = new Vector2(0,1).normalized;
				Kotaro.GetComponent<Rigidbody2D>().velocity = direction *12;
				GameObject particle = Instantiate(Particle, new Vector3(Kotaro.transform.position.x,Kotaro.transform.position.y + 2f,0), Quaternion.identity) as GameObject;
				Destroy(particle, 5f);
				Player.isCrow = false;
				Invoke ("Lifefalse", 1f);
			} else {
				isDead = true;
				GameMain _GameMain = GetComponent<GameMain>();
				// Although this branch runs every frame after death, once limits the high score
				// save, the camera tween and KoukokuAction to its first pass.
				if(once == 0) {
					_GameMain.HighScore();
					Hashtable args = new Hashtable ();
					args.Add("x",0);
					args.Add("y",transform.position.y - 15);
					args.Add("time",1.3f);
					iTween.MoveTo(gameObject, args);
					once++;
					// Unparenting Pause and TextScore stops them moving with their parent while
					// the camera tweens down.
					Pause.transform.parent = null;
					TextScore.transform.parent = null;
					_GameMain.KoukokuAction();
				}
			}
		}
	}
	void FollowUp () {
		Hashtable argssc = new Hashtable ();
		argssc.Add("x",0);
		argssc.Add("y",Follow.transform.position.y + 5);
		argssc.Add("time",1f);
		iTween.MoveTo(Follow, argssc);

		Createbox = GameObject.FindGameObjectsWithTag("Createbox");
		foreach (GameObject Box in Createbox	) {
			CreateGround _CreateGround = Box.GetComponent<CreateGround>();
			_CreateGround.Create();
		}

		// Random.Range(1,100) yields 1 to 99, so an item is attempted on 50 of 99 calls;
		// Random.Range(0,4) then picks one of the four prefabs by 0 to 3.
		int RandItem = Random.Range(1,100);
		if (RandItem <= 50) {
			GameObject CreateItem = null;
			int i = Random.Range (0,4);
			switch(i) {
			case 0:
				CreateItem = Rocket;
				break;
			case 1:
				CreateItem = Life;
				break;
			case 2:
				CreateItem = Crow;
				break;
			case 3:
				CreateItem = Bhole;
				break;
			}
			// An item spawns only outside the rocket phase and only when no object with the
			// prefab's name exists. Renaming the copy to that name lets this check find it, so
			// this path adds no second one while one remains. The item appears 9.5 units above the
			// camera at x between -2.1 and 2.1.
			if (!Player.isRocketGrd && GameObject.Find (CreateItem.name) == null) {
				GameObject ItemIns = Instantiate (CreateItem, new Vector3(Random.Range (-2.1f, 2.1f),transform.position.y + 9.5f,0), Quaternion.identity) as GameObject;
				ItemIns.name = CreateItem.name;
			}
		}
	}

	public void RtWorld(){
		// Sets the static flag that gives the rocket phase its 6 units/s climb; isRtWorldFalse
		// clears it again.
		isRtWorld = true;
	}

	void isRtWorldFalse(){
		isRtWorld = false;
	}
	
	void isRocketFstTrue(){
		isRocketFst = true;
	}
	void FollowFlag(){
		isFollowUp = true;
	}
	
	void Lifefalse(){
		Player.isLife = false;
	}
}
