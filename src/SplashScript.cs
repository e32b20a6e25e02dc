/*
 * Drives the splash and options menus by swapping two canvases. It keeps the tilt/arrow and sound
 * toggles and their icons in step with PlayerPrefs, and starts or stops sounds on the forSound
 * object. Awake starts background music when sound1 is 0 and requests an ad after a short delay.
 * Start seeds default settings on a first run, then repaints icons from the stored flags. Most
 * buttons play a click effect unless soundImage is 1, then switch canvases, load a scene or open a
 * page.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class SplashScript : MonoBehaviour {

	public Canvas option;
	public Canvas splash;

	public RawImage r11;
	public RawImage r22;
	public Texture volOnIcons;
	public Texture volOffIcons;

	public Texture twovolOnIcons;
	public Texture twovolOffIcons;

	public RawImage r33;
	public RawImage r44;
	public Texture tiltOnIcon;
	public Texture tiltOffIcon;

	public Texture arrowOnIcon;
	public Texture arrowOffIcon;

	public bool b1 = true;

	// Use this for initialization
	void Awake () {
		// A sound1 of 0, including an unset key, means sound is on.
		int sound=PlayerPrefs.GetInt ("sound1");
		if (sound == 0) {
			GameObject gg=GameObject.Find("forSound");
			BGSound gg1=gg.GetComponent<BGSound>();
			gg1.bgPlay();
			gg1.playAreaStop();
		
		} 

		StartCoroutine ("DisplayAds");

	}
	void Start()
	{
		// On a first run FTilt reads 0. tiltOnOff finds control123 unset, takes its else branch
		// and lights the tilt icon. The keys written here make later runs skip this block.
		int checkTilt=PlayerPrefs.GetInt ("FTilt");
		if (checkTilt == 0) {
			tiltOnOff ();
			PlayerPrefs.SetInt ("FTilt",1);
			PlayerPrefs.SetInt ("control123",1);
			PlayerPrefs.SetInt ("tildImage",0);

		} 
		//////////////// tild
		int allTilt=PlayerPrefs.GetInt ("allTild");
		if (allTilt == 1) {
			tiltOnOff2 ();
		} 

		// First-run trace: soundOnOff sees sound1 as 0, so it stops the music and marks sound
		// muted. The next lines reset sound1 and soundImage to 0. soundOnOff2 then finds
		// soundImage 0 and restarts the music with the sound-on icons.
		int checkSound=PlayerPrefs.GetInt ("FCheck");
		if (checkSound == 0) {
			soundOnOff ();
			PlayerPrefs.SetInt ("FCheck",50);
			PlayerPrefs.SetInt ("sound1",0);
			PlayerPrefs.SetInt ("soundImage",0);
		} 
		//////////////// sound
		int allSound=PlayerPrefs.GetInt ("allSound");
		if (allSound == 1) {
			soundOnOff2 ();
		} 

		splash.enabled = true;
		option.enabled = false;


	}
	IEnumerator DisplayAds()
	{
		yield return  new WaitForSeconds (0.2f);
		
		GameObject forADD = GameObject.Find ("forADD");
		if(forADD){
			GoogleMobileAdsDemoScript ads = forADD.GetComponent<GoogleMobileAdsDemoScript> ();
			ads.showB ();
		}
		
	}
	////////////////// onclick forMenu

	public void moregames(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studios");
	}


	public void back ()
	{
		splash.enabled = true;
		option.enabled = false;
	
	}

	/// <summary>
	/// If control123 is 1, it becomes 0 with tildImage 1 and the arrow icon lit. Any other value
	/// becomes 1 with tildImage 0 and the tilt icon lit. allTild is set either way, so Start
	/// repaints these icons on later loads.
	/// </summary>
	public void tiltOnOff()
	{

		int tilt=PlayerPrefs.GetInt("control123");

		if (tilt == 1) {
			r33.texture=tiltOffIcon;
			r44.texture=arrowOnIcon;
		
			PlayerPrefs.SetInt ("control123",0);
			PlayerPrefs.SetInt ("allTild",1);
			PlayerPrefs.SetInt ("tildImage",1);
		
		} else {
			r33.texture=tiltOnIcon;
			r44.texture=arrowOffIcon;
	
			PlayerPrefs.SetInt ("control123",1);
			PlayerPrefs.SetInt ("allTild",1);
			PlayerPrefs.SetInt ("tildImage",0);
		
		}
	}

	/// <summary>
	/// Repaints the icons from tildImage without changing any stored key.
	/// </summary>
	public void tiltOnOff2()
	{
		int tilt=PlayerPrefs.GetInt ("tildImage");
		if (tilt != 1) {
			r33.texture = tiltOnIcon;
			r44.texture = arrowOffIcon;
		} else {
			r33.texture=tiltOffIcon;
			r44.texture=arrowOnIcon;
		}
	}
	/// <summary>
	/// Mutes when sound1 is 0 and unmutes otherwise, always leaving sound1 and soundImage equal.
	/// Both branches make the same engine, play-area and effect calls. They differ only in stopping
	/// or playing background music and in the icons.
	/// </summary>
	public void soundOnOff()
	{
		int sound=PlayerPrefs.GetInt("sound1");
		if (sound == 0) {
			GameObject gg=GameObject.Find("forSound");
			BGSound gg1=gg.GetComponent<BGSound>();
			gg1.bgStop();
			gg1.CarEngineStop();
			gg1.playAreaStop();
			gg1.missileup();
			gg1.blastoff();
			gg1.misssoff();
			r11.texture=volOffIcons;
			r22.texture=twovolOnIcons;
			PlayerPrefs.SetInt("sound1",1);
			PlayerPrefs.SetInt ("allSound",1);
			PlayerPrefs.SetInt ("soundImage",1);


		
		} else {
			GameObject gg=GameObject.Find("forSound");
			BGSound gg1=gg.GetComponent<BGSound>();
			gg1.bgPlay();
			gg1.CarEngineStop();
			gg1.playAreaStop();
			gg1.missileup();
			gg1.blastoff();
			gg1.misssoff();
			r11.texture=volOnIcons;
			r22.texture=twovolOffIcons;
			PlayerPrefs.SetInt("sound1",0);
			PlayerPrefs.SetInt ("allSound",1);
			PlayerPrefs.SetInt ("soundImage",0);
		
		
		}
	}
	/// <summary>
	/// Restores state from soundImage without toggling. Any value but 1 plays background music with
	/// the on icons. A value of 1 stops the music, shows the off icons and sets voice to 0.
	/// </summary>
	public void soundOnOff2()
	{

		int sound=PlayerPrefs.GetInt ("soundImage");
		if (sound != 1) {

			r11.texture = volOnIcons;
			r22.texture = twovolOffIcons;
			GameObject gg=GameObject.Find ("forSound");
			BGSound gg1=gg.GetComponent<BGSound> ();
			gg1.playAreaStop ();
			gg1.CarEngineStop ();
			gg1.missileup ();
			gg1.blastoff ();
			gg1.misssoff ();
			gg1.bgPlay ();

		} else {
			PlayerPrefs.SetInt ("voice", 0);
			r11.texture = volOffIcons;
			r22.texture = twovolOnIcons;
			GameObject gg=GameObject.Find ("forSound");
			BGSound gg1=gg.GetComponent<BGSound> ();

			gg1.bgStop ();
			gg1.playAreaStop ();
			gg1.CarEngineStop ();
			gg1.missileup ();
			gg1.blastoff ();
			gg1.misssoff ();

		}
	}
	public void CoinClick ()
	{
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
		StartCoroutine ("checkInternetConnection");
	}
	/// <summary>
	/// Waits for the request to complete and acts only on an error, by logging it.
	/// </summary>
	IEnumerator checkInternetConnection(){
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error == null){
		
		} else {
			Debug.Log("nooo internet");
			
		}
	}
	////////////////// play click

	public void PlayClick ()
	{
		PlayerPrefs.SetInt ("control", 1);
		Application.LoadLevel ("main");
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
	}
	////////////////// store 

	public void StoreClick ()
	{
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
	}
	//........option.....

	public void OptionClick ()
	{
		option.enabled = true;
		splash.enabled = false;
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
	}
	////////////////// rate 

	public void ScoreUsClick ()
	{
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
	}


	public void RateClick ()
	{
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
		Application.OpenURL ("market://details?id=com.examplestudio.mountainhighwaytrafficracer");
	}

	public void GameCenterClick ()
	{
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
	}

	////////////////// back button click

	public void goToSplash ()
	{
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
		option.enabled = false;
		splash.enabled = true;

	}

	public void PrivacyPolicyClick ()
	{
		Application.OpenURL ("http://games.example/Privacy_policy.php");
		
	}

}
