/*
 * Runs the game without Unity, driven by typed commands. Main resets the engine and makes
 * Scenes.Build the builder that Engine.Frame calls when a script loads a scene. It then builds
 * Title and runs one frame so that scene's scripts start. After that it hands each input line to
 * Command, which turns the words into frames, mouse input in pixels, or contacts between named
 * objects.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

//reads one command a line from standard input until its end; starts with the Title scene
public static class Host {
	public static string Scene;

	public static void Main() {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				// A missing or non-numeric argument throws here; printing the message keeps the
				// loop reading.
				Command(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void Start() {
		Engine.Reset();
		SceneManager.sceneBuilder = Scenes.Build;
		Scenes.Build("Title");
		Engine.Frame();
	}

	public static void Command(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// rest keeps spaces inside a name, so "click Main Camera" looks up "Main Camera".
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0]) {
		case "wait":
			// Each second of game time is 50 frames, so "wait 1.5" runs 75 frames.
			for (int i = (int)Math.Round(Number(words[1]) * 50); i > 0; i--) Engine.Frame();
			break;
		case "click":
			GameObject target = GameObject.Find(rest);
			if (target == null) {
				Console.WriteLine("no object " + rest);
				break;
			}
			// This inverts the stub camera's 100 pixels per unit: an object 1 right and 2 up from
			// the camera gives pixel (100, 200), and z is dropped.
			Vector3 pixel = (target.transform.position - Camera.main.transform.position) * 100f;
			Engine.Mouse(pixel.x, pixel.y, true);
			Engine.Mouse(pixel.x, pixel.y, false);
			break;
		case "press":
		case "move":
		case "release":
			Engine.Mouse(Number(words[1]), Number(words[2]), words[0] != "release");
			break;
		case "touch":
			// With one name, B is the first Player-tagged object. With two, B is the first object
			// with the second name, since a null other gives every candidate the key 0.
			GameObject b = words.Length > 2 ? Nearest(words[2], null) : GameObject.FindGameObjectWithTag("Player");
			GameObject a = Nearest(words[1], b);
			if (a == null || b == null || !Engine.Contact(a, b)) Console.WriteLine("no contact");
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("commands: wait S, click NAME, press X Y, move X Y, release X Y, touch A [B], show");
			break;
		}
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	//of the objects of that name, the one nearest to the other
	static GameObject Nearest(string name, GameObject other) {
		// Distance is |dx| + |dy|. OrderBy is stable, so ties keep list order, and a name with no
		// match gives null.
		return Engine.Objects().Where(o => o.name == name)
			.OrderBy(o => other == null ? 0 : Math.Abs(o.transform.position.x - other.transform.position.x) + Math.Abs(o.transform.position.y - other.transform.position.y))
			.FirstOrDefault();
	}

	static void Show() {
		Console.WriteLine("scene: " + Scene);
		foreach (GameObject go in Engine.Objects()) {
			UnityEngine.UI.Text text = go.GetComponent<UnityEngine.UI.Text>();
			// Line breaks are flattened so each text stays on one output line.
			if (text != null) Console.WriteLine("text " + go.name + ": " + text.text.Replace("\r\n", " "));
			SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
			if (renderer != null && renderer.enabled) {
				Vector3 p = go.transform.position;
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.00}, {2:0.00}) {3}", go.name, p.x, p.y, renderer.sprite == null ? "-" : renderer.sprite.name));
			}
		}
	}
}
