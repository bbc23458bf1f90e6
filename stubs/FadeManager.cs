// A small working replacement for FadeManager, the scene fader the scripts call: made on first use and kept
// across scenes, it loads the scene once the interval has passed (scaled time). Nothing is drawn.
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeManager : MonoBehaviour {
	static FadeManager instance;
	string sceneName;

	public static FadeManager Instance {
		get {
			if (instance == null) {
				instance = new GameObject("FadeManager").AddComponent<FadeManager>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	public void LoadLevel(string scene, float interval) {
		sceneName = scene;
		Invoke("Load", interval);
	}

	void Load() {
		SceneManager.LoadScene(sceneName);
	}
}
