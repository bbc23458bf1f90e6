/*
 * Each character tile on the selection screen. CharaSelect creates the tile and passes it one row
 * of data through para. Start then reads the stored unlock flag under the character's id; if the
 * character is locked, it dims the tile and attaches a key icon. Tapping a tile shows its name and
 * kind under a frame. On a locked tile, the tap turns the OK button into a price and arms the
 * purchase window, whose Yes button leads back to CharaGet.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharaPara : MonoBehaviour {
	private string charaid;
	private string charaname;
	private string charasort;
	private int charapoint;
	private int charanumber;
	public GameObject Key;
	public GameObject Waku;
	/// <summary>
	/// Unlock state read from PlayerPrefs under charaid. 0, which is also what a missing key reads
	/// as, means locked; CharaGet refreshes it after a purchase.
	/// </summary>
	private int Flag;
	private GameObject Maincamera;
	private Text CharaName;
	private Text CharaSort;
	private Text Button;
	private Text ShopText;
	private Text YesText;
	private Text NoText;
	public AudioClip audioBtn;
	public AudioClip audioCoin;
	public AudioClip audioCancel;
	private GameObject CharaBox;
	
	// Use this for initialization
	void Start () {
		Maincamera = GameObject.Find("Main Camera");
		CharaBox = GameObject.Find("CharaBox");
		CharaName =GameObject.Find("Name").GetComponent("Text") as Text;
		CharaSort =GameObject.Find("Sort").GetComponent("Text") as Text;
		Button =GameObject.Find("Button").GetComponent("Text") as Text;
		ShopText =GameObject.Find("ShopText").GetComponent("Text") as Text;
		YesText =GameObject.Find("YesText").GetComponent("Text") as Text;
		NoText =GameObject.Find("NoText").GetComponent("Text") as Text;
		GetComponent<BoxCollider2D>().enabled = true;
		// charaid is already set here because CharaSelect calls para right after Instantiate,
		// before this Start runs.
		Flag = PlayerPrefs.GetInt(charaid);
		//鍵を表示させる
		if(Flag == 0){
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.6f);
			GameObject obj = Instantiate(Key,new Vector3(transform.position.x,transform.position.y + 0.4f,0f), Quaternion.identity) as GameObject;
			obj.name = Key.name;
			obj.transform.parent = this.transform;
		}
	}
	
	//設定したパラメータをもらう
	public void para (string charaID,string charaName,string charaSort,int charaPoint,int i) {
		charaid = charaID;
		charaname = charaName;
		charasort = charaSort;
		charapoint = charaPoint;
		charanumber = i;
		//現在のキャラを表示する
		string nowChara = PlayerPrefs.GetString ("Chara",charaid);
		if(charaid == nowChara){
			// Delayed so that this tile's Start has run and found CharaBox and the text labels
			// that Nowchara writes to.
			Invoke("Nowchara",0.1f);
		}
	}

	//現在使っているキャラを表示する
	void Nowchara(){
		GameObject obj2 = Instantiate(Waku,new Vector3(transform.position.x,transform.position.y + 0.75f,0f), Quaternion.identity) as GameObject;
		obj2.name = Waku.name;
		obj2.transform.parent = this.CharaBox.transform;
		CharaName.text = charaname;
		CharaSort.text = charasort;
		// Slides the box to the page holding this tile, at six tiles per page and 6 units per
		// page: charanumber 9 moves it to x -6, and 14 moves it to x -12.
		if(charanumber >= 7 && charanumber <= 12){
			CharaBox.transform.position = new Vector3(-6,0,0);
		}else if(13 <= charanumber){
			CharaBox.transform.position = new Vector3(-12,0,0);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	//クリックしたときの挙動
	void OnMouseDown(){
		//前の枠を消す
		GameObject obj = GameObject.Find("Waku");
		// Every frame copy is renamed to the prefab's name, so this lookup by name finds the
		// previous one.
		Destroy(obj);
		//新しく枠を出す
		GameObject obj2 = Instantiate(Waku,new Vector3(transform.position.x,transform.position.y + 0.75f,0f), Quaternion.identity) as GameObject;
		obj2.name = Waku.name;
		obj2.transform.parent = this.CharaBox.transform;
		GetComponent<AudioSource> ().PlayOneShot (audioBtn);
		CharaName.text = charaname;
		CharaSort.text = charasort;
		//フラグが0だとき
		if(Flag == 0){
			Button.fontSize = 36;
			Button.text = charapoint + "コイン";
			// With isOK false, CharaSelect's OK button opens the purchase window instead of
			// leaving the screen. BtnReturn restores the Yes button that an earlier purchase hid,
			// and CharaFlag tells CharaSelect which tile Yes should call CharaGet on.
			CharaSelect.isOK = false;
			ShopText.text = charaname + "を\r\n" + charapoint + "コインと\r\nこうかんします。\r\n\r\nよろしいですか？";  
			YesText.text = "YES"; 
			NoText.text = "NO"; 
			//フラグの立っているキャラを使うか判定とYES,NOボタンを出す
			CharaSelect charaSelect = Maincamera.GetComponent<CharaSelect>();
			charaSelect.BtnReturn();
			charaSelect.CharaFlag(charaid);
		}else{
			Button.fontSize = 50;
			Button.text = "OK";
			// An unlocked tile is selected and saved at once.
			PlayerPrefs.SetString ("Chara",charaid);
			//キャラが使用可能になるように
			CharaSelect.isOK = true;
		}
	}

	//キャラを使えるようにする・判定
	public void CharaGet(){
		//持っているコインの数が交換に必要なポイントより大きければ
		if(CoinManage.coin >= charapoint){
			//キャラをかったときの音
			GetComponent<AudioSource> ().PlayOneShot (audioCoin);
			ShopText.text = charaname + "が\r\nつかえるように\r\nなりました!";
			PlayerPrefs.SetInt(charaid,1);
			PlayerPrefs.SetString ("Chara",charaid);
			//キャラが使用可能になるように
			CharaSelect.isOK = true;
			Flag = PlayerPrefs.GetInt(charaid);
			Button.fontSize = 50;
			Button.text = "OK";
			//ポイントを引く
			CoinManage c = Maincamera.GetComponent<CoinManage>();
			// Spending goes through CoinPlus with a negative amount, so the saved total and the
			// label stay in step; 120 coins and a price of 100 leave 20.
			c.CoinPlus(-charapoint);
			//透明度を戻す
			GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
			//鍵を消す
			foreach(Transform childTransform in transform)
			{
				// Destroying every child removes the key icon that Start attached.
				Destroy(childTransform.gameObject);
			}
		}else{
			GetComponent<AudioSource> ().PlayOneShot (audioCancel);
			ShopText.text = "コインがたりません。";
		}
		// Either way, the NO button relabelled OK is what remains to close the window.
		YesText.text = ""; 
		NoText.text = "OK"; 
	}
}
