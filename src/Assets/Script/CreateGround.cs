/*
 * Each Create call spawns the next block at this object's height, plus coins, effects and enemies
 * decided by one shared roll. Spawn x is random within -2.1 to 2.1, and pickups appear 7 units
 * higher. Rocket mode and the score, both read from static fields, change what the roll produces.
 */
using UnityEngine;

public class CreateGround : MonoBehaviour {
	//作るブロックのプレハブの取り込み
	//ブロックの種類
	public GameObject Block01;
	public GameObject Block02;
	public GameObject Block03;
	public GameObject Block04;
	//コイン
	public GameObject Coin;
	public GameObject CoinBig;
	public GameObject CoinMany;
	public GameObject Hanabi;
	public GameObject Ufo;
	public GameObject Tamanegi;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//プレハブを取り込んでいるGameObjectをランダムに生成
	public void Create(){
		//取り込んだものをいれる用
		GameObject Block = null;
		
		//ランダムの値を生成
		int BlockNum = Random.Range (0,4);
		
		// Random.Range with int arguments excludes the upper bound, so BlockNum is 0 to 3 and each
		// block has the same chance.
		switch(BlockNum){
		case 0:
			Block = Block01;
			break;
		case 1:
			Block = Block02;
			break;
		case 2:
			Block = Block03;
			break;
		case 3:
			Block = Block04;
			break;
		}
		
		//ブロックの生成
		GameObject.Instantiate(Block,new Vector3(Random.Range(-2.1f,2.1f),transform.position.y,transform.position.z),Quaternion.identity);
		
		//コイン・オブジェクトランダム生成部分
		int Random_number = Random.Range(1,100);
		// With RocketPoint at 5 or more, rolls above 50 give a coin cluster at x 0; the other
		// rolls give a big coin plus fireworks that are destroyed after 5 seconds.
		if(Player.RocketPoint >= 5){
			//コインMany
			if(Random_number > 50){
				GameObject.Instantiate(CoinMany,new Vector3(0f,transform.position.y + 7f,transform.position.z),Quaternion.identity);
			}else{
				GameObject.Instantiate(CoinBig,new Vector3(Random.Range(-2.1f,2.1f),transform.position.y + 7f,transform.position.z),Quaternion.identity);
				var obj2 = GameObject.Instantiate(Hanabi,new Vector3(Random.Range(-2.1f,2.1f),transform.position.y + 7f,transform.position.z),Quaternion.identity) as GameObject;
				obj2.name = Hanabi.name;
				Destroy(obj2,5);
			}
		}else{
			//通常のコイン
			if(Random_number <= 80){
				GameObject.Instantiate(this.Coin,new Vector3(Random.Range(-2.1f,2.1f),transform.position.y + 7f,transform.position.z),Quaternion.identity);
				//激レアのコイン
				if(Random_number < 1){
					GameObject.Instantiate(CoinBig,new Vector3(Random.Range(-2.1f,2.1f),transform.position.y + 7f,transform.position.z),Quaternion.identity);
				}
				//レアのコインMany
				if(Random_number > 79){
					GameObject.Instantiate(CoinMany,new Vector3(0f,transform.position.y + 7f,transform.position.z),Quaternion.identity);
				}
			}
		}
		
		//カラス生成条件
		if(GameMain.score >= 300 && !Player.isRocketGrd && Random_number < 5 ){
			//x軸座標用
			int ufoX = Random.Range(-2,2);
			var objc = GameObject.Instantiate(this.Ufo,new Vector3(ufoX,transform.position.y ,transform.position.z),Quaternion.identity) as GameObject;
			objc.name = this.Ufo.name;
		}
		
		//小ボス生成条件
		if(GameMain.score >= 800 && !Player.isRocketGrd && Random_number < 10 ){
			var obj2 = GameObject.Instantiate(this.Tamanegi,new Vector3(Random.Range(-2.1f,2.1f),transform.position.y ,transform.position.z),Quaternion.identity) as GameObject;
			obj2.name = this.Tamanegi.name;
		}
	}
}
