using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: it does the engine's part. It builds the scenes (Scenes), starts at Splash, and feeds
/// the game a player's input, one command a line, until the input ends. The prefs are kept in
/// prefs.txt in the working directory.
/// </summary>
public static class Program {

	public static void Main () {
		Start ("prefs.txt");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Do (line);
	}

	public static void Start (string prefsFile) {
		EngineHost.Launch (prefsFile);
		Scenes.Register ();
		EngineHost.Load ("Splash");
		EngineHost.Frame ();
	}

	public static void Do (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length == 0 ? "" : words[0] + " " + words.Length;
		float number = 0;
		bool isNumber = words.Length == 2 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		if (command == "click 2")
			Click (words[1]);
		else if (command == "key 3" && (words[2] == "down" || words[2] == "up"))
			EngineHost.Key (words[1], words[2] == "down");
		else if (command == "touch 2" && (words[1] == "began" || words[1] == "ended"))
			EngineHost.Finger (words[1] == "began" ? TouchPhase.Began : TouchPhase.Ended);
		else if (command == "tilt 2" && isNumber)
			EngineHost.Tilt (number);
		else if (command == "wait 2" && isNumber)
			EngineHost.Run (number);
		else if (command == "show 1")
			Show ();
		else if (command != "")
			Console.WriteLine ("unknown command: " + line);
	}

	/// <summary>
	/// Presses the button wired to that public method, on the first active script that has it.
	/// </summary>
	static void Click (string method) {
		MonoBehaviour script = EngineHost.Live.SelectMany (o => o.GetComponentsInChildren<MonoBehaviour> ())
			.FirstOrDefault (b => b.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance) != null);
		if (script)
			script.gameObject.SendMessage (method);
		else
			Console.WriteLine ("no button for " + method);
	}

	static void Show () {
		Console.WriteLine ("scene " + EngineHost.SceneName + ", timeScale " + Time.timeScale);
		foreach (GameObject o in EngineHost.Live) {
			if (o.GetComponent<Canvas> () is Canvas canvas && canvas.enabled)
				Console.WriteLine ("canvas " + o.name);
			if (o.GetComponent<Text> () is Text text && text.enabled && Shown (o.transform))
				Console.WriteLine ("text " + o.name + ": " + text.text);
			if (o.GetComponent<RawImage> () is RawImage image && image.enabled && Shown (o.transform))
				Console.WriteLine ("image " + o.name + ": " + (image.texture ? image.texture.name : "none"));
			if (o.GetComponent<AudioSource> () is AudioSource sound && sound.isPlaying)
				Console.WriteLine ("playing " + o.name);
			if (o.CompareTag ("car") && o.GetComponent<Renderer> () is Renderer body && body.enabled)
				Console.WriteLine ("car " + o.name + " at " + Place (o.transform.position) + " heading " + Figure (o.transform.eulerAngles.y));
			if (o.CompareTag ("Enemy"))
				Console.WriteLine ("traffic " + o.name + " at " + Place (o.transform.position));
			if (o.name == "Main Camera")
				Console.WriteLine ("camera at " + Place (o.transform.position));
		}
	}

	static string Place (Vector3 p) {
		return Figure (p.x) + " " + Figure (p.y) + " " + Figure (p.z);
	}

	static string Figure (float f) {
		return f.ToString ("0.00", CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Whether every canvas above the object is enabled.
	/// </summary>
	static bool Shown (Transform t) {
		for (; t != null; t = t.parent)
			if (t.GetComponent<Canvas> () is Canvas canvas && !canvas.enabled)
				return false;
		return true;
	}
}
