/*
 * Drives the player character each frame: it picks the sprite from the saved character name and
 * the vertical velocity, pushes the body left or right while the mouse button is held, and throws
 * a Bone when a quick upward swipe is released. Hitting ground or a spring sets a fixed upward
 * velocity, while crows and Tamanegi knock the player down with its collider turned off. Trigger
 * contacts add score and coins through components on the Main Camera and handle the Life, Rocket,
 * Bhole and Ufo objects. The static flags isRocket, isRocketGrd, isLife and isCrow are read by
 * Rocket, Spring, Tamanegi and Ufo, so setting them here changes how those objects behave.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	/// <summary>
	/// Set on each press and cleared 0.3 s later by FlickOff, so a release counts as a flick only
	/// if it comes inside that window.
	/// </summary>
	private bool isFlick = false;
	private Vector3 touchStartPos;
	private Vector3 touchEndPos;
	private float directionX;
	private float speed;
	private GameObject Scorebar;
	private GameObject Maincamera;

	private UnityEngine.UI.Text RktCnt;


	private string Character;
	/// <summary>
	/// The new modifier hides the inherited Component.renderer member, so this field holds the
	/// sprite renderer that Start fetches.
	/// </summary>
	private new SpriteRenderer renderer;	  

	//コタローグッズ用
	public GameObject Fire;
	public GameObject Particle;
	public GameObject ParticleRocket;
	public GameObject Bone;

	/// <summary>
	/// Static, so these flags are shared with the other scripts: Rocket reads and clears isRocket,
	/// and Spring, Tamanegi and Ufo read isRocketGrd.
	/// </summary>
	public static bool isRocket;
	public static bool isRocketGrd;
	public static bool isLife;
	public static bool isCrow;

	/// <summary>
	/// Set when a Bhole or Ufo swallows the player with no life left; after that Update stops
	/// flipping the scale, so the shrink-to-zero tween is not overwritten.
	/// </summary>
	private bool isBhl;

	/// <summary>
	/// Counts rockets collected; only the values 2 through 5 light a counter text in RocketCount.
	/// </summary>
	public static int RocketPoint;


	//SE
	public AudioClip audioJp;		//ジャンプ音
	public AudioClip audioJp2;		//ジャンプ台音
	public AudioClip audioCoin;		//コイン
	public AudioClip audioRocket;	//ロケット
	public AudioClip audioCrash;	//烏
	public AudioClip audioItem;		//アイテム
	public AudioClip audioHone;		//骨飛ばす音
	public AudioClip audioBhole;	//ブラックホール
	public AudioClip audioRtn;		//ブラックホール跳ね返り音


	void Start () {
		// Reset here because a static flag would otherwise keep its value from the previous round
		// and leave the hit sprite showing.
		isCrow = false;
		renderer = gameObject.GetComponent<SpriteRenderer>();
		Scorebar = GameObject.Find("ScoreBar");
		Maincamera = GameObject.Find("Main Camera");
		// The character name is saved under "Chara" by Title, which writes "kotaro" when the key
		// is missing.
		Character = PlayerPrefs.GetString("Chara");

	}

	public void Update () {

		if(!GameMain.isPause){
			// Suffix 3 shows after a crow hit, 2 while falling and 1 otherwise; for example
			// "kotaro" moving downward loads "Chara/kotaro2".
			float KotaroVY = GetComponent<Rigidbody2D>().velocity.y;

			if(isCrow){
				renderer.sprite = Resources.Load<Sprite>("Chara/" + Character + "3");
			}else if(KotaroVY < 0){
				renderer.sprite = Resources.Load<Sprite>("Chara/" + Character + "2");
			}else{
				renderer.sprite = Resources.Load<Sprite>("Chara/" + Character + "1");
			}


			//タッチ開始時のタッチ座標を取得
			if(Input.GetKeyDown(KeyCode.Mouse0)){
				isFlick = true;
				touchStartPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
				Invoke("FlickOff",0.3f);
			}

			//キャラクタ移動（キー離さない限り、移動し続ける）
			if(Input.GetKey(KeyCode.Mouse0)){
				// Every frame the button is held, the current x is compared with the press
				// position and a force of 0.5 is added that way; when the x values are equal, no
				// force is added.
				speed = 0.5f;
				//右方向に移動(タッチした手と進む方向が逆なので、<で判定する)
				if(touchStartPos.x < Input.mousePosition.x){
					directionX = 1;
					if(!isBhl){						
						// A local x scale of -1 mirrors the sprite so that it faces left.
						transform.localScale = new Vector3(1f, 1f, 1f);
					}
					GetComponent<Rigidbody2D>().AddForce(Vector2.right * speed);
					//左方向に移動
				}else if(touchStartPos.x > Input.mousePosition.x){
					directionX = -1; 
					if(!isBhl){	
						transform.localScale = new Vector3(-1f, 1f, 1f);
					}
					GetComponent<Rigidbody2D>().AddForce(Vector2.left * speed);
				}
			}

			//フリック終了時のタッチ座標を取得,フリック取得,骨飛ばす
			if(Input.GetKeyUp(KeyCode.Mouse0)){
				touchEndPos = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);

				//フリックされていたら
				if(IsFlick()) {
					// The swipe must rise more than 80 pixels: a start y of 200 and an end y of
					// 300 passes, because 300 > 280. The bone spawns 1.5 units above the player
					// and is removed after 3 s.
					if((touchStartPos.y + 80) < touchEndPos.y) {
						GetComponent<AudioSource>().PlayOneShot(audioHone);
						GameObject bone = Instantiate(Bone, new Vector3(transform.position.x, (transform.position.y + 1.5f), 0), Quaternion.identity) as GameObject;
						// The prefab name is copied so that the "Bone" name checks in Tamanegi and
						// Ufo match the clone.
						bone.name = Bone.name;
						Destroy(bone , 3f);
					}
				}
			}
		}
	}


	public void FlickOff() {
		isFlick = false;
	}


	public bool IsFlick() {
		return isFlick;
	}


	void OnCollisionEnter2D(Collision2D col){
		if( col.gameObject.tag == "Ground"){
			GetComponent<AudioSource>().PlayOneShot(audioJp);
			Vector2 jumpPower = new Vector2(0f, 1f).normalized;
			// Velocity is set rather than added, so every bounce starts at (0, 7) however fast the
			// player was falling; a spring gives (0, 12).
			GetComponent<Rigidbody2D>().velocity = jumpPower * 7f;
		}


		if( col.gameObject.tag == "Spring"){
			GetComponent<AudioSource>().PlayOneShot(audioJp2);
			Vector2 jumpPower = new Vector2(0f, 1f).normalized;
			GetComponent<Rigidbody2D>().velocity = jumpPower * 12f;
		}


		//烏にぶつかったら
		if(col.gameObject.name == "Crow"){
			GetComponent<AudioSource>().PlayOneShot(audioCrash);
			// With its collider off, the player falls through everything below it, and isCrow
			// switches the sprite to suffix 3.
			GetComponent<Collider2D>().enabled = false;
			Vector2 DownPower = Vector2.down * 4f;
			GetComponent<Rigidbody2D>().velocity = DownPower;
			isCrow = true;
		}

		//タマネギにぶつかったら
		if(col.gameObject.name == "Tamanegi"){
			GetComponent<AudioSource>().PlayOneShot(audioCrash);
			GetComponent<Collider2D>().enabled = false;
			Vector2 DownPower = Vector2.down * 4f;
			GetComponent<Rigidbody2D>().velocity = DownPower;
			// Unlike a crow hit, this does not set isCrow; it tints the sprite green instead.
			GetComponent<SpriteRenderer>().color = new Color(0f, 0.9f, 0f, 1f); 
		}
	}


	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.name == "ScoreBar"){
			// The bar moves to x 0, one unit above its old local y, so the next point is scored
			// one unit higher; GameMain.ScorePlus adds the score.
			Scorebar.transform.position = new Vector3(0, Scorebar.transform.localPosition.y + 1f,0);
			GameMain gm = Maincamera.GetComponent<GameMain>();
			gm.ScorePlus();
		}


		//ライフ獲得
		if(col.gameObject.name == "Life"){
			// Protects against one Bhole or Ufo hit, after which Lifefalse clears it.
			isLife = true;
			GetComponent<AudioSource>().PlayOneShot(audioItem);
		}

		//ブラックホールに引き込まれる
		if(col.gameObject.name == "Bhole"){
			GetComponent<AudioSource>().PlayOneShot(audioBhole);

			// With a life, the player shrinks to half size, is thrown up at 11, and the Life
			// object found by name is destroyed; 0.5 s later Lifefalse restores the scale. Without
			// a life, the player shrinks to zero and loses its collider.
			if(isLife){
				GetComponent<AudioSource>().PlayOneShot(audioRtn);
				iTween.ScaleTo(gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.4f ));

				Vector2 jumpPower = new Vector2(0f, 1f).normalized;
				GetComponent<Rigidbody2D>().velocity = jumpPower * 11f;
				GameObject particle = Instantiate(Particle, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(particle , 5f);
				Invoke("Lifefalse",0.5f);

				GameObject life = GameObject.Find("Life");
				Destroy(life , 0.2f);

			}else{
				iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f ));
				GetComponent<Collider2D>().enabled = false;
				isBhl = true;
			}
		}

		//ロケット獲得
		if(col.gameObject.name == "Rocket"){
			isRocket = true;
			isRocketGrd = true;
			GetComponent<AudioSource>().PlayOneShot(audioRocket);
			Vector2 jumpPower = new Vector2(0f, 1f).normalized;
			// The rocket launches the player straight up at 25. Fire and particles are parented to
			// the Rocket found by name, so they move with it while Rocket.Update keeps it beside
			// the player.
			GetComponent<Rigidbody2D>().velocity = jumpPower * 25f;

			GameObject rocket = GameObject.Find("Rocket");
			GameObject fire = Instantiate(Fire, new Vector3(rocket.transform.position.x, rocket.transform.position.y-0.6f, 0), Quaternion.identity) as GameObject;
			fire.transform.parent = rocket.transform;
			GameObject particleRocket = Instantiate(ParticleRocket, new Vector3(rocket.transform.position.x, rocket.transform.position.y-0.3f, transform.position.z), Quaternion.identity) as GameObject;
			particleRocket.transform.Rotate(new Vector3(90, 0, 0));
			particleRocket.transform.parent = rocket.transform;
			Destroy(particleRocket, 3f);

			Destroy(fire , 1.4f);

			RocketPoint++;

			// For example, the third rocket gives RocketPoint 3, which lights Text2; the first
			// rocket and anything past the fifth light nothing.
			if(RocketPoint >= 2 && RocketPoint <= 5){
				RocketCount ();
			}
		}


		//コイン獲得
		if(col.gameObject.tag == "Coin"){
			GetComponent<AudioSource>().PlayOneShot(audioCoin);
			CoinManage cm = Maincamera.GetComponent<CoinManage>();
			cm.CoinPlus(1);
		}

		//コイン獲得
		if(col.gameObject.tag == "BigCoin"){
			GetComponent<AudioSource>().PlayOneShot(audioCoin);
			// The big coin plays the coin sound twice and adds 20 in one call.
			GetComponent<AudioSource>().PlayOneShot(audioCoin);
			CoinManage cm = Maincamera.GetComponent<CoinManage>();
			cm.CoinPlus(20);
		}


		//ufoに引き込まれる
		if(col.gameObject.name == "Ufo"){
			GetComponent<AudioSource>().PlayOneShot(audioBhole);

			if(isLife){
				GetComponent<AudioSource>().PlayOneShot(audioRtn);
				iTween.ScaleTo(gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.4f ));

				Vector2 jumpPower = new Vector2(0f, 1f).normalized;
				GetComponent<Rigidbody2D>().velocity = jumpPower * 11f;
				GameObject particle = Instantiate(Particle, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity) as GameObject;
				Destroy(particle , 5f);
				Invoke("Lifefalse",0.5f);

				GameObject life = GameObject.Find("Life");
				Destroy(life , 0.2f);

			}else{
				iTween.ScaleTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f ));
				GetComponent<Collider2D>().enabled = false;
				isBhl = true;
			}
		}
	}


	//ロケット残り数演出
	private void RocketCount(){
		// The text index is 5 minus RocketPoint, so 2 maps to Text3 and 5 maps to Text0.
		if(RocketPoint == 2){
			RktCnt = GameObject.Find ("Text3").GetComponent<UnityEngine.UI.Text>();
		}else if(RocketPoint == 3){
			RktCnt = GameObject.Find ("Text2").GetComponent<UnityEngine.UI.Text>();
		}else if(RocketPoint == 4){
			RktCnt = GameObject.Find ("Text1").GetComponent<UnityEngine.UI.Text>();
		}else if(RocketPoint == 5){
			RktCnt = GameObject.Find ("Text0").GetComponent<UnityEngine.UI.Text>();
		}

		// The chosen text turns red, and one second later RocketCountzero makes it transparent
		// white; a second call inside that second switches RktCnt to the newer text.
		RktCnt.color = new Color(0.88f, 0.215f, 0.215f, 1f);

		Invoke("RocketCountzero",1f);
	}

	private void RocketCountzero(){
		RktCnt.color = new Color(1, 1, 1, 0f);
	}

	private void Lifefalse(){
		// Tweens the scale back to full size and ends the life protection.
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.4f ));
		isLife = false;
	}



}
