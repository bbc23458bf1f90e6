/*
 * Runs the in-game score, high score, pause and end-screen buttons, and the ad banner. The score
 * lives in a static field that Start resets and ScorePlus raises; HighScore saves it under
 * highScore when it beats the stored value. Update handles taps on Retry, Title and Pause by
 * collider name. KoukokuAction counts its calls and shows the banner a second later, adding a
 * full-screen ad on every third call.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMain : MonoBehaviour {

	//スコア用
	Text Scoretext;
	Text Scoretext2;
	Text HighScoretext;
    public static int score = 0;
    public static int HiScore = 0;
	//一時停止判定
	public static bool isPause = false;
	//一時停止画面
	public GameObject Pauseimg;
	public AudioClip audioBtn;

	/// <summary>
	/// Number of KoukokuAction calls since the last full-screen ad.
	/// </summary>
	private static int n;
	/// <summary>
	/// Static, so it keeps its value across scene loads; 0 means the banner has not been created
	/// yet.
	/// </summary>
	private static int adViewId = 0;

	// Use this for initialization
	void Start () {
		//スコア用
		Scoretext = GameObject.Find ("ScoreText").GetComponent ("Text") as Text;
		Scoretext2 = GameObject.Find ("ScoreText2").GetComponent ("Text") as Text;
		HighScoretext = GameObject.Find ("HiScoreText").GetComponent ("Text") as Text;
        score = 0;
		Scoretext.text = score + "M";
		Scoretext2.text = "SCORE: " + score + "M";
		//i-mobileSDK
		IMobileSdkAdsUnityPlugin.registerFullScreen( "YOUR_PUBLISHER_ID", "YOUR_MEDIA_ID", "YOUR_FULLSCREEN_SPOT_ID" );
		IMobileSdkAdsUnityPlugin.start("YOUR_FULLSCREEN_SPOT_ID" );
	}

	//一時停止
	void TimeStop() { 
		Time.timeScale = 0;	
	}
	
	// Update is called once per frame
	void Update () {
		//ボタンの挙動
		if (Input.GetMouseButtonDown(0)) {
			//点をワールド座標に変換する
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D collider2d = Physics2D.OverlapPoint(pos);
			if (collider2d) {
				//当たったゲームオブジェクトを取得する
				GameObject obj = collider2d.transform.gameObject;
				if ("ButtonRetry".Equals (obj.name)) {
					GetComponent<AudioSource> ().PlayOneShot (audioBtn);
					//ボタンを押したら大きさを変化させるぞ☆
					GameObject button = GameObject.Find ("ButtonRetry");
					iTween.ScaleTo (button, iTween.Hash ("x", 0.5f, "y", 0.5f, "delay", 0f));
					//FadeLoadLevelで画面(Game)に遷移する
					FadeManager.Instance.LoadLevel ("Game", 0.5f);
					//広告を消す
					IMobileSdkAdsUnityPlugin.setVisibility(adViewId, false);
				}
				if ("ButtonTitle".Equals (obj.name)) {
					GetComponent<AudioSource> ().PlayOneShot (audioBtn);
					//ボタンを押したら大きさを変化させるぞ☆
					GameObject button = GameObject.Find("ButtonTitle");
					iTween.ScaleTo(button,iTween.Hash("x",0.5f,"y",0.5f,"delay",0f));
					//FadeLoadLevelで画面(Title)に遷移する
					FadeManager.Instance.LoadLevel("Title",0.5f);
					//広告を消す
					IMobileSdkAdsUnityPlugin.setVisibility(adViewId, false);
				}
				//一時停止ボタンを押したとき
				if("Pause".Equals (obj.name)) {
					GetComponent<AudioSource> ().PlayOneShot (audioBtn);
					//一時停止していないとき
					if(!isPause){
						// timeScale 0 stops physics and scaled time, but Update keeps running, so
						// the same button can resume play.
						Time.timeScale = 0.0f;
						isPause = true;
						//一時停止画面を出す
						GameObject obj2 = GameObject.Instantiate(Pauseimg,new Vector3(transform.position.x,transform.position.y,0),Quaternion.identity) as GameObject;
						// The copy takes the prefab's name so that the resume branch can find it
						// by name.
						obj2.name = Pauseimg.name;
						//一時停止してるとき
					}else if(isPause){
						Time.timeScale = 1.0f;
						isPause = false;
						//一時停止画面を消す
						GameObject pauseScreen = GameObject.Find("Pauseimg");
						Destroy(pauseScreen);
					}
				}
			}
		}
	}

	//スコア用
	public void ScorePlus ()
	{
		// Each call adds 1 and shows the score with an M suffix on both labels.
		score += 1;
		Scoretext.text = (score + "M");
		Scoretext2.text = "SCORE: " + (score + "M");
	}

	//ハイスコア用
	public void HighScore (){
		// A missing highScore key reads as 0, so the first positive score is saved.
		if (score > PlayerPrefs.GetInt ("highScore")) {
			PlayerPrefs.SetInt ("highScore", score);
		}
		HiScore = PlayerPrefs.GetInt ("highScore");
		HighScoretext.text = "HIGHSCORE: " + HiScore + "M";
	}

	public void KoukokuAction(){
		n = n + 1;
		Invoke ("KoukokuShow",1.0f);
	}

	private void KoukokuShow(){
		// The first call registers and shows the banner and keeps its id; later calls only make it
		// visible again.
		if (adViewId == 0) {
			//インライン広告バナー
			IMobileSdkAdsUnityPlugin.registerInline( "YOUR_PUBLISHER_ID", "YOUR_MEDIA_ID", "YOUR_INLINE_SPOT_ID" );
			IMobileSdkAdsUnityPlugin.start("YOUR_INLINE_SPOT_ID" );
			adViewId = IMobileSdkAdsUnityPlugin.show( "YOUR_INLINE_SPOT_ID" ,
			                                         IMobileSdkAdsUnityPlugin.AdType.Banner ,
			                                         IMobileSdkAdsUnityPlugin.AdAlignPosition.Right ,
			                                         IMobileSdkAdsUnityPlugin.AdValignPosition.Top) ;
		} else {
			IMobileSdkAdsUnityPlugin.setVisibility (adViewId, true);
		}
		//フルスクリーン広告
		if (n == 3) {
			n = 0;
			IMobileSdkAdsUnityPlugin.show("YOUR_FULLSCREEN_SPOT_ID" );
		}
	}
}
