/*
 * Applies rewards from ads or coin spending: unlocking the next level of the current episode,
 * granting coins, unlocking free mode and reviving the player. Each method updates UserPrefs, then
 * refreshes whichever menu is present, found by tag. Most then show the SuccessMessage popup after
 * setting SuccessMessageListener.message.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardManager : SingletonForScripts<RewardManager>
{
	public void AdBasedUnlockLevel ()
	{
		// The array is indexed by episode minus one, so episode 1 uses index 0, and its
		// unlocked-level count rises by one.
		UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] + 1;
		UserPrefs.Save ();
		if (GameObject.FindWithTag ("LockedLevelSkip")) {
			Destroy (GameObject.FindWithTag ("LockedLevelSkip"));			
		}
		// The MainMenu-tagged object carries the level-selection listener, so its buttons are
		// refreshed; otherwise an open LevelFail panel advances.
		if (GameObject.FindGameObjectWithTag ("MainMenu")) {
			GameObject.FindGameObjectWithTag ("MainMenu").GetComponent<LevelSelectionMenuListener> ().setLevelButtons ();
			SuccessMessageListener.message = SuccessMessageListener.Message.LevelUnlock;
			Instantiate (Resources.Load ("uGUIMenus/SuccessMessage"));
		} else if (GameObject.FindGameObjectWithTag ("LevelFail")) {
			GameObject.FindGameObjectWithTag ("LevelFail").GetComponent<LevelFailListener> ().NextLevel ();
		}
	}

	public void CurrencyBasedUnlockLevel ()
	{
		// Captured before the coins are subtracted so the later checks use the pre-spend result;
		// exactly the required amount still pays.
		bool isPaid = UserPrefs.totalCoins >= Constants.COINS_TO_SKIP_LEVEL;
		if (isPaid) {
			GameObject.FindWithTag ("Referrer").GetComponent<ReferenceScript> ().InstantiateEffect ();
			SingeltonBase<GameManager>.Instance.SubtractCoins (Constants.COINS_TO_SKIP_LEVEL);
			UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] + 1;
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UPGRADESOUND);
			SuccessMessageListener.message = SuccessMessageListener.Message.LevelUnlock;
			Instantiate (Resources.Load ("uGUIMenus/SuccessMessage"));
		} else if (!GameObject.FindGameObjectWithTag ("OutOfCoinsMenu")) {			
			Instantiate (Resources.Load ("uGUIMenus/OutOfCoinsMenu"));
		}
		// The save, popup removal and level-button refresh run whether or not the coins were
		// spent; the level-fail panel moves on only when they were.
		UserPrefs.Save ();
		if (GameObject.FindWithTag ("LockedLevelSkip")) {
			Destroy (GameObject.FindWithTag ("LockedLevelSkip"));			
		}
		if (GameObject.FindWithTag ("MainMenu")) {
			GameObject.FindWithTag ("MainMenu").GetComponent<LevelSelectionMenuListener> ().setLevelButtons ();
		} else if (isPaid && GameObject.FindWithTag ("LevelFail")) {
			GameObject.FindWithTag ("LevelFail").GetComponent<LevelFailListener> ().NextLevel ();
		}
	}

	public void awardCoins ()
	{
		UserPrefs.totalCoins += Constants.REWARDED_VIDEO_COINS_AWARD;
		UserPrefs.Save ();
		if (GameObject.FindGameObjectWithTag ("TotalCoins")) {
			// The coin label is updated only when one is present.
			GameObject.FindGameObjectWithTag ("TotalCoins").GetComponent<Text> ().text = UserPrefs.totalCoins.ToString ();
		}
		SuccessMessageListener.message = SuccessMessageListener.Message.FreeCoin;
		Instantiate (Resources.Load ("uGUIMenus/SuccessMessage"));
	}

	public void unlockFreeMode ()
	{
		if (GameObject.FindWithTag ("ModeSelectionMenu")) {
			GameObject.FindWithTag ("ModeSelectionMenu").GetComponent<ModeSelectionListener> ().AdBasedUnlockSurvivalMode ();
		}
		SuccessMessageListener.message = SuccessMessageListener.Message.SurvivalModeUnlock;
		Instantiate (Resources.Load ("uGUIMenus/SuccessMessage"));
	}

	public void AdBasedRevivePlayer ()
	{
		SingletonForScripts<GAManager>.Instance.LogDesignEvent ("GamePlay:PlayerRevived");		
		GameObject PlayerRevivalMenu = GameObject.FindWithTag ("PlayerRevivalMenu");				
		if (PlayerRevivalMenu) {
			// The joystick is re-enabled through the menu's listener before the menu is destroyed.
			PlayerRevivalMenu.GetComponent<PlayerRevivalListener> ().ToggleJoystick (true);
			Destroy (PlayerRevivalMenu);	
		}

		// Sound and music are unmuted only where the user's preferences enable them.
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteSound ();
		}
		if (UserPrefs.isMusic) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		if (GameObject.FindWithTag ("Player")) {
			GameObject.FindWithTag ("Player").GetComponent<DragonController> ().Revive ();
		}
	}
}
