using UnityEngine;

/// <summary>
/// The locked-level popup: unlock by a video ad or by coins (RewardManager), or close.
/// </summary>
public class LockedLevelSkipListener : MonoBehaviour
{
	public void OnWatchAdBtnClick ()
	{
		UnityAdsHelper.ShowAd ("rewardedVideoZone");
	}

	public void OnCoinsBtnClick ()
	{
		SingletonForScripts<RewardManager>.Instance.CurrencyBasedUnlockLevel ();
	}

	public void OnCloseBtnClick ()
	{
		Destroy (gameObject);
		// In the gameplay scene the popup opens without a state of its own.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LOCKEDLEVELUNLOCK) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
		}
	}
}
