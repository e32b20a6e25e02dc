// Stand-in for the ad service (not rebuilt): it fetches and shows no ad. It keeps what would be
// showing and logs each change.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public bool bannerShown;
	public bool interstitialShown;

	public void showB () {
		bannerShown = true;
		Debug.Log ("ad: banner shown");
	}

	public void HideBannerAds () {
		bannerShown = false;
		Debug.Log ("ad: banner hidden");
	}

	public void showI () {
		interstitialShown = true;
		Debug.Log ("ad: interstitial shown");
	}
}
