/*
 * Runs the game-mode selection screen. Half a second after Start it asks the ad component on the
 * forADD object to show. Each mode button stores a PlayerMode number in PlayerPrefs and then loads
 * the loading scene. Every button, Back included, then plays the click effect on the forSound
 * object unless soundImage is 1, the muted state.
 */
using UnityEngine;
using System.Collections;

public class ModeScript : MonoBehaviour {

	void Start () {
		StartCoroutine ("DisplayAds");
	}
	/// <summary>
	/// Runs half a second after Start. If no object named forADD exists, no ad is requested.
	/// </summary>
	IEnumerator DisplayAds()
	{
		yield return  new WaitForSeconds (0.5f);
		
		GameObject forADD = GameObject.Find ("forADD");
		if(forADD){
			GoogleMobileAdsDemoScript ads = forADD.GetComponent<GoogleMobileAdsDemoScript> ();
			ads.showB ();
		}
		
	}
	public void BackClick ()
	{
		Application.LoadLevel ("main");
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
	}
	
	public void OneWayClick ()
	{
		// PlayerMode is 1 here, 2 in TwoWayClick and 3 in TrafficClick. It is written before
		// LoadLevel so the stored value outlasts the scene change.
		PlayerPrefs.SetInt ("PlayerMode",1);
		Application.LoadLevel ("loading");
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
	}
	public void TwoWayClick ()
	{
		PlayerPrefs.SetInt ("PlayerMode",2);
		Application.LoadLevel ("loading");
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
	}
	public void TrafficClick ()
	{
		PlayerPrefs.SetInt ("PlayerMode",3);
		Application.LoadLevel ("loading");
		int B_image=PlayerPrefs.GetInt ("soundImage");
		if (B_image != 1) {
			GameObject g=GameObject.Find("forSound");
			BGSound s4=g.GetComponent<BGSound>();
			s4.BTEffect ();
		}
	}
}
