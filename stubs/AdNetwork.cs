// Stand-in for the IronSource and AdMob ad networks: shows nothing, but counts and logs each
// interstitial unless ads were removed, and marks the banner hidden.
using UnityEngine;

public static class AdNetwork {
	public static int interstitialsShown;
	public static bool bannerHidden;

	public static void Show_Interstitials_Iron_nd_AdMob() {
		if (PlayerPrefs.GetInt("removeAds") == 1)
			return;
		interstitialsShown++;
		Debug.Log("Interstitial shown");
	}

	public static void hideAdmob() {
		bannerHidden = true;
		Debug.Log("Banner hidden");
	}
}
