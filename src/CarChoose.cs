/*
 * Car selection screen: shows a banner through showB when a "forADD" object exists, cycles the
 * saved car index 0 to 2 that Cam reads, and loads the splash or location scene.
 */
using UnityEngine;

public class CarChoose : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GameObject forADD = GameObject.Find ("forADD");
		if (forADD) {
			GoogleMobileAdsDemoScript ads = forADD.GetComponent<GoogleMobileAdsDemoScript>();
			ads.showB();
		}
		}
	
	public void PrevCar () {
		// Steps back through the cars 0, 1, 2, wrapping round.
		PlayerPrefs.SetInt ("carSelected111", (PlayerPrefs.GetInt ("carSelected111") + 2) % 3);
	}
	
	public void NextCar () {
		// Adds 1 mod 3, so index 2 wraps to 0.
		PlayerPrefs.SetInt ("carSelected111", (PlayerPrefs.GetInt ("carSelected111") + 1) % 3);
	}
	
	public void PrevScene () {
		Application.LoadLevel ("Splash");
	}
	
	public void NextScene () {
		PlayerPrefs.SetInt ("control", 1);
		Application.LoadLevel ("LOCATION");
	}
}
