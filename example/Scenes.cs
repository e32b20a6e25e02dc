/*
 * Register pairs each scene name with a builder, and stores the blast and ttt prefabs as resources
 * so that Resources.Load finds them. Every builder first calls Common, then makes canvases,
 * placeholder images and labels, and the scripts that use them. Objects reach the scripts through
 * Wire, which sets the public field of the same name by reflection. PlayArea gathers most of them
 * in one dictionary keyed by field name, so each of the three cars' Drive gets the same HUD,
 * menus, prefabs and road pieces. A name is thus at once an object name, a field name and the name
 * the tests look objects up by.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scenes that the scripts load, as Unity's scene files would, and wires each
/// script's fields by name as its inspector would. Art is blank: textures are named placeholders,
/// and the "blast" and "ttt" effects are empty objects.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Each name becomes a child AudioSource of forSound and also names the BGSound field that Wire
	/// fills, so an entry without a matching field throws when Common runs.
	/// </summary>
	static readonly string[] Sounds = { "sound1", "BTSound", "playarea", "missile", "miss", "blastt", "coin", "brake", "HighAcc", "LowAcc", "HighDicc", "LowDicc" };
	/// <summary>
	/// Blank textures for SplashScript and Drive fields of the same names; the tests tell icon
	/// states apart only by these names.
	/// </summary>
	static readonly string[] Icons = { "volOnIcons", "volOffIcons", "twovolOnIcons", "twovolOffIcons", "tiltOnIcon", "tiltOffIcon", "arrowOnIcon", "arrowOffIcon" };
	/// <summary>
	/// Labels on the HUD canvas, each name also a Drive field.
	/// </summary>
	static readonly string[] HudTexts = { "speed_txtobj", "dist_txtobj", "coin_txtobj", "score_txtobj" };
	/// <summary>
	/// Labels on the game-over canvas, wired to Drive fields of the same names.
	/// </summary>
	static readonly string[] ResultTexts = { "YourScore", "DistanceT1", "OvertakeT2", "SpeedT3", "coisT4", "kill", "TotalDistanceT1", "TotalOvertakeT2", "TotalSpeedT3", "TotalcoisT4", "Totalkills", "Finalscore" };

	public static void Register () {
		EngineHost.Register ("Splash", Splash);
		EngineHost.Register ("main", () => Menu<CarChoose> ("CarChoose"));
		EngineHost.Register ("LOCATION", () => Menu<ModeScript> ("ModeScript"));
		EngineHost.Register ("loading", () => Menu<LoadingScript> ("Loading"));
		EngineHost.Register ("PlayArea", PlayArea);
		EngineHost.Resource ("blast", EngineHost.Prefab ("blast"));
		EngineHost.Resource ("ttt", EngineHost.Prefab ("ttt"));
	}

	/// <summary>
	/// Every scene has the sound manager, which keeps its first copy, and the ad service.
	/// </summary>
	static void Common () {
		GameObject sound = Make ("forSound");
		BGSound bg = sound.AddComponent<BGSound> ();
		foreach (string source in Sounds)
			Wire (bg, source, Make (source, sound.transform).AddComponent<AudioSource> ());
		Make ("forADD").AddComponent<GoogleMobileAdsDemoScript> ();
	}

	/// <summary>
	/// For scenes whose only script takes no wired fields.
	/// </summary>
	static void Menu<T> (string name) where T : MonoBehaviour, new() {
		Common ();
		Make (name).AddComponent<T> ();
	}

	static void Splash () {
		Common ();
		// The options canvas goes to SoundAndTiltIcons, so the r11 to r44 images sit under it.
		Canvas splash = Screen ("splash"), option = Screen ("option");
		SplashScript menu = Make ("SplashScript").AddComponent<SplashScript> ();
		menu.splash = splash;
		menu.option = option;
		foreach (var field in SoundAndTiltIcons (option.transform))
			Wire (menu, field.Key, field.Value);
		GameObject panel = Make ("Panel", splash.transform);
		panel.AddComponent<RectTransform> ().sizeDelta = new Vector2 (1032, 600);
		GameObject play = Make ("PlayButton", panel.transform);
		play.AddComponent<RectTransform> ();
		// The button's real size of 200 by 80 belongs to the 1032 by 600 panel set above; BTScale
		// rescales it when the panel size changes.
		BTScale scale = play.AddComponent<BTScale> ();
		scale.parentsize = panel.GetComponent<RectTransform> ();
		scale.realwidth = 200;
		scale.realheight = 80;
	}

	static void PlayArea () {
		Common ();
		Canvas hud = Screen ("ScreenMenu"), over = Screen ("GameOverMenu"), pause = Screen ("pushMenu"), option = Screen ("option");
		GameObject camera = Make ("Main Camera");
		camera.AddComponent<Rigidbody> ();
		Cam cam = camera.AddComponent<Cam> ();
		cam.height = 7.5f;
		cam.distance = 4;
		// The countdown starts on the texture named 3, and Cam holds the 2 and 1 textures to swap
		// in.
		cam.TimerUse = Image ("Timer", Screen ("Countdown").transform, Tex ("3"));
		cam.Number1 = Tex ("1");
		cam.Number2 = Tex ("2");
		cam.menu = hud;
		cam.tilt = Screen ("tilt");

		// Keys are Drive field names, and the same objects go to every car, so the three Drive
		// scripts share one HUD, one set of menus and the same prefabs.
		var shared = SoundAndTiltIcons (option.transform);
		shared["option"] = option;
		shared["GameOverMenu"] = over;
		shared["ScreenMenu"] = hud;
		shared["pushMenu"] = pause;
		// Drive's field named main receives the camera's transform.
		shared["main"] = camera.transform;
		foreach (string text in HudTexts)
			shared[text] = Label (text, hud.transform);
		foreach (string text in ResultTexts)
			shared[text] = Label (text, over.transform);
		shared["LeftBT"] = Image ("LeftBT", hud.transform, Tex ("left"));
		shared["RightBT"] = Image ("RightBT", hud.transform, Tex ("right"));
		Image ("BT_Brake", hud.transform, Tex ("brake"));
		shared["animCoin"] = Make ("overtake", hud.transform).AddComponent<Animator> ();
		string[] traffic = { "truck1", "truck2", "car1", "car2", "truck2" };
		// Truck1 to Truck5 get solid Enemy colliders, while coins and pickups are triggers; Truck2
		// and Truck5 are separate prefabs that share the name truck2.
		for (int i = 0; i < 5; i++)
			shared["Truck" + (i + 1)] = Piece (traffic[i], "Enemy", new Vector3 (0.8f, 1.5f, 4), false).AddComponent<AutoEnemy> ().gameObject;
		shared["Coin_Prefab"] = Piece ("coin", "Coin", new Vector3 (0.6f, 0.6f, 0.6f), true).AddComponent<CoinAnim> ().gameObject;
		// Missile pickups carry the tag cube, which is how the tests count them.
		shared["missile_pref"] = Piece ("missilePickup", "cube", new Vector3 (0.6f, 0.6f, 0.6f), true);
		GameObject missile = Piece ("missile", "Untagged", new Vector3 (0.2f, 0.2f, 1), true);
		missile.AddComponent<Rigidbody> ();
		shared["MyMisile"] = missile;
		// Each row is the x, y and z of a road piece; z steps by 198.6, the collider length, so
		// the three pieces run end to end over 595.8.
		float[][] road = { new[] { 0, 10, 99.3f }, new[] { -0.55f, 10.55f, 297.9f }, new[] { -0.57f, 10.55f, 496.5f } };
		for (int i = 0; i < 3; i++) {
			GameObject piece = At (Make ("PATH_" + (i + 1), null, "road"), road[i][0], road[i][1], road[i][2]);
			piece.AddComponent<Collider> ().size = new Vector3 (20, 10, 198.6f);
			shared["PATH_" + (i + 1)] = piece;
		}

		// The three cars in their order, each with its own wheels and muzzles.
		GameObject[] cars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Cars are named 1 to 3 and tagged car, and all start at the same point.
			GameObject car = cars[i] = At (Make ((i + 1).ToString (), null, "car"), 0, 6, 0);
			car.AddComponent<Rigidbody> ();
			car.AddComponent<Collider> ().size = new Vector3 (0.8f, 1, 2);
			car.AddComponent<Renderer> ();
			foreach (string wheel in new[] { "RL", "RR" }) {
				// Make parents the wheel first and At then sets its world position, so with the
				// car at (0, 6, 0) a rear wheel ends at local (±0.4, -0.4, -0.8) and moves with
				// the car after that.
				GameObject w = At (Make (wheel, car.transform), wheel == "RL" ? -0.4f : 0.4f, 5.6f, -0.8f);
				w.AddComponent<TrailRenderer> ();
				w.AddComponent<CarSkidmarks> ();
			}
			Drive drive = car.AddComponent<Drive> ();
			foreach (var field in shared)
				Wire (drive, field.Key, field.Value);
			// Muzzles differ per car, so they are set after the shared wiring: 0.3 to each side of
			// the car's centre and 1.5 ahead of it.
			drive.BulletPosition = At (Make ("BulletPosition", car.transform), -0.3f, 6, 1.5f);
			drive.BulletPosition2 = At (Make ("BulletPosition2", car.transform), 0.3f, 6, 1.5f);
		}
		cam.selectedCar1 = cars[0];
		cam.selectedCar2 = cars[1];
		cam.selectedCar3 = cars[2];

		// Path gets three road-section prefabs to copy ahead as the car advances.
		Path path = Make ("Path").AddComponent<Path> ();
		path.RoadObj1 = EngineHost.Prefab ("Road1");
		path.RoadObj2 = EngineHost.Prefab ("Road2");
		path.RoadObj3 = EngineHost.Prefab ("Road3");
		Make ("spawmissile").AddComponent<shoot> ();
	}

	/// <summary>
	/// Makes a fresh dictionary and fresh textures on each call; the r11 to r44 images start with
	/// no texture until a script picks an icon.
	/// </summary>
	static Dictionary<string, object> SoundAndTiltIcons (Transform canvas) {
		var fields = new Dictionary<string, object> ();
		foreach (string icon in Icons)
			fields[icon] = Tex (icon);
		foreach (string image in new[] { "r11", "r22", "r33", "r44" })
			fields[image] = Image (image, canvas, null);
		return fields;
	}

	/// <summary>
	/// A prefab with a box collider, kept out of the scene for Instantiate to copy.
	/// </summary>
	static GameObject Piece (string name, string tag, Vector3 size, bool trigger) {
		GameObject piece = EngineHost.Prefab (name);
		piece.tag = tag;
		Collider box = piece.AddComponent<Collider> ();
		box.size = size;
		box.isTrigger = trigger;
		return piece;
	}

	/// <summary>
	/// Only public instance fields match, and only by exact name. An unknown name makes GetField
	/// return null, so SetValue throws NullReferenceException; a value of the wrong type makes
	/// SetValue throw ArgumentException.
	/// </summary>
	static void Wire (Component script, string field, object value) {
		script.GetType ().GetField (field).SetValue (script, value);
	}

	static GameObject Make (string name, Transform parent = null, string tag = "Untagged") {
		var made = new GameObject (name) { tag = tag };
		made.transform.parent = parent;
		return made;
	}

	/// <summary>
	/// Sets the world position; for a child this becomes an offset from its parent.
	/// </summary>
	static GameObject At (GameObject made, float x, float y, float z) {
		made.transform.position = new Vector3 (x, y, z);
		return made;
	}

	static Canvas Screen (string name) {
		return Make (name).AddComponent<Canvas> ();
	}

	/// <summary>
	/// A blank texture that carries only its name.
	/// </summary>
	static Texture Tex (string name) {
		return new Texture { name = name };
	}

	static RawImage Image (string name, Transform parent, Texture texture) {
		RawImage image = Make (name, parent).AddComponent<RawImage> ();
		image.texture = texture;
		return image;
	}

	static Text Label (string name, Transform parent) {
		return Make (name, parent).AddComponent<Text> ();
	}
}
