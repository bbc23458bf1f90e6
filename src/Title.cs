/*
 * Runs the title screen: it writes default PlayerPrefs values, shows the chosen character and the
 * high score, sets up banner and full-screen ads, and sends taps on named buttons to scene loads
 * through FadeManager. Its own ground collisions keep the title character bouncing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Title : MonoBehaviour {

	GameObject Kotaro;
	private int HiScore;
	private string Character;

	public AudioClip audioBtn;
	public AudioClip audioJp;

	private static int adViewId;

	void Start (){
		PlayerPrefs.SetInt("kotaro" , 1);
		Kotaro = GameObject.FindGameObjectWithTag("Player");

		//初期プレイヤー
		if(!PlayerPrefs.HasKey ("Chara")) {
			// Without a saved choice, the character defaults to "kotaro", so sprites load as
			// "Chara/kotaro1" and so on.
			PlayerPrefs.SetString("Chara", "kotaro"); 
		}

		Character = PlayerPrefs.GetString("Chara");
		Kotaro.GetComponent<SpriteRenderer>().sprite = Resources.Load <Sprite> ("Chara/" + Character + "1");

		// On a first run the key is written as 0 and HiScore keeps its default of 0, so the text
		// reads "0M".
		if(!PlayerPrefs.HasKey ("highScore")) {
			PlayerPrefs.SetInt("highScore", 0); 
		}else{
			HiScore = PlayerPrefs.GetInt("highScore");
		}

		Text point = GameObject.Find("HiScoreText").GetComponent<Text>();
		point.text = HiScore + "M";


		// adViewId is static and survives scene reloads, so while it is still 0 the banner is
		// registered and shown once, and on later visits the same banner is only made visible
		// again.
		if(adViewId == 0){
			IMobileSdkAdsUnityPlugin.registerInline("YOUR_MEDIA_ID", "YOUR_SITE_ID", "YOUR_INLINE_SPOT_ID");
			IMobileSdkAdsUnityPlugin.start("YOUR_INLINE_SPOT_ID");
			adViewId = IMobileSdkAdsUnityPlugin.show("YOUR_INLINE_SPOT_ID", IMobileSdkAdsUnityPlugin.AdType.Banner320x50, IMobileSdkAdsUnityPlugin.AdAlignPosition.Middle, IMobileSdkAdsUnityPlugin.AdValignPosition.Bottom);
		}else{
			IMobileSdkAdsUnityPlugin.setVisibility(adViewId, true);
		}

		// The full-screen ad is registered on every Start and shown when the How To or Character
		// buttons are tapped.
		IMobileSdkAdsUnityPlugin.registerFullScreen("YOUR_MEDIA_ID", "YOUR_SITE_ID", "YOUR_FULLSCREEN_SPOT_ID");
		IMobileSdkAdsUnityPlugin.start("YOUR_FULLSCREEN_SPOT_ID");

	}

	void Update () {

		if(Input.GetMouseButtonDown(0)) {
			Vector3 point = Camera.main.ScreenToWorldPoint( Input.mousePosition );
			Collider2D collider2d = Physics2D.OverlapPoint( point );
			if( collider2d ) {
				GameObject Gameobj = collider2d.transform.gameObject;

				//スタートボタン
				if("ButtonStart".Equals (Gameobj.name)){
					// The banner is hidden before play starts, the button shrinks to 0.6 scale,
					// and the fade to the "Game" scene takes 0.5 s.
					IMobileSdkAdsUnityPlugin.setVisibility(adViewId, false);
					GetComponent<AudioSource>().PlayOneShot(audioJp);
					GameObject btnStart = GameObject.Find("ButtonStart");
					iTween.ScaleTo(btnStart, iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 0.0f));
					FadeManager.Instance.LoadLevel("Game", 0.5f);
				}

				//遊び方
				if("ButtonHowTo".Equals (Gameobj.name)){
					GetComponent<AudioSource>().PlayOneShot(audioBtn);
					GameObject btnHowTo = GameObject.Find("ButtonHowTo");
					iTween.ScaleTo(btnHowTo, iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 0.0f));
					FadeManager.Instance.LoadLevel("Howto", 0.5f);
					IMobileSdkAdsUnityPlugin.show("YOUR_FULLSCREEN_SPOT_ID");
				}

				//キャラクタ選択
				if("ButtonChara".Equals (Gameobj.name)){
					GetComponent<AudioSource>().PlayOneShot(audioBtn);
					GameObject btnChara = GameObject.Find("ButtonChara");
					iTween.ScaleTo(btnChara, iTween.Hash("x", 0.6f, "y", 0.6f, "delay", 0.0f));
					FadeManager.Instance.LoadLevel("Character", 0.5f);
					IMobileSdkAdsUnityPlugin.show("YOUR_FULLSCREEN_SPOT_ID");
				}

				//他のゲームも
				if("ButtonMore".Equals (Gameobj.name)){
					GetComponent<AudioSource>().PlayOneShot(audioBtn);
					Application.OpenURL("market://search?q=柴犬 + コタロー + Examplestudio Ltd.");      
				}


				//データ消す
				if("ClearData".Equals (Gameobj.name)){
					// Deletes every key, including Chara and highScore, and Start writes the
					// defaults back the next time this scene loads.
					PlayerPrefs.DeleteAll();
				}
			}
		}
	}

	void OnCollisionEnter2D(Collision2D col){
		if( col.gameObject.tag == "Ground"){
			Vector2 jumpPower = new Vector2(0f, 1f).normalized; 
			// Sets the velocity directly to (0, 7), so each bounce reaches the same height.
			Kotaro.GetComponent<Rigidbody2D>().velocity = jumpPower * 7f;
		}
	}
}
