/*
 * Base of every test class: its constructor clears the game's static fields and PlayerPrefs, fixes
 * the random seed, sends Console output into output so the stubs' "ad:" and "url:" lines can be
 * checked, and starts Host; Dispose gives Console back. Tests run one at a time because all of
 * them share this static state and Console.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//each test is a new user on the Title scene: the game's static state and saved data reset, the output kept
public abstract class HostTest : IDisposable {
	protected StringWriter output = new StringWriter();
	TextWriter console = Console.Out;

	protected HostTest() {
		// Every static field in the game's assembly, except constants and readonly ones, goes back
		// to its type's default value.
		foreach (FieldInfo field in typeof(Player).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))) {
			if (!field.IsLiteral && !field.IsInitOnly) field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		}
		PlayerPrefs.DeleteAll();
		// A fixed seed makes spawned platforms and enemies repeat from run to run.
		UnityEngine.Random.InitState(1);
		Console.SetOut(output);
		Host.Start();
	}

	public void Dispose() {
		Console.SetOut(console);
	}

	protected static void Run(params string[] commands) {
		foreach (string command in commands) Host.Command(command);
	}

	protected static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	protected static string Text(string name) {
		return Find(name).GetComponent<UnityEngine.UI.Text>().text;
	}

	protected static GameObject Kotaro {
		get { return GameObject.FindGameObjectWithTag("Player"); }
	}

	protected static Vector2 Velocity {
		get { return Kotaro.GetComponent<Rigidbody2D>().velocity; }
	}
}
