/*
 * Initialize reads the game id and test mode from a new UnityAdsSettings instance. When a video
 * closes, HandleShowResult clears both source flags whatever the result. Only after a finished
 * video does it grant one reward, in this order: revival, free coins, level unlock if the
 * locked-level popup exists, or free mode on the mode selection menu.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Video ads. A video watched to the end gives the reward of whatever asked for it.
/// </summary>
public static class UnityAdsHelper
{
	public static void Initialize ()
	{
		UnityAdsSettings settings = ScriptableObject.CreateInstance<UnityAdsSettings> ();
		Advertisement.Initialize (settings.androidGameId, settings.enableTestMode);
	}

	public static void ShowAd (string zone)
	{
		Advertisement.Show (zone, new ShowOptions { resultCallback = HandleShowResult });
	}

	static void HandleShowResult (ShowResult result)
	{
		bool isRevival = PlayerRevivalListener.isRevivalBtnSource;
		bool isFreeCoins = Variables.isFreeCoinsBtnSource;
		PlayerRevivalListener.isRevivalBtnSource = false;
		Variables.isFreeCoinsBtnSource = false;
		if (result != ShowResult.Finished) {
			return;
		}
		RewardManager rewards = SingletonForScripts<RewardManager>.Instance;
		if (isRevival) {
			rewards.AdBasedRevivePlayer ();
		} else if (isFreeCoins) {
			rewards.awardCoins ();
		} else if (GameObject.FindWithTag ("LockedLevelSkip")) {
			rewards.AdBasedUnlockLevel ();
		} else if (GameObject.FindWithTag ("ModeSelectionMenu")) {
			rewards.unlockFreeMode ();
		}
	}
}
