// A small working replacement for iTween, the tween library the scripts call: MoveTo (world position) and
// ScaleTo (local scale), linear, with "x", "y", "time" (1 s if not given), "delay" and "loopType" "pingPong";
// keys in any case. An axis not given stays; a new tween of the same kind on an object replaces the old one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	bool scale, pingPong, hasX, hasY;
	Vector3 from, to;
	float time, delay, elapsed;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Tween(target, args, false); }

	public static void ScaleTo(GameObject target, Hashtable args) { Tween(target, args, true); }

	static object Get(Hashtable args, string key) {
		foreach (DictionaryEntry entry in args) {
			if (key.Equals((string)entry.Key, StringComparison.OrdinalIgnoreCase)) return entry.Value;
		}
		return null;
	}

	static void Tween(GameObject target, Hashtable args, bool scale) {
		iTween tween = target.components.OfType<iTween>().FirstOrDefault(t => t.scale == scale) ?? target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = tween.to = tween.Value;
		object x = Get(args, "x"), y = Get(args, "y");
		tween.hasX = x != null;
		tween.hasY = y != null;
		if (tween.hasX) tween.to.x = Convert.ToSingle(x);
		if (tween.hasY) tween.to.y = Convert.ToSingle(y);
		tween.time = Convert.ToSingle(Get(args, "time") ?? 1f);
		tween.delay = Convert.ToSingle(Get(args, "delay") ?? 0f);
		tween.pingPong = "pingPong".Equals(Get(args, "loopType"));
		tween.elapsed = 0;
		tween.enabled = true;
	}

	Vector3 Value {
		get { return scale ? transform.localScale : transform.position; }
		set { if (scale) transform.localScale = value; else transform.position = value; }
	}

	void Update() {
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float t = (elapsed - delay) / time;
		if (pingPong) {
			t = Mathf.PingPong(t, 1f);
		} else if (t >= 1f) {
			t = 1f;
			enabled = false;
		}
		Vector3 v = Value;
		if (hasX) v.x = t >= 1f ? to.x : from.x + (to.x - from.x) * t;
		if (hasY) v.y = t >= 1f ? to.y : from.y + (to.y - from.y) * t;
		Value = v;
	}
}
