using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test is a launch of the start with empty prefs in a file of its own, played with the
/// start's own commands; it ends by checking that no script threw.
/// </summary>
public abstract class Game : IDisposable {
	readonly string prefs = System.IO.Path.GetTempFileName ();
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter ();

	protected Game () {
		Console.SetOut (output);
		Program.Start (prefs);
	}

	public void Dispose () {
		Console.SetOut (console);
		File.Delete (prefs);
		Assert.Equal (0, EngineHost.Exceptions);
	}

	protected void Relaunch () { Program.Start (prefs); }

	protected static void Play (params string[] lines) {
		foreach (string line in lines)
			Program.Do (line);
	}

	protected static T Get<T> (string name) { return GameObject.Find (name).GetComponent<T> (); }

	protected static Transform Car { get { return GameObject.FindWithTag ("car").transform; } }

	protected static bool Playing (string source) { return Get<AudioSource> (source).isPlaying; }

	protected static string Shown (string name) { return Get<UnityEngine.UI.Text> (name).text; }

	/// <summary>
	/// From the splash screen through car and mode choice into play, past the countdown.
	/// </summary>
	protected static void IntoPlay (string mode = "OneWayClick", params string[] carClicks) {
		Play ("click PlayClick", "wait 0.1");
		foreach (string click in carClicks)
			Play ("click " + click);
		Play ("click NextScene", "wait 0.1", "click " + mode, "wait 3.3");
	}

	protected static void ClearTraffic () {
		foreach (GameObject vehicle in GameObject.FindGameObjectsWithTag ("Enemy"))
			UnityEngine.Object.Destroy (vehicle);
		Play ("wait 0.02");
	}

	protected static void MoveTo (GameObject o, float x, float z) {
		o.transform.position = new Vector3 (x, o.transform.position.y, z);
	}
}
