/*
 * Drives the splash, car, mode and loading menus through the steps that Play runs (clicks, waits,
 * keys and touches), and reads back canvases, sounds, labels and icons by object name. Each test
 * starts on the splash screen, as its first checks assume; IntoPlay carries a test on into a race.
 * Settings are checked through PlayerPrefs, whose values outlive Relaunch, so these tests also
 * show what a later launch sees.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game {

	/// <summary>
	/// Icons are told apart by texture name, since the textures are blank.
	/// </summary>
	static string Icon (string image) { return Get<RawImage> (image).texture.name; }

	[Fact]
	public void SplashShowsMenuPlaysMusicAndKeepsOneSoundManager () {
		Assert.True (Get<Canvas> ("splash").enabled);
		Assert.False (Get<Canvas> ("option").enabled);
		Assert.True (Playing ("sound1"));
		// A first launch has control123 at 1 and sound1 at 0, the states with tilt and sound on.
		Assert.Equal ((1, 0), (PlayerPrefs.GetInt ("control123"), PlayerPrefs.GetInt ("sound1")));
		var ads = Get<GoogleMobileAdsDemoScript> ("forADD");
		Assert.False (ads.bannerShown);
		// The banner shows only after a short wait.
		Play ("wait 0.25");
		Assert.True (ads.bannerShown);

		Play ("click tiltOnOff", "click PlayClick", "wait 0.1");
		// Loading main still leaves a single sound manager, and its music keeps playing.
		Assert.Single (EngineHost.Live, o => o.name == "forSound");
		Assert.True (Playing ("sound1"));
		// Relaunch reads the saved prefs, so the tilt stays off.
		Relaunch ();
		Assert.Equal ("tiltOffIcon", Icon ("r33"));
	}

	[Fact]
	public void MuteStopsSoundsAndClicksAndUnmutePlaysMusicAgain () {
		Play ("click soundOnOff");
		Assert.False (Playing ("sound1"));
		Assert.Equal (("volOffIcons", "twovolOnIcons"), (Icon ("r11"), Icon ("r22")));
		// Muting sets sound1, soundImage and allSound to 1, and after it button clicks make no
		// sound.
		Assert.All (new[] { "sound1", "soundImage", "allSound" }, key => Assert.Equal (1, PlayerPrefs.GetInt (key)));
		Play ("click OptionClick", "click PlayClick");
		Assert.False (Playing ("BTSound"));
		Play ("click soundOnOff");
		Assert.True (Playing ("sound1"));
		// Unmuting plays the music again and clears soundImage.
		Assert.Equal (0, PlayerPrefs.GetInt ("soundImage"));

		IntoPlay ();
		// In play, volumeTexture also silences the race music and the engine.
		Play ("click volumeTexture");
		Assert.False (Playing ("playarea"));
		Assert.False (Playing ("HighAcc"));
		Assert.Equal (1, PlayerPrefs.GetInt ("soundImage"));
		// The options toggle in play turns the sound back on.
		Play ("click soundOnOff");
		Assert.Equal ("volOnIcons", Icon ("r11"));
		Assert.Equal (0, PlayerPrefs.GetInt ("sound1"));
	}

	[Fact]
	public void TiltToggleSwapsIconsAndSavesTheChoice () {
		Play ("click tiltOnOff");
		Assert.Equal (("tiltOffIcon", "arrowOnIcon"), (Icon ("r33"), Icon ("r44")));
		// Turning tilt off sets control123 to 0 and sets tildImage and allTild to 1; the choice
		// carries into play.
		Assert.Equal ((0, 1, 1), (PlayerPrefs.GetInt ("control123"), PlayerPrefs.GetInt ("tildImage"), PlayerPrefs.GetInt ("allTild")));
		IntoPlay ();
		Assert.Equal ("tiltOffIcon", Icon ("r33"));
		Play ("click tiltOnOff");
		Assert.Equal (("tiltOnIcon", "arrowOffIcon"), (Icon ("r33"), Icon ("r44")));
		Assert.Equal ((1, 0), (PlayerPrefs.GetInt ("control123"), PlayerPrefs.GetInt ("tildImage")));
	}

	[Fact]
	public void OptionsScreenOpensAndCloses () {
		Play ("click OptionClick");
		Assert.True (Get<Canvas> ("option").enabled);
		Assert.False (Get<Canvas> ("splash").enabled);
		Assert.True (Playing ("BTSound"));
		foreach (string close in new[] { "goToSplash", "back" }) {
			// Both goToSplash and back close the options screen.
			Play ("click OptionClick", "click " + close);
			Assert.True (Get<Canvas> ("splash").enabled);
			Assert.False (Get<Canvas> ("option").enabled);
		}
		IntoPlay ();
		// In play, options takes the place of the pause menu.
		Play ("click options");
		Assert.True (Get<Canvas> ("option").enabled);
		Assert.False (Get<Canvas> ("pushMenu").enabled);
	}

	[Fact]
	public void LinksOpenTheirAddressesAndCoinsNeedAConnection () {
		Play ("click RateClick", "click moregames", "click PrivacyPolicyClick", "click CoinClick", "wait 0.1");
		// Each link button gives one OpenURL line, and CoinClick is expected to report that there
		// is no connection.
		Assert.Equal (3, output.ToString ().Split ('\n').Count (line => line.StartsWith ("OpenURL ")));
		Assert.Contains ("nooo internet", output.ToString ());
		foreach (string button in new[] { "StoreClick", "ScoreUsClick", "GameCenterClick" }) {
			// BTSound is stopped first, so Playing proves that each click started it again.
			Get<AudioSource> ("BTSound").Stop ();
			Play ("click " + button);
			Assert.True (Playing ("BTSound"));
		}
	}

	[Fact]
	public void ButtonsLoadTheirScenes () {
		// Each step pairs a button with the scene it leads to, and starts in the scene the step
		// before reached.
		string[] steps = { "PlayClick main", "PrevScene Splash", "PlayClick main", "NextScene LOCATION", "BackClick main",
			"NextScene LOCATION", "TrafficClick PlayArea", "ReloadScene PlayArea", "pback PlayArea", "OnGarageClick main",
			"NextScene LOCATION", "OneWayClick PlayArea", "mainMenu Splash" };
		foreach (string[] step in steps.Select (s => s.Split (' '))) {
			GameObject before = GameObject.Find ("forADD");
			// The wait lets the load take effect on a later frame.
			Play ("click " + step[0], "wait 0.1");
			Assert.Equal (step[1], EngineHost.SceneName);
			// The old scene's ad object is gone, so that scene was torn down.
			Assert.False (before);
		}
	}

	[Theory]
	[InlineData (new string[0], 0, 40)]
	[InlineData (new[] { "NextCar" }, 1, 60)]
	[InlineData (new[] { "PrevCar" }, 2, 80)]
	public void ChosenCarIsFollowedAndHasItsTopSpeed (string[] clicks, int car, int topSpeed) {
		// PrevCar from the first car wraps round to the third, so the data expects index 2.
		IntoPlay ("OneWayClick", clicks);
		Assert.Equal (car, PlayerPrefs.GetInt ("carSelected111"));
		Assert.Equal ((car + 1).ToString (), Car.gameObject.name);
		ClearTraffic ();
		Play ("key up down", "wait 7");
		Vector3 camera = GameObject.Find ("Main Camera").transform.position;
		Assert.Equal (Car.position.z - 4, camera.z, 0.01);
		// Seven seconds of up reaches top speed, which the HUD shows as four times the value (60
		// shows 240), and the camera stays 4 behind.
		Assert.Equal ((topSpeed * 4).ToString (), Shown ("speed_txtobj"));
	}

	[Fact]
	public void TrafficModeShowsNoResultsAndBanksNoCoins () {
		// All three mode buttons are clicked in one step; each saves PlayerMode at once, and the
		// last leaves it at 3.
		Play ("click PlayClick", "wait 0.1", "click NextScene", "wait 0.1");
		foreach (var (button, mode) in new[] { ("OneWayClick", 1), ("TwoWayClick", 2), ("TrafficClick", 3) }) {
			Play ("click " + button);
			Assert.Equal (mode, PlayerPrefs.GetInt ("PlayerMode"));
		}
		// 3.3 seconds gets past the countdown.
		Play ("wait 3.3");
		MoveTo (GameObject.FindWithTag ("Coin"), Car.position.x, Car.position.z);
		MoveTo (GameObject.FindWithTag ("Enemy"), Car.position.x, Car.position.z + 2);
		Play ("wait 2.5");
		Assert.True (Get<Canvas> ("GameOverMenu").enabled);
		// In traffic mode the HUD counts the coin, but no result score shows and no money is
		// banked.
		Assert.Equal ("$ 1", Shown ("coin_txtobj"));
		Assert.Equal ("", Shown ("YourScore"));
		Assert.Equal (0, PlayerPrefs.GetFloat ("TotalMoney"));
	}
}
