/*
 * Runs the tutorial scene by showing pages of text from a TextAsset, one at a time, and advancing
 * on each click while pageTurn is set. On pages 3 and 7 pageTurn is cleared and player control is
 * switched on so the reader can try things out. The next page then comes when the Player-tagged
 * object climbs above y = 3.1 or the crow object is gone. Each page reveals or destroys scene
 * objects found by name in Start, and page 16 returns to the Title scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowTo : MonoBehaviour {

	public TextAsset _howtodata;	
	public AudioClip audioBtn;
	Text HowToText;
	private string[] howto;
	private int pageCnt = 0;
	private GameObject Kotaro;
	private GameObject BlockB;
	private GameObject BlockY;
	private GameObject crow;
	private GameObject rocket;
	private GameObject life;
	private GameObject bhole;
	private GameObject tamanegi;
	private GameObject ufo;
	private GameObject coin;
	private bool pageTurn = true;

	void Start () {
		howto = _howtodata.text.Split("\n"[0]);

		for(int i=0;i<howto.Length;i++){
			// Skipped lines stay in the array unchanged and still count as pages.
			if(howto[i].StartsWith("#") || howto[i].StartsWith("	") || howto[i] == string.Empty)
				continue; //#、Tab記号、空文字で開始する行はスキップ
			// In each kept line, [n] markers become CRLF line breaks, and a ▼ is added on a new
			// line at the end.
			howto[i] = howto[i].Replace ("[n]", "\r\n")+"\r\n▼";
		}
		
		HowToText = GameObject.Find("HowToText").GetComponent<Text> ();
		HowToText.text = howto [0];
		BlockB = GameObject.Find ("blockB");
		BlockY = GameObject.Find ("blockY");
		crow = GameObject.Find ("Crow");
		rocket = GameObject.Find ("Rocket");
		life = GameObject.Find ("Life");
		bhole = GameObject.Find ("Bhole");
		tamanegi = GameObject.Find ("Tamanegi");
		ufo = GameObject.Find ("Ufo");
		coin = GameObject.Find ("Coin");
		Kotaro = GameObject.FindGameObjectWithTag("Player");

		// Chara switches off the Player component 0.1 s after Start rather than at once.
		Invoke ("Chara" , 0.1f);
	}

	void Chara(){
		Kotaro.GetComponent<Player>().enabled = false;
	}

	// Update is called once per frame
	void Update () {
		// The clicked world point is first tested for the title button. Any click, including one
		// on that button, also turns the page while pageTurn is set.
		if (Input.GetMouseButtonDown(0)){
			Vector3 screenPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D collider2d = Physics2D.OverlapPoint (screenPoint);

			if(collider2d){
				
				GameObject targetObject = collider2d.transform.gameObject;
				
				if("ButtonTitle".Equals(targetObject.name))
				{
					GetComponent<AudioSource> ().PlayOneShot (audioBtn);
			GameObject actionbtn = GameObject.Find ("ButtonTitle");
			iTween.ScaleTo(actionbtn, iTween.Hash("x",0.6f,"y",0.6f,
			                                      "delay", 0f
			                                      ));
			FadeManager.Instance.LoadLevel ("Title", 0.5f);
		}
	}

			if (pageTurn) {
				Page ();
			}
	}
		
		// On a try-it page, either condition turns the page. Pages 4 and 8 set pageTurn again,
		// which stops these checks from firing on every later frame.
		if(!pageTurn) {
			if(Kotaro.transform.position.y > 3.1f ) {
				Page ();
			}
			if(crow == null) {
				Page ();
			}
		}
	}

	/// <summary>
	/// pageCnt is raised before it is read, so the first call shows howto[1]. Counts 1 to 15 index
	/// the array directly, so the text asset needs at least 16 entries.
	/// </summary>
	void Page(){
		pageCnt++;
		GetComponent<AudioSource> ().PlayOneShot (audioBtn);

		if (pageCnt == 1) {
			HowToText.text = howto[1];
		}
		if (pageCnt == 2) {
			HowToText.text = howto[2];
		}
		if (pageCnt == 3) {
			HowToText.text = howto[3];
			pageTurn = false;
			// Page 3 shows both blocks and hands control to the player; page 4 takes control back
			// and destroys the blocks.
			BlockB.GetComponent<Renderer>().enabled = true;
			BlockY.GetComponent<Renderer>().enabled = true;
			Kotaro.GetComponent<Player>().enabled = true;
		}
		if (pageCnt == 4) {
			HowToText.text = howto[4];
			pageTurn = true;
			Kotaro.GetComponent<Player>().enabled = false;
			Destroy(BlockB);
			Destroy(BlockY);
		}
		if (pageCnt == 5) {
			HowToText.text = howto[5];
		}
		if (pageCnt == 6) {
			HowToText.text = howto[6];
		}
		if (pageCnt == 7) {
			HowToText.text = howto[7];
			pageTurn = false;
			// Page 7 makes the crow visible and collidable so the player can meet it; once it is
			// destroyed, the crow == null check in Update moves on to page 8.
			crow.GetComponent<Collider2D>().enabled = true;
			crow.GetComponent<Renderer>().enabled = true;
			Kotaro.GetComponent<Player>().enabled = true;
		}
		if (pageCnt == 8) {
			HowToText.text = howto[8];
			pageTurn = true;
			Kotaro.GetComponent<Player>().enabled = false;
		}
		if (pageCnt == 9) {
			HowToText.text = howto[9];
		}
		if (pageCnt == 10) {
			HowToText.text = howto[10];
			// Pages 10 to 14 reveal example objects on one page and destroy them on the next.
			rocket.GetComponent<Renderer>().enabled = true;
			life.GetComponent<Renderer>().enabled = true;
		}
		if (pageCnt == 11) {
			HowToText.text = howto[11];
			Destroy(rocket);
			Destroy(life);
			bhole.GetComponent<Renderer>().enabled = true;
			tamanegi.GetComponent<Renderer>().enabled = true;
			ufo.GetComponent<Renderer>().enabled = true;
		}
		if (pageCnt == 12) {
			HowToText.text = howto[12];
			Destroy(bhole);
			Destroy(tamanegi);
			Destroy(ufo);
		}
		if (pageCnt == 13) {
			HowToText.text = howto[13];
			coin.GetComponent<Renderer>().enabled = true;
		}
		if (pageCnt == 14) {
			HowToText.text = howto[14];
			Destroy(coin);
		}
		if (pageCnt == 15) {
			HowToText.text = howto[15];
		}
		if (pageCnt == 16) {
			// Count 16 ends the tutorial with a 0.5 s fade to Title; any higher count matches no
			// branch and does nothing.
			FadeManager.Instance.LoadLevel ("Title", 0.5f);
		}
	}
}
