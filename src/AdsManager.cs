using UnityEngine;

/// <summary>
/// Interstitial ads: one is requested ahead and shown at pauses and level ends.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager>
{
	public void RequestForMopubAd ()
	{
		MoPub.RequestInterstitialAd (Constants.INTERSTITIAL_ID_ANDROID);
	}

	public void DisplayAd ()
	{
		MoPub.ShowInterstitialAd (Constants.INTERSTITIAL_ID_ANDROID);
	}

	public void ShowMopubAdOnLevelEnd ()
	{
		DisplayAd ();
		RequestForMopubAd ();
	}
}
