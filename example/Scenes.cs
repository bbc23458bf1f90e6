/*
 * Builds each scene's objects when Host starts or when a script's LoadScene reaches the end of a
 * frame. Build stores the name in Host.Scene, prints it and runs the matching method; an unknown
 * name builds nothing. The helpers stack, each adding to the last: Make places a named, tagged
 * object, Picture adds a SpriteRenderer, Solid adds a BoxCollider2D and an AudioSource, and Body
 * adds a Rigidbody2D. Objects passed to Engine.Prefab leave the live list and serve only as
 * templates that scripts copy with Instantiate. Every other object is live, and its scripts start
 * on the next frame.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

//each scene's objects, components and prefabs, with the names and tags the scripts look up
public static class Scenes {
	public static void Build(string scene) {
		Host.Scene = scene;
		Console.WriteLine("scene: " + scene);
		if (scene == "Title") Title();
		if (scene == "Game") Game();
		if (scene == "Character") Character();
		if (scene == "Howto") Howto();
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to the parent; z is always
	/// 0.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Picture(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged") {
		GameObject go = Make(name, x, y, parent, tag);
		go.AddComponent<SpriteRenderer>();
		return go;
	}

	static GameObject Solid(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged", bool trigger = false) {
		GameObject go = Picture(name, x, y, parent, tag);
		// A trigger makes Engine.Contact send OnTriggerEnter2D rather than OnCollisionEnter2D, and
		// the box lets a click find the object through Physics2D.OverlapPoint.
		go.AddComponent<BoxCollider2D>().isTrigger = trigger;
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Body(GameObject go, float gravity) {
		go.AddComponent<Rigidbody2D>().gravityScale = gravity;
		return go;
	}

	static GameObject Hidden(GameObject go) {
		// This needs an object from Picture or Solid, whose SpriteRenderer GetComponent<Renderer>
		// finds. Any other object gives null here and throws.
		go.GetComponent<Renderer>().enabled = false;
		return go;
	}

	static Text Label(string name, Transform parent = null) {
		return Make(name, 0, 0, parent).AddComponent<Text>();
	}

	static GameObject MainCamera() {
		// The MainCamera tag is what Camera.main looks for. The z of -10 does not affect clicks,
		// since Host uses only x and y.
		GameObject camera = Make("Main Camera", 0, 0, null, "MainCamera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		return camera;
	}

	static GameObject Kotaro(float x, float y) {
		return Body(Solid("Kotaro", x, y, null, "Player"), 1);
	}

	static TextAsset Data(string file) {
		// Reads Data/FILE beside the build. A missing file throws after part of the scene is
		// already built.
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", file)));
	}

	static GameObject BonePrefab() {
		GameObject bone = Engine.Prefab(Body(Solid("Bone", 0, 0, null, "Untagged", true), 0));
		bone.AddComponent<Bone>();
		return bone;
	}

	static void Title() {
		MainCamera();
		Kotaro(-1.5f, -1).AddComponent<Title>();
		Solid("Ground", 0, -3.5f, null, "Ground").GetComponent<BoxCollider2D>().size = new Vector2(6, 1);
		Label("HiScoreText");
		string[] buttons = { "ButtonStart", "ButtonHowTo", "ButtonChara", "ButtonMore", "ClearData" };
		// Buttons stack one unit apart at x 1, from ButtonStart at (1, 2) down to ClearData at (1,
		// -2). Host's click turns these into pixels (100, 200) through (100, -200).
		for (int i = 0; i < buttons.Length; i++) Solid(buttons[i], 1, 2 - i);
	}

	static void Game() {
		GameObject spring = Engine.Prefab(Solid("Spring", 0, 0, null, "Spring"));
		spring.AddComponent<Spring>();
		GameObject[] blocks = new GameObject[4];
		// Block01 to Block04 are all tagged Ground with gravity 0; only the scripts added below
		// differ.
		for (int i = 0; i < 4; i++) blocks[i] = Engine.Prefab(Body(Solid("Block0" + (i + 1), 0, 0, null, "Ground"), 0));
		blocks[0].AddComponent<Ground>().Spring = spring;
		blocks[1].AddComponent<GroundMove>();
		blocks[2].AddComponent<GroundOnce>();
		blocks[3].AddComponent<GroundTeleport>().Spring = spring;
		GameObject coin = Engine.Prefab(Solid("Coin", 0, 0, null, "Coin", true));
		coin.AddComponent<Coin>();
		GameObject coinBig = Engine.Prefab(Solid("CoinBig", 0, 0, null, "BigCoin", true));
		coinBig.AddComponent<Coin>();
		GameObject coinMany = Make("CoinMany");
		// Three coins sit at x -1, 0 and 1 under CoinMany. Prefab on the parent also removes these
		// children from the scene, and Instantiate copies them along with it.
		for (int i = -1; i <= 1; i++) Solid("Coin", i, 0, coinMany.transform, "Coin", true).AddComponent<Coin>();
		Engine.Prefab(coinMany);
		GameObject ufo = Engine.Prefab(Solid("Ufo", 0, 0, null, "Untagged", true));
		ufo.AddComponent<Ufo>();
		GameObject tamanegi = Engine.Prefab(Solid("Tamanegi"));
		tamanegi.AddComponent<Tamanegi>();
		GameObject crow = Engine.Prefab(Body(Solid("Crow"), 0));
		crow.AddComponent<Crow>();
		GameObject bhole = Engine.Prefab(Solid("Bhole", 0, 0, null, "Untagged", true));
		bhole.AddComponent<Bhole>();
		GameObject life = Engine.Prefab(Solid("Life", 0, 0, null, "Untagged", true));
		life.AddComponent<Life>();
		GameObject rocket = Engine.Prefab(Body(Solid("Rocket", 0, 0, null, "Untagged", true), 0));
		GameObject rocketNew = Engine.Prefab(Solid("RocketNew", 0, 0, null, "Untagged", true));
		// Rocket and RocketNew refer to each other, so both prefabs are made before either field
		// is set.
		rocket.AddComponent<Rocket>().RocketItem = rocketNew;
		rocketNew.AddComponent<RocketNew>().NewRocket = rocket;
		GameObject particle = Engine.Prefab(Picture("Particle"));

		// The camera gets a Rigidbody2D with gravity 0, so its velocity can move it, carrying its
		// children along.
		GameObject camera = Body(MainCamera(), 0);
		camera.AddComponent<GameMain>().Pauseimg = Engine.Prefab(Picture("Pauseimg"));
		MainCamera main = camera.AddComponent<MainCamera>();
		main.Rocket = rocket;
		main.Life = life;
		main.Particle = particle;
		main.Crow = crow;
		main.Bhole = bhole;
		main.normalColor = new Color(0.6f, 0.85f, 1f, 1f);
		main.color1 = new Color(0.1f, 0.1f, 0.3f, 1f);
		main.color2 = new Color(0.5f, 0.1f, 0.5f, 1f);
		camera.AddComponent<CoinManage>();
		camera.AddComponent<Sns>();
		// Children of the camera keep their offset, so Pause stays 2 right and 4.5 up from
		// wherever the camera is.
		Solid("Pause", 2, 4.5f, camera.transform);
		Picture("TextScore", -1.5f, 4.5f, camera.transform);

		Player player = Kotaro(0, -2).AddComponent<Player>();
		player.Fire = Engine.Prefab(Picture("Fire"));
		player.Particle = particle;
		player.ParticleRocket = Engine.Prefab(Picture("ParticleRocket"));
		player.Bone = BonePrefab();

		GameObject hanabi = Engine.Prefab(Picture("Hanabi", 0, 0, null, "Hanabi"));
		GameObject follow = Make("Follow");
		for (int i = 0; i < 3; i++) {
			// Three spawn boxes sit under Follow at local y 6, 6 + 5/3 ≈ 7.67 and 6 + 10/3 ≈ 9.33,
			// and each is given every prefab it may copy.
			CreateGround box = Make("Createbox", 0, 6 + i * 5f / 3, follow.transform, "Createbox").AddComponent<CreateGround>();
			box.Block01 = blocks[0];
			box.Block02 = blocks[1];
			box.Block03 = blocks[2];
			box.Block04 = blocks[3];
			box.Coin = coin;
			box.CoinBig = coinBig;
			box.CoinMany = coinMany;
			box.Hanabi = hanabi;
			box.Ufo = ufo;
			box.Tamanegi = tamanegi;
		}
		string[] gameOver = { "ButtonRetry", "ButtonTitle", "LogoTwitter", "LogoLine", "LogoFB" };
		for (int i = 0; i < gameOver.Length; i++) Solid(gameOver[i], i * 1.2f - 2.4f, -15, follow.transform);

		Make("ScoreBar").AddComponent<BoxCollider2D>().isTrigger = true;
		// A live copy of Block01 is placed at y -3 and renamed, since Instantiate would name it
		// "Block01(Clone)".
		GameObject.Instantiate(blocks[0], new Vector3(0, -3, 0), Quaternion.identity).name = "Ground";
		foreach (string name in new[] { "ScoreText", "ScoreText2", "HiScoreText", "CoinText" }) Label(name);
		for (int i = 0; i < 4; i++) Label("Text" + i).color = new Color(1, 1, 1, 0);
	}

	static void Character() {
		GameObject character = Engine.Prefab(Solid("Character"));
		CharaPara para = character.AddComponent<CharaPara>();
		para.Key = Engine.Prefab(Picture("Key"));
		para.Waku = Engine.Prefab(Picture("Waku"));

		GameObject camera = MainCamera();
		CharaSelect select = camera.AddComponent<CharaSelect>();
		select._charadata = Data("charadata.txt");
		select.Character = character;
		camera.AddComponent<CoinManage>();

		Make("CharaBox");
		// ShopBox starts 8 up, so its Yes and No buttons end at world (-0.9, 6.4) and (0.9, 6.4).
		GameObject shop = Make("ShopBox", 0, 8);
		Solid("YesBtn", -0.9f, -1.6f, shop.transform);
		Solid("NoBtn", 0.9f, -1.6f, shop.transform);
		foreach (string name in new[] { "ShopText", "YesText", "NoText" }) Label(name, shop.transform);
		Solid("ButtonL", -2.6f, 0.5f);
		Solid("ButtonR", 2.6f, 0.5f);
		Solid("ButtonOK", 0, -3);
		foreach (string name in new[] { "Name", "Sort", "Button", "CoinText" }) Label(name);
	}

	static void Howto() {
		MainCamera().AddComponent<HowTo>()._howtodata = Data("howtodata.txt");
		// This Player gets only the Bone prefab; its Fire and particle fields are not set here.
		Kotaro(0, 2.5f).AddComponent<Player>().Bone = BonePrefab();
		Make("Follow");
		Solid("Ground", 0, -4, null, "Ground");
		Hidden(Solid("blockB", -1.2f, 1.2f, null, "Ground"));
		Hidden(Solid("blockY", 1.2f, 1.2f, null, "Ground"));
		// The collider is disabled as well, so Engine.Contact reports no contact and clicks pass
		// through the crow.
		GameObject crow = Hidden(Body(Solid("Crow", 0, 2), 0));
		crow.AddComponent<Crow>();
		crow.GetComponent<Collider2D>().enabled = false;
		string[] pictures = { "Rocket", "Life", "Bhole", "Tamanegi", "Ufo", "Coin" };
		// Six hidden pictures sit one unit apart, from x -2.5 to 2.5, at y -1.
		for (int i = 0; i < pictures.Length; i++) Hidden(Picture(pictures[i], i - 2.5f, -1));
		Label("HowToText");
		Solid("ButtonTitle", 2, -4.5f);
	}
}
