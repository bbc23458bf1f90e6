/*
 * Handles taps on share logos: each click is hit-tested with a 2D overlap at its world point, and
 * a message is built from GameMain.score. Depending on which logo's name was hit, it opens a
 * Twitter intent, a LINE message or a Facebook share URL.
 */
using UnityEngine;

public class Sns : MonoBehaviour {
	int score;
	string text;
	string urlA;

	void Start () {
		
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			Vector3 point = Camera.main.ScreenToWorldPoint( Input.mousePosition );
			Collider2D collider2d = Physics2D.OverlapPoint( point );
			if( collider2d ) {
				GameObject Gameobj = collider2d.transform.gameObject;
				score = GameMain.score;
				text = "【コタロージャンプ2】\r\nコタローは" + score + "Mジャンプしたよ!\r\n\r\n地味にハマる柴犬のコタローシリーズ!\r\n";
				urlA = "https://play.google.com/store/apps/details?id=com.examplestudio.Kotarojump2";

				//ツイッター
				if("LogoTwitter".Equals (Gameobj.name)){
					Debug.Log(score);
					// The link, the message and the hashtag are each URL-escaped separately, while
					// the LINE URL escapes the message and link together and Facebook receives
					// only the link.
					string tweetUrl = "https://twitter.com/intent/tweet?url="+WWW.EscapeURL(urlA)+"&text="+WWW.EscapeURL(text)+"&hashtags="+WWW.EscapeURL("柴犬のコタロー");     
					Application.OpenURL(tweetUrl);  
				}

				//ライン
				if("LogoLine".Equals (Gameobj.name)){
					string lineUrl = "line://msg/text/" + WWW.EscapeURL(text + urlA);
					Application.OpenURL(lineUrl);
				}

				//フェイスブック
				if("LogoFB".Equals (Gameobj.name)){
					string fbUrl = "https://www.facebook.com/sharer/sharer.php?u=" + urlA; 
					Application.OpenURL(fbUrl);
				}
			}
		}
	}
}
