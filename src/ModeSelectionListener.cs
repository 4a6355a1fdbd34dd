using UnityEngine;

/// <summary>
/// Mode selection: career, or free mode while it is allowed (else a video ad unlocks it).
/// </summary>
public class ModeSelectionListener : MonoBehaviour
{
	public void AdBasedUnlockSurvivalMode ()
	{
		UserPrefs.isFreeModeAllowedToPlay = true;
		UserPrefs.Save ();
	}

	public void OnCareerModeBtnClick ()
	{
		Variables.currentModeType = Variables.ModeType.CAREERMODE;
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
	}

	public void OnFreeModeBtnClick ()
	{
		if (UserPrefs.isFreeModeAllowedToPlay) {
			Variables.currentModeType = Variables.ModeType.FREEMODE;
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
		} else {
			UnityAdsHelper.ShowAd ("rewardedVideoZone");
		}
	}
}
