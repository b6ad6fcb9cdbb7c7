// Stand-in for the ad service the game shows interstitial ads through: no ad network here, so it logs what it would do.
using UnityEngine;

public static class MoPubAds {
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public static string _locGameOver = "GameOver";

	public static void loadAd (string id, string location) {
		Debug.Log("Ad: load " + id + " at " + location);
	}

	public static void showAd (string id, string location) {
		Debug.Log("Ad: show " + id + " at " + location);
	}
}
