/*
 * Keeps the coin total in a static field shared with other scripts. It loads the total from the
 * PlayerPrefs key haveCoin and saves and shows it whenever it changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinManage : MonoBehaviour {
	public static int coin;
	Text Cointext;
	
	void Start () {
		if(!PlayerPrefs.HasKey("haveCoin")){
			PlayerPrefs.SetInt("haveCoin", 0);
			coin = 0;
		}else{
			coin = PlayerPrefs.GetInt("haveCoin");
		}
		Cointext = GameObject.Find ("CoinText").GetComponent ("Text") as Text;
		//コインを表示
		Cointext.text = coin + "";
	}
	
	//コインの数をほかのスクリプトからもらう用
	public static int getCoin(){
		return coin;
	}

	//コインの数を更新して保存
	public void CoinPlus(int plusCoin) {
		// A negative amount spends coins, as CharaPara does on a purchase.
		coin += plusCoin;
		PlayerPrefs.SetInt("haveCoin",coin);
		Cointext.text = coin + "";
	}
}
