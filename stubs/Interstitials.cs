// Stand-in of the MoPub interstitial ads plugin: a requested ad can be shown once.
using System.Collections.Generic;
using UnityEngine;

public static class MoPub
{
	static readonly HashSet<string> requested = new HashSet<string> ();
	public static void RequestInterstitialAd (string adUnitId) => requested.Add (adUnitId);
	public static void ShowInterstitialAd (string adUnitId)
	{
		if (requested.Remove (adUnitId)) Debug.Log ("MoPub interstitial shown " + adUnitId);
	}
}
