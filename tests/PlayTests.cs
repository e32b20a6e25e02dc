/*
 * Checks the race: countdown, driving, steering, traffic, coins, pickups, missiles, scoring,
 * pause, camera views, road recycling, skid marks and button sizing. Most tests call IntoPlay to
 * get past the menus and the countdown, then ClearTraffic so no vehicle gets in the way. MoveTo or
 * a Rigidbody position then puts objects exactly where a check needs them. The expected numbers
 * are the game's tuning, so changing a speed, a spacing or a reward means updating them here.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : Game {

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void CountdownPausesThreeRealSecondsThenStartsPlay (bool muted) {
		// Muting first shows that the engine stays silent after the countdown.
		if (muted)
			Play ("click soundOnOff");
		// Goes through the menus by hand instead of calling IntoPlay, so the countdown is seen
		// from its first frame.
		Play ("click PlayClick", "wait 0.1", "click NextScene", "wait 0.1", "click OneWayClick", "wait 0.1");
		RawImage timer = Get<RawImage> ("Timer");
		// Play is frozen with timeScale 0 while the timer counts 3, 2, 1 a second apart, so the
		// countdown has to run on real time.
		Assert.Equal ((0f, "3"), (Time.timeScale, timer.texture.name));
		Play ("wait 1");
		Assert.Equal ("2", timer.texture.name);
		Play ("wait 1");
		Assert.Equal ("1", timer.texture.name);
		Assert.False (Get<Canvas> ("ScreenMenu").enabled);
		// After 3.1 seconds play starts: time runs, the HUD returns, and the tilt hint shows for
		// about two more seconds.
		Play ("wait 1.1");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (timer.enabled);
		Assert.True (Get<Canvas> ("ScreenMenu").enabled);
		Assert.Equal (!muted, Playing ("HighAcc"));
		Assert.True (Get<Canvas> ("tilt").enabled);
		Play ("wait 2.1");
		Assert.False (Get<Canvas> ("tilt").enabled);
	}

	[Fact]
	public void TouchAcceleratesReleaseCoastsAndBrakeSlowsToTheFloor () {
		IntoPlay ();
		ClearTraffic ();
		Rigidbody car = Car.rigidbody;
		// Two seconds of touch brings the car past 15.
		Play ("touch began", "wait 2");
		float fast = car.velocity.magnitude;
		Assert.True (fast > 15);
		Play ("touch ended", "wait 0.5");
		// Released, the car coasts and slows but stays above 10.5.
		Assert.InRange (car.velocity.magnitude, 10.5f, fast - 2);
		Play ("click OnBrakeDown", "wait 2");
		Assert.True (Playing ("brake"));
		// The brake pulls the car down to a floor of 10, which the HUD shows as 40, four times the
		// velocity.
		Assert.Equal (10, car.velocity.magnitude, 0.5);
		Play ("click OnBrakeUp");
		Assert.False (Playing ("brake"));
		Assert.Equal ("40", Shown ("speed_txtobj"));
		string[] distance = Shown ("dist_txtobj").Split (' ');
		Assert.Equal ("KM", distance[1]);
		// Distance is z over 2000 in KM, so a z of 1000 shows about 0.5; the 0.051 margin allows
		// for rounding in the display.
		Assert.Equal (Car.position.z / 2000, float.Parse (distance[0], System.Globalization.CultureInfo.InvariantCulture), 0.051);
	}

	[Fact]
	public void ArrowsAndTiltMoveAndLeanTheCar () {
		// Tilt is switched off first so that the arrow buttons steer.
		Play ("click tiltOnOff");
		IntoPlay ();
		ClearTraffic ();
		Play ("click leftMove", "wait 0.1");
		Assert.True (Car.position.x < -0.5f);
		// Steering left turns the nose left, to a yaw between 340 and 359.9.
		Assert.InRange (Car.eulerAngles.y, 340, 359.9f);
		Play ("click leftMoveUP", "key right down", "wait 0.3");
		Assert.True (Car.position.x > 0);
		float x = Car.position.x;
		// Back on tilt, an acceleration of -0.2 settles the yaw at 346 and moves the car more than
		// a unit left within a second.
		Play ("key right up", "click tiltOnOff", "tilt -0.2", "wait 1");
		Assert.Equal (346, Car.eulerAngles.y, 0.1);
		Assert.True (Car.position.x < x - 1);
	}

	[Fact]
	public void PassedVehiclesMoveAheadAndACrashEndsTheGame () {
		IntoPlay ();
		GameObject[] traffic = GameObject.FindGameObjectsWithTag ("Enemy");
		Assert.Equal (5, traffic.Length);
		// All five vehicles start ahead of the car; the nearest, once passed, is moved over 100
		// ahead within five seconds.
		Assert.All (traffic, v => Assert.True (v.transform.position.z > Car.position.z));
		GameObject first = traffic.OrderBy (v => v.transform.position.z).First ();
		Play ("wait 5");
		Assert.True (first.transform.position.z > Car.position.z + 100);

		// A coin on the car gives one coin, and two vehicles 2 ahead, at x 0 and 0.6, make sure
		// the car hits one.
		MoveTo (GameObject.FindWithTag ("Coin"), 0, Car.position.z);
		MoveTo (first, 0, Car.position.z + 2);
		MoveTo (traffic.First (v => v != first), 0.6f, Car.position.z + 2);
		Play ("wait 0.1");
		Assert.True (Playing ("blastt"));
		// The blast plays and the car is hidden at once, but the results wait two seconds.
		Assert.False (Car.GetComponent<Renderer> ().enabled);
		Assert.False (Get<Canvas> ("GameOverMenu").enabled);
		Play ("wait 2");
		Assert.True (Get<Canvas> ("GameOverMenu").enabled);
		Assert.False (Get<Canvas> ("ScreenMenu").enabled);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (Shown ("score_txtobj"), Shown ("YourScore"));
		// In the results a coin is worth 5 and an overtake 50, and 5 is banked as TotalMoney,
		// unlike in traffic mode.
		Assert.Equal (("1", "5"), (Shown ("coisT4"), Shown ("TotalcoisT4")));
		Assert.NotEqual ("0", Shown ("OvertakeT2"));
		Assert.Equal (int.Parse (Shown ("OvertakeT2")) * 50, int.Parse (Shown ("TotalOvertakeT2")));
		Assert.Equal (Shown ("TotalDistanceT1"), Shown ("Finalscore"));
		Assert.Equal (5, PlayerPrefs.GetFloat ("TotalMoney"));
		Assert.True (Get<GoogleMobileAdsDemoScript> ("forADD").interstitialShown);
	}

	[Fact]
	public void CoinColumnsSpawnSpinAndAreCollectedOrLeftBehind () {
		IntoPlay ();
		ClearTraffic ();
		GameObject[] coins = GameObject.FindGameObjectsWithTag ("Coin");
		// Nine coins at the start, and a second column of nine after 1.5 seconds.
		Assert.Equal (9, coins.Length);
		Play ("wait 1.5");
		Assert.Equal (18, GameObject.FindGameObjectsWithTag ("Coin").Length);
		Quaternion turned = coins[0].transform.rotation;
		MoveTo (coins[1], Car.position.x, Car.position.z);
		MoveTo (coins[2], Car.position.x, Car.position.z);
		// An x of 3 keeps these two off the car; a coin 41 behind is removed and one 39 behind
		// stays.
		MoveTo (coins[3], 3, Car.position.z - 41);
		MoveTo (coins[4], 3, Car.position.z - 39);
		Play ("wait 0.05");
		// Coins keep turning from frame to frame.
		Assert.NotEqual (turned, coins[0].transform.rotation);
		Assert.Equal ("$ 2", Shown ("coin_txtobj"));
		Assert.True (Playing ("coin"));
		Assert.False (coins[3]);
		Assert.True (coins[4]);
	}

	[Fact]
	public void PickupsAddMissilesAndWallsAddBullets () {
		IntoPlay ();
		ClearTraffic ();
		GameObject[] pickups = GameObject.FindGameObjectsWithTag ("cube");
		Play ("wait 2");
		// One more pickup appears within two seconds.
		Assert.Equal (pickups.Length + 1, GameObject.FindGameObjectsWithTag ("cube").Length);
		MoveTo (pickups[0], Car.position.x, Car.position.z);
		// A trigger tagged wall on the car is used up and leaves the Drive with 8 bullets.
		var wall = new GameObject ("wall") { tag = "wall" };
		wall.AddComponent<Collider> ().isTrigger = true;
		wall.transform.position = Car.position;
		GameObject behind = GameObject.FindGameObjectsWithTag ("cube")[1];
		// A pickup 21 behind the car is removed.
		MoveTo (behind, 3, Car.position.z - 21);
		Play ("wait 0.05");
		// The pickup on the car gives shoot one missile.
		Assert.Equal (1, Get<shoot> ("spawmissile").MyBullet);
		Assert.True (Playing ("coin"));
		Assert.False (pickups[0]);
		Assert.Equal (8, Car.GetComponent<Drive> ().bulletss);
		Assert.False (wall);
		Assert.False (behind);
	}

	[Fact]
	public void FiringLaunchesTwoMissilesEveryPointThreeSeconds () {
		IntoPlay ();
		ClearTraffic ();
		Play ("click FireBulletStart", "wait 0.5");
		// Two muzzles firing volleys at 0 and 0.3 seconds give four missiles within 0.5 seconds;
		// after the stop the count holds for a second.
		Assert.Equal (4, EngineHost.Live.Count (o => o.name == "missile(Clone)"));
		Assert.True (Playing ("missile"));
		Play ("click FireBulletStop", "wait 1");
		Assert.Equal (4, EngineHost.Live.Count (o => o.name == "missile(Clone)"));
		Assert.False (Playing ("missile"));
	}

	[Fact]
	public void LiveScoreWeighsCoinsAndOvertakesAndIsKeptAsHighScore () {
		IntoPlay ();
		MoveTo (GameObject.FindGameObjectsWithTag ("Coin")[0], 0, Car.position.z);
		MoveTo (GameObject.FindGameObjectsWithTag ("Coin")[1], 0, Car.position.z);
		Play ("wait 3");
		// Two coins and one overtake give a live score of 27, which is also kept as highScore.
		Assert.Equal (1, Car.GetComponent<Drive> ().overTake);
		Assert.Equal ("27", Shown ("score_txtobj"));
		Assert.Equal (27, PlayerPrefs.GetFloat ("highScore"));
	}

	[Fact]
	public void PauseStopsPlayUntilResumedAndRestartClearsTraffic () {
		IntoPlay ();
		Play ("click pushAlert");
		Assert.True (Get<Canvas> ("pushMenu").enabled);
		Assert.False (Get<Canvas> ("ScreenMenu").enabled);
		Assert.False (Playing ("HighAcc"));
		float z = Car.position.z;
		Play ("wait 1");
		// While paused, the car doesn't move for a whole second.
		Assert.Equal (z, Car.position.z);
		Play ("click resume", "wait 0.1");
		Assert.True (Car.position.z > z);
		Assert.True (Get<Canvas> ("ScreenMenu").enabled);
		Assert.False (Get<Canvas> ("pushMenu").enabled);
		Assert.True (Playing ("HighAcc"));
		// Restarting removes all traffic and leaves time running.
		Play ("click pushAlert", "click RestartTheCar", "wait 0.1");
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Enemy"));
		Assert.Equal (1, Time.timeScale);
		Assert.True (Get<Canvas> ("ScreenMenu").enabled);
	}

	[Fact]
	public void CameraViewsCycleThroughFourHeights () {
		IntoPlay ();
		Cam cam = Get<Cam> ("Main Camera");
		var views = new float[5][];
		for (int i = 0; i < 5; i++) {
			Play ("click cameraset", "wait 0.02");
			views[i] = new[] { cam.height, cam.distance, cam.transform.position.y };
		}
		// The first and fifth clicks both give the 7.5 by 4 view, so the cycle has four views;
		// 0.02 seconds after a click the camera already sits at the chosen height.
		Assert.Equal (new[] { new[] { 7.5f, 4, 7.5f }, new[] { 8f, 3.5f, 8 }, new[] { 11f, 4.5f, 11 }, new[] { 9f, 4, 9 }, new[] { 7.5f, 4, 7.5f } }, views);
		Assert.Equal (2, PlayerPrefs.GetInt ("cameraview"));
	}

	[Fact]
	public void RoadPiecesAndSectionsAreMovedAheadOfTheCar () {
		IntoPlay ();
		ClearTraffic ();
		Rigidbody car = Car.rigidbody;
		car.position = new Vector3 (0, 6, 240);
		Play ("wait 0.05");
		// At z 240 the car has passed PATH_1, which is moved ahead by 595.8, the length of all
		// three pieces, while PATH_2 stays where it is.
		Assert.Equal (99.3f + 595.8f, GameObject.Find ("PATH_1").transform.position.z, 0.01);
		Assert.Equal (297.9f, GameObject.Find ("PATH_2").transform.position.z, 0.01);
		car.position = new Vector3 (0, 6, 3001);
		Play ("wait 0.05");
		// Sections are placed 1164 ahead of the car: 3001 + 1164 = 4165, and 7166 + 1164 = 8330,
		// by which time the Road1 copy is gone.
		Assert.Equal (4165, GameObject.Find ("Road2(Clone)").transform.position.z);
		Assert.NotNull (GameObject.Find ("Road1(Clone)"));
		car.position = new Vector3 (0, 6, 7166);
		Play ("wait 0.05");
		Assert.Equal (8330, GameObject.Find ("Road3(Clone)").transform.position.z);
		Assert.Null (GameObject.Find ("Road1(Clone)"));
	}

	[Fact]
	public void SkidMarksShowOnlyWhileTheWheelsTouchTheRoad () {
		IntoPlay ();
		ClearTraffic ();
		TrailRenderer[] trails = { Get<TrailRenderer> ("RL"), Get<TrailRenderer> ("RR") };
		Rigidbody car = Car.rigidbody;
		// At y 30 the wheels are off the road and the trails stop; back at y 6 they draw again.
		car.position = new Vector3 (0, 30, car.position.z);
		Play ("wait 0.05");
		Assert.All (trails, trail => Assert.False (trail.enabled));
		car.position = new Vector3 (0, 6, car.position.z);
		Play ("wait 0.05");
		Assert.All (trails, trail => Assert.True (trail.enabled));
		// A plain box at the car turns them off again, so touching a collider other than the road
		// doesn't count.
		new GameObject ("box").AddComponent<Collider> ().transform.position = car.position;
		Play ("wait 0.05");
		Assert.All (trails, trail => Assert.False (trail.enabled));
	}

	[Fact]
	public void ButtonKeepsItsSizeInProportionToItsParent () {
		RectTransform panel = Get<RectTransform> ("Panel"), button = Get<RectTransform> ("PlayButton");
		foreach (var (width, height, scale) in new[] { (1032f, 600f, 1f), (516f, 600f, 0.5f), (2064f, 300f, 0.5f) }) {
			panel.sizeDelta = new Vector2 (width, height);
			Play ("wait 0.02");
			// The button keeps 200 by 80 times the smaller of width/1032 and height/600: 516 wide
			// gives 0.5, and 2064 by 300 gives min(2, 0.5) = 0.5.
			Assert.Equal ((200 * scale, 80 * scale), (button.sizeDelta.x, button.sizeDelta.y));
		}
	}
}
