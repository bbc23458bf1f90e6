/*
 * Builds the character selection screen and handles its buttons. Start reads the character table,
 * creates one tile per row, hands each row to CharaPara and lays the tiles out in pages of six
 * inside CharaBox. Update turns each tap into a hit on one named collider. OK leaves for the title
 * or opens the purchase window depending on isOK, Yes buys the tile recorded by CharaFlag, No
 * closes the window, and the arrows slide CharaBox one page at a time. isOK is static so CharaPara
 * can set it directly.
 */
using UnityEngine;

public class CharaSelect : MonoBehaviour {
	public TextAsset _charadata;
	public GameObject Character;
	private GameObject ShopBox;
	private GameObject YesBtn;
	private GameObject NoBtn;
	private GameObject CharaBox;
	private GameObject ButtonL;
	private GameObject ButtonR;
	private string charaID;
	private string charaName;
	private string charaSort;
	private int charaPoint;
	private int page = 0;
	/// <summary>
	/// Whether OK may leave the screen. CharaPara clears it when a locked tile is tapped and sets
	/// it on selection or purchase.
	/// </summary>
	public static bool isOK;
	/// <summary>
	/// Id of the locked tile tapped last; set through CharaFlag and used by the Yes button.
	/// </summary>
	private string charaFlag;
	public AudioClip audioBtn;
	public AudioClip audioJp;
	public AudioClip audioCancel;

	void Start () {
		//読み込むファイルを指定
		string[] charaTxt = _charadata.text.Split('\n');
		ShopBox = GameObject.Find("ShopBox");
		CharaBox = GameObject.Find("CharaBox");
		//キャラを出現
		for (int i = 1;i < charaTxt.Length;i++)
		{
			// Row 0 is skipped by starting at 1. Lines beginning with # or a tab, and empty lines,
			// are skipped too, but they still advance i, which sets each later tile's number and
			// position.
			if (charaTxt[i].StartsWith("#") || charaTxt[i].StartsWith("\t") || charaTxt[i] == "")
				continue;
			
			//最初の行以外を読み込む。タブ変換
			string[] charaTxtBlocks = charaTxt[i].Split("\t"[0]);
			
			charaID = charaTxtBlocks[0].Trim();
			charaName = charaTxtBlocks[1].Trim();
			charaSort = charaTxtBlocks[2].Trim();
			// Columns are tab-separated: id, name, kind and price. int.Parse throws if the fourth
			// column is not a whole number, and a row with fewer than four columns throws an index
			// error.
			charaPoint = int.Parse(charaTxtBlocks[3]);
			
			GameObject obj = GameObject.Instantiate(Character) as GameObject;
			CharaPara chara = obj.GetComponent<CharaPara>();
			chara.para(charaID,charaName,charaSort,charaPoint,i);
			obj.transform.parent = this.CharaBox.transform;
			// Naming the tile by its id lets the Yes branch find it again with
			// GameObject.Find(charaFlag).
			obj.name = charaID;
			// The sprite is loaded from Resources at Chara/<id>1.
			obj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Chara/"+ charaID + "1");
			
			//持っていないキャラはタッチ出来なくする
			int Flag = PlayerPrefs.GetInt(charaID);
			if(Flag == 1){
				obj.GetComponent<BoxCollider2D>().enabled = true;
			}else{
				obj.GetComponent<BoxCollider2D>().enabled = false;
			}

			//キャラの表示場所を決める
			int slot = i - 6 * page;
			float pageX = 6 * page;
			if(slot == 1){
				obj.transform.position = new Vector3(pageX - 1.5f,1.4f,0f);
			}else if(slot == 2){
				obj.transform.position = new Vector3(pageX,1.4f,0f);
			}else if(slot == 3){
				obj.transform.position = new Vector3(pageX + 1.5f,1.4f,0f);
			}else if(slot == 4){
				obj.transform.position = new Vector3(pageX - 1.5f,-0.4f,0f);
			}else if(slot == 5){
				obj.transform.position = new Vector3(pageX,-0.4f,0f);
			}else if(slot == 6){
				obj.transform.position = new Vector3(pageX + 1.5f,-0.4f,0f);
			}

			//画面切り替え
			if(i % 6 == 0){
				page++;
			}
		}
		// Set after the loop so that OK leaves the screen until a locked tile is tapped.
		isOK = true;
	}
	
	void Update () {
		// The buttons are looked up every frame, so YesBtn and NoBtn are ready when CharaPara
		// calls BtnReturn.
		YesBtn = GameObject.Find("YesBtn");
		NoBtn = GameObject.Find("NoBtn");
		ButtonL = GameObject.Find("ButtonL");
		ButtonR = GameObject.Find("ButtonR");

		//押されたときの挙動
		if (Input.GetMouseButtonDown(0)) {
			//点をワールド座標に変換する
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// OverlapPoint returns a single collider at the tap point, and its name decides which
			// branch runs.
			Collider2D collider2d = Physics2D.OverlapPoint(pos);
			if (collider2d) {
				//当たったゲームオブジェクトを取得する
				GameObject obj = collider2d.transform.gameObject;
				if ("ButtonOK".Equals (obj.name)) {
					if(isOK == true){
						GetComponent<AudioSource> ().PlayOneShot (audioJp);
						//ボタンを押したら大きさを変化させるぞ☆
						GameObject button = GameObject.Find("ButtonOK");
						iTween.ScaleTo(button,iTween.Hash("x",0.6f,"y",0.6f,"delay",0f));
						//FadeLoadLevelで画面(Title)に遷移する
						FadeManager.Instance.LoadLevel("Title",0.5f);
					}else{
						GetComponent<AudioSource> ().PlayOneShot (audioCancel);
						//出てきたウィンドウを戻すよ
						iTween.MoveTo(ShopBox,iTween.Hash("x",0,"y",0,"Time",0.3f));
					}
				}
				if ("YesBtn".Equals (obj.name)) {
					//キャラを使用可能にして使用
					GameObject chara = GameObject.Find(charaFlag);
					CharaPara charaPara = chara.GetComponent<CharaPara>();
					charaPara.CharaGet();
					// After a purchase attempt, Yes is drawn lower (order 9, against 11 in
					// BtnReturn) and can't be touched, and No moves to the centre.
					YesBtn.GetComponent<Renderer>().sortingOrder = 9;
					YesBtn.GetComponent<BoxCollider2D>().enabled = false;
					NoBtn.transform.position = new Vector3(0,NoBtn.transform.position.y,0);
				}
				if ("NoBtn".Equals (obj.name)) {
					GetComponent<AudioSource> ().PlayOneShot (audioCancel);
					//ウィンドウを表示しないようにする
					iTween.MoveTo(ShopBox,iTween.Hash("x",0,"y",8f,"Time",0.3f));
				}
				//左ボタンを押したとき
				if ("ButtonL".Equals (obj.name)) {
					GetComponent<AudioSource> ().PlayOneShot (audioBtn);
					// Each arrow moves CharaBox by one 6-unit page over 0.2 seconds.
					iTween.MoveTo(CharaBox,iTween.Hash("x",CharaBox.transform.position.x + 6,"y",0,"Time",0.2f));

				}
				//右ボタンを押したとき
				if ("ButtonR".Equals (obj.name)) {
					GetComponent<AudioSource> ().PlayOneShot (audioBtn);
					iTween.MoveTo(CharaBox,iTween.Hash("x",CharaBox.transform.position.x - 6,"y",0,"Time",0.2f));
				}
			}
		}

		//ボタンの濃淡
		if (CharaBox.transform.position.x == 0) {
			ButtonR.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
			ButtonR.GetComponent<BoxCollider2D> ().enabled = true;
			ButtonL.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);
			ButtonL.GetComponent<BoxCollider2D> ().enabled = false;
		} else if (CharaBox.transform.position.x == -6){
			ButtonR.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
			ButtonR.GetComponent<BoxCollider2D> ().enabled = true;
			ButtonL.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
			ButtonL.GetComponent<BoxCollider2D> ().enabled = true;
		} else if (CharaBox.transform.position.x == -12) {
			ButtonR.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);
			ButtonR.GetComponent<BoxCollider2D> ().enabled = false;
			ButtonL.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
			ButtonL.GetComponent<BoxCollider2D> ().enabled = true;
		} else {
			ButtonL.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);
			ButtonR.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.5f);
			ButtonL.GetComponent<BoxCollider2D> ().enabled = false;
			ButtonR.GetComponent<BoxCollider2D> ().enabled = false;
		}
	}

	/// <summary>
	/// Called by CharaPara when a locked tile is tapped.
	/// </summary>
	public void CharaFlag(string charaid)
	{
		charaFlag = charaid;
	}

	/// <summary>
	/// Undoes the Yes branch in Update: Yes goes back on top and can be touched again, and No
	/// returns to x 0.88.
	/// </summary>
	public void BtnReturn(){
		YesBtn.GetComponent<Renderer>().sortingOrder = 11;
		YesBtn.GetComponent<BoxCollider2D>().enabled = true;
		NoBtn.transform.position = new Vector3(0.88f,NoBtn.transform.position.y,0);
	}
}
