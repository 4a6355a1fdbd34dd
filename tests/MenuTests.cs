/*
 * Tests that drive the menu scene as a player would, calling button handlers on named clone
 * objects through Game.Call and pressing keys through Game.Run. Between steps they advance time
 * with Frames and Seconds, then check the GameManager state, which tagged menus exist, UI text and
 * saved prefs. The TestBase constructor resets the game before each test, so any UserPrefs value
 * set before StartGame, ToMainMenu or ToPlayerSelection is what the scene reads when it loads.
 * ToPlayerSelection builds on ToMainMenu, which builds on StartGame. After choosing a mode or a
 * level, the tests wait 1.1 seconds before they call into the next menu or check the state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using S = GameManager.GameState;

// The menu scene's jobs driven as a user would, then the rules they rest on.
public class MenuTests : TestBase
{
	/// <summary>
	/// A menu or popup counts as open when any object carries its tag; with no tagged object it is
	/// closed.
	/// </summary>
	static bool Open (string tag)
	{
		return GameObject.FindWithTag (tag) != null;
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so this throws if the named object is missing
	/// or hidden.
	/// </summary>
	static string TextOf (string name)
	{
		return Find (name).GetComponent<Text> ().text;
	}

	static void Back ()
	{
		// Sends the escape key, which the tests use as the back button.
		Game.Run ("key escape");
	}

	// From a started game to the main menu (career) or, with a level begun, to player selection.
	static void ToMainMenu ()
	{
		StartGame ();
		Call ("ModeSelectionMenu(Clone)", "OnCareerModeBtnClick");
		Seconds (1.1f);
	}

	static void ToPlayerSelection ()
	{
		ToMainMenu ();
		// Level buttons take their index as a string. Index 0 opens for a new player, while index
		// 1 starts locked (see the ad and coin unlock tests).
		Call ("MainMenu(Clone)", "OnLevelBtnClick", "0");
		Call ("LevelObjective(Clone)", "onBeginBtnClick");
		Seconds (1.1f);
	}

	[Fact]
	public void CareerMenusLeadToTheGameplayScene ()
	{
		StartGame ();
		Assert.Equal (S.MODESELECTIONMENU, State);
		Call ("ModeSelectionMenu(Clone)", "OnCareerModeBtnClick");
		Seconds (1.1f);
		Assert.Equal (S.MAINMENU, State);
		Assert.Null (Find ("ModeSelectionMenu(Clone)"));
		// Reloading the current menu must replace the main menu rather than add a second one,
		// which the single-tag check confirms.
		SingeltonBase<MenuManager>.Instance.ReloadCurrentMenu ();
		Frames (1);
		Assert.Single (GameObject.FindGameObjectsWithTag ("MainMenu"));
		Call ("MainMenu(Clone)", "OnLevelBtnClick", "0");
		Call ("LevelObjective(Clone)", "onBeginBtnClick");
		Seconds (1.1f);
		Assert.Equal (S.PLAYERSELECTIONMENU, State);
		Assert.Null (Find ("MainMenu(Clone)"));
		Call ("PlayerSelectionMenu(Clone)", "OnPlayBtnClick");
		Assert.Equal (S.LOADING, State);
		Assert.True (Open ("Loading"));
		// Three frames after Play, the gameplay scene is the loaded level.
		Frames (3);
		Assert.Equal ("phoenix_env", Application.loadedLevelName);
		// Coming back from gameplay to the menu scene must still lead through the level and Begin
		// to player selection.
		Game.Run ("load MenuScene");
		Call ("MainMenu(Clone)", "OnLevelBtnClick", "0");
		Call ("LevelObjective(Clone)", "onBeginBtnClick");
		Seconds (1.1f);
		Assert.True (Open ("PlayerSelectionMenu"));
	}

	[Fact]
	public void BackKeyClosesThePopupThenStepsBackToModeSelection ()
	{
		ToPlayerSelection ();
		// The second player costs 5000 (see PlayerIsChosenBoughtAndPlayed), so these coins make
		// Buy open the confirmation rather than the out-of-coins popup.
		UserPrefs.totalCoins = 5000;
		Call ("PlayerSelectionMenu(Clone)", "OnNextBtnClick");
		Call ("PlayerSelectionMenu(Clone)", "OnBuyBtnClick");
		Assert.True (Open ("PurchaseConfirmation"));
		// The first Back only closes the popup, and the state stays on player selection.
		Back ();
		Assert.False (Open ("PurchaseConfirmation"));
		Assert.Equal (S.PLAYERSELECTIONMENU, State);
		Back ();
		Seconds (1);
		Assert.Equal (S.MAINMENU, State);
		Assert.True (Open ("MainMenu"));
		Assert.False (Open ("PlayerSelectionMenu"));
		Back ();
		Seconds (1);
		Assert.Equal (S.MODESELECTIONMENU, State);
		Assert.True (Open ("ModeSelectionMenu"));
		Assert.False (Open ("MainMenu"));
	}

	[Fact]
	public void LevelObjectiveShowsTheMissionAndBeginsOrCancels ()
	{
		// An unlock count of 4 opens level indexes 0 to 3; PlayLevel uses level + 1 in the same
		// way.
		UserPrefs.unlockLevelsArrays [0] = 4;
		ToMainMenu ();
		Call ("MainMenu(Clone)", "OnLevelBtnClick", "3");
		Assert.Equal ("Kill 3 Humans.", TextOf ("MissionText"));
		Assert.Equal ("Kill Fast To Earn 3 Stars", TextOf ("MissionText2"));
		Call ("LevelObjective(Clone)", "onCancelBtnClick");
		Seconds (0.5f);
		Assert.False (Open ("LevelObjective"));
		Assert.Equal (S.MAINMENU, State);
		Call ("MainMenu(Clone)", "OnLevelBtnClick", "3");
		Call ("LevelObjective(Clone)", "onBeginBtnClick");
		Seconds (1.1f);
		// The last played level is saved as the button index that was begun.
		Assert.Equal (3, UserPrefs.lastPlayedLevel);
		Assert.Equal (Variables.ModeType.CAREERMODE, Variables.currentModeType);
		Assert.Equal (S.PLAYERSELECTIONMENU, State);
		Assert.False (Open ("LevelObjective"));
	}

	[Fact]
	public void SettingsToggleAndSaveSoundMusicAndRecording ()
	{
		ToMainMenu ();
		Call ("MainMenu(Clone)", "OnSettingsBtnClick");
		Frames (1);
		Assert.Equal (S.LEVELSETTINGS, State);
		// Each toggle is flipped once from a new player's values. Sound and music go off and
		// recording goes on, as the sprites and the ints saved to PlayerPrefs show.
		Call ("SoundToggle", "BtnOnClick");
		Call ("MusicToggle", "BtnOnClick");
		Call ("RecordingToggle", "BtnOnClick");
		Assert.Equal ("sound-off", GameObject.FindWithTag ("btnSound").GetComponent<Image> ().sprite.name);
		Assert.Equal ("music-off", GameObject.FindWithTag ("btnMusic").GetComponent<Image> ().sprite.name);
		Assert.True (Find ("Managers").GetComponent<AudioSource> ().mute);
		Assert.Equal (new[] { 0, 0, 1 }, new[] { PlayerPrefs.GetInt ("isSound"), PlayerPrefs.GetInt ("isMusic"), PlayerPrefs.GetInt ("recordEnabled") });
		Call ("btn_Cancel", "BtnOnClick");
		Frames (1);
		Assert.False (Open ("LevelSettings"));
		Assert.Equal (S.MAINMENU, State);
		Call ("MainMenu(Clone)", "OnSettingsBtnClick");
		// Back closes settings at once, without the frame that Cancel is given.
		Back ();
		Assert.False (Open ("LevelSettings"));
		Assert.Equal (S.MAINMENU, State);
	}

	[Fact]
	public void StoreOpensRestoresAndClosesBackToTheMainMenu ()
	{
		UserPrefs.totalCoins = 700;
		ToMainMenu ();
		Call ("MainMenu(Clone)", "OnStoreBtnClick");
		Frames (1);
		Assert.Equal (S.STORE, State);
		Assert.False (Open ("MainMenu"));
		Assert.Equal ("700", TextOf ("Coins"));
		Call ("StoreMenu(Clone)", "OnRestoreBtnClick");
		// Restore sets the restore-source flag, and the "something to restore" text stays
		// disabled.
		Assert.True (Variables.isBtnRestoreSource);
		Assert.False (Find ("SomethingToRestore").GetComponent<Text> ().enabled);
		Call ("InAppMessage(Clone)", "onOkBtnClick");
		Call ("StoreMenu(Clone)", "OnCloseBtnClick");
		Frames (1);
		Assert.False (Open ("StoreMenu"));
		Assert.Equal (S.MAINMENU, State);
		Assert.True (Open ("MainMenu"));
	}

	[Fact]
	public void OutOfCoinsCancelsOrGetsMoreFromTheStore ()
	{
		// A new player's coins (0, as the unpaid store test shows) don't cover the second player's
		// 5000, so Buy moves to OUTOFCOINS.
		ToPlayerSelection ();
		Call ("PlayerSelectionMenu(Clone)", "OnNextBtnClick");
		Call ("PlayerSelectionMenu(Clone)", "OnBuyBtnClick");
		Assert.Equal (S.OUTOFCOINS, State);
		Call ("LevelOutOfCoins(Clone)", "OnCancelBtnClick");
		Frames (1);
		Assert.False (Open ("LevelOutOfCoins"));
		Assert.Equal (S.PLAYERSELECTIONMENU, State);
		Call ("PlayerSelectionMenu(Clone)", "OnBuyBtnClick");
		// Get More replaces the popup with the store after two frames. Back from that store
		// returns to the one player selection menu, not to the main menu.
		Call ("LevelOutOfCoins(Clone)", "OnGetMoreBtnClick");
		Frames (2);
		Assert.False (Open ("LevelOutOfCoins"));
		Assert.Equal (S.STORE, State);
		Assert.True (Open ("StoreMenu"));
		Back ();
		Frames (1);
		Assert.False (Open ("StoreMenu"));
		Assert.Equal (S.PLAYERSELECTIONMENU, State);
		Assert.Single (GameObject.FindGameObjectsWithTag ("PlayerSelectionMenu"));
		Assert.False (Open ("MainMenu"));
	}

	[Fact]
	public void PlayerIsChosenBoughtAndPlayed ()
	{
		UserPrefs.totalCoins = 6000;
		ToPlayerSelection ();
		Call ("PlayerSelectionMenu(Clone)", "OnNextBtnClick");
		// Next moves player ID, current player and horse index together to 1.
		Assert.Equal (new[] { 1, 1, 1 }, new[] { UserPrefs.playerID, UserPrefs.currentPlayer, Constants.HorseIndex });
		Assert.Equal ("5000", TextOf ("Price"));
		Assert.Equal ("5", TextOf ("Speed"));
		// Play on a player that isn't bought leaves the state unchanged.
		Call ("PlayerSelectionMenu(Clone)", "OnPlayBtnClick");
		Assert.Equal (S.PLAYERSELECTIONMENU, State);
		Call ("PlayerSelectionMenu(Clone)", "OnBuyBtnClick");
		// Confirming spends 5000 of the 6000 coins, leaving 1000, and shows an explosion effect.
		Call ("PurchaseConfirmation(Clone)", "onBtnClickYes");
		Assert.NotNull (Find ("FireExplosion(Clone)"));
		Frames (1);
		Assert.True (UserPrefs.playerUnlockArray [1]);
		Assert.Equal ("1000", TextOf ("Coins"));
		Assert.Null (Find ("BuyPanel"));
		// Three seconds after the purchase, the main camera has moved past x = 1.
		Seconds (3);
		Assert.True (Camera.main.transform.position.x > 1);
		Call ("PlayerSelectionMenu(Clone)", "OnPlayBtnClick");
		Assert.Equal (S.LOADING, State);
		Assert.Equal (1, PlayerPrefs.GetInt ("playerID"));
	}

	[Theory]
	[InlineData (4, false)]
	[InlineData (2, true)]
	public void RateUsAsksThenTakesTheStars (int stars, bool lowNote)
	{
		string url = null;
		System.Action<string> log = StandIn.Log;
		// Keeps the last log line that starts with Application.OpenURL; other lines leave the
		// captured value as it was.
		StandIn.Log = l => url = l.StartsWith ("Application.OpenURL") ? l : url;
		PlayLevel (3);
		Call ("Manager", "LevelCompleted");
		Assert.Equal (S.RATEUS, State);
		// Back on the rate prompt, then Yes on the confirmation, leads to the star picker.
		Back ();
		Call ("RateUsConfirmation(Clone)", "onBtnYes");
		Frames (1);
		Call ("LevelRateUs(Clone)", "onStarBtnClick", stars.ToString ());
		Assert.True (UserPrefs.isRatesUS);
		Seconds (1.1f);
		// Two stars show the low-feedback note and open no URL; four stars open a URL and show no
		// note.
		Assert.Equal (lowNote, Find ("LowFeedback") != null);
		Seconds (2);
		// The logger is restored before the URL check.
		StandIn.Log = log;
		Assert.Equal (!lowNote, url != null);
		Assert.False (Open ("LevelRateUs"));
		Assert.Equal (S.LEVELCOMPLETE, State);
	}

	[Fact]
	public void AdsUnlockALevelGiveCoinsAndUnlockFreeMode ()
	{
		UserPrefs.isFreeModeAllowedToPlay = false;
		ToMainMenu ();
		Call ("MainMenu(Clone)", "OnLevelBtnClick", "1");
		Assert.Equal (S.LOCKEDLEVELUNLOCK, State);
		Assert.True (Find ("Level2").transform.FindChild ("Lock").gameObject.activeSelf);
		Call ("LockedLevelSkip(Clone)", "OnWatchAdBtnClick");
		Frames (1);
		// Watching the ad raises the unlock count from 1 to 2 and hides the lock on the Level2
		// button.
		Assert.Equal (2, UserPrefs.unlockLevelsArrays [0]);
		Assert.False (Open ("LockedLevelSkip"));
		Assert.False (Find ("Level2").transform.FindChild ("Lock").gameObject.activeSelf);
		Assert.Equal ("Level Unlocked", TextOf ("Message"));
		Call ("SuccessMessage(Clone)", "OnOkBtnClick");
		Frames (1);
		Call ("MainMenu(Clone)", "OnFreeCoinsBtnClick");
		// Free coins add 200 to a new player's 0.
		Assert.Equal (200, UserPrefs.totalCoins);
		Assert.Equal ("200", TextOf ("TotalCoins"));
		Assert.False (Variables.isFreeCoinsBtnSource);
		Call ("SuccessMessage(Clone)", "OnOkBtnClick");
		Back ();
		Back ();
		Seconds (1);
		// Pressing Free Mode while it is locked unlocks it and stays on mode selection, showing a
		// message.
		Call ("ModeSelectionMenu(Clone)", "OnFreeModeBtnClick");
		Assert.True (UserPrefs.isFreeModeAllowedToPlay);
		Assert.Equal (S.MODESELECTIONMENU, State);
		Assert.Equal ("Free Mode Unlocked", TextOf ("Message"));
	}

	[Theory]
	[InlineData (false, true)]
	[InlineData (true, false)]
	public void SoundAndMusicStartAsSaved (bool sound, bool music)
	{
		UserPrefs.isSound = sound;
		UserPrefs.isMusic = music;
		// Saving and then calling NewRun on UserPrefs resets its statics and loads the saved prefs
		// back, as a restart would.
		UserPrefs.Save ();
		NewRun (typeof(UserPrefs));
		StartGame ();
		SoundManager manager = SingeltonBase<SoundManager>.Instance;
		Assert.Equal ("menuBGSound", manager.GetComponent<AudioSource> ().clip.name);
		Assert.True (manager.GetComponent<AudioSource> ().isPlaying);
		// Music mutes the manager's own AudioSource, while sound mutes the effects and background
		// sources.
		Assert.Equal (!music, manager.GetComponent<AudioSource> ().mute);
		Assert.Equal (!sound, manager.gamePlayEffectsSource.mute);
		Assert.Equal (!sound, manager.BackgroundSoundSource.mute);
		PlayLevel (3);
		Call ("Manager", "LevelCompleted");
		Call ("LevelComplete(Clone)", "onHomeBtnClick");
		// Going home after a level must keep the saved music setting.
		Assert.Equal (!music, manager.GetComponent<AudioSource> ().mute);
	}

	[Fact]
	public void FreeModeSkipsTheMainMenuBothWays ()
	{
		StartGame ();
		Call ("ModeSelectionMenu(Clone)", "OnFreeModeBtnClick");
		Seconds (1.1f);
		Assert.Equal (Variables.ModeType.FREEMODE, Variables.currentModeType);
		Assert.Equal (S.PLAYERSELECTIONMENU, State);
		Assert.False (Open ("MainMenu"));
		Assert.False (Open ("ModeSelectionMenu"));
		Back ();
		Seconds (1.1f);
		Assert.Equal (S.MODESELECTIONMENU, State);
		Assert.False (Open ("PlayerSelectionMenu"));
		// Back from free mode resets the menu manager's current menu to 0.
		Assert.Equal (0, SingeltonBase<MenuManager>.Instance.currentMenu);
	}

	[Fact]
	public void BackKeyClosesPopupsInOrder ()
	{
		ToPlayerSelection ();
		// Opens four popups on top of player selection, in this order.
		foreach (string popup in new[] { "PurchaseConfirmation", "LevelOutOfCoins", "InAppMessage", "LevelThankyou" }) {
			Game.Run ("open uGUIMenus/" + popup);
		}
		// Each Back closes the most recently opened popup first, and the state never leaves player
		// selection.
		foreach (string popup in new[] { "LevelThankyou", "InAppMessage", "LevelOutOfCoins", "PurchaseConfirmation" }) {
			Back ();
			Assert.False (Open (popup));
			Assert.Equal (S.PLAYERSELECTIONMENU, State);
		}
		Assert.True (Open ("PlayerSelectionMenu"));
	}

	[Theory]
	[InlineData (500, 2, false)]
	[InlineData (499, 1, true)]
	public void LevelUnlocksForFiveHundredCoins (int coins, int unlocked, bool outOfCoins)
	{
		// With 500 coins the unlock count goes from 1 to 2 and 0 coins are left. With 499 nothing
		// is spent, 499 remain (499 % 500) and the out-of-coins menu opens.
		UserPrefs.totalCoins = coins;
		ToMainMenu ();
		Call ("MainMenu(Clone)", "OnLevelBtnClick", "1");
		Call ("LockedLevelSkip(Clone)", "OnCoinsBtnClick");
		Frames (1);
		Assert.Equal (unlocked, UserPrefs.unlockLevelsArrays [0]);
		Assert.Equal (coins % 500, UserPrefs.totalCoins);
		Assert.Equal (outOfCoins, Open ("OutOfCoinsMenu"));
		Assert.False (Open ("LockedLevelSkip"));
		// Back closes the out-of-coins menu if it is open and leaves the main menu showing.
		Back ();
		Assert.False (Open ("OutOfCoinsMenu"));
		Assert.Equal (S.MAINMENU, State);
	}

	[Theory]
	[InlineData (1, "$2.99 ?", Constants.PACKAGE_UNLOCK_ALL_PLAYERS_HIGH)]
	[InlineData (2, "$0.99 ?", Constants.PACKAGE_UNLOCK_ALL_PLAYERS_LOW)]
	public void OutOfCoinsPriceDependsOnUnlockedPlayers (int unlocked, string price, string package)
	{
		// Marks the first `unlocked` players as bought. One bought player gives the higher
		// all-players price, two give the lower one.
		for (int i = 0; i < unlocked; i++) {
			UserPrefs.playerUnlockArray [i] = true;
		}
		string asked = null;
		// Records the package ID requested from the store and approves the purchase.
		InAppBilling.Store.Answer = id => {
			asked = id;
			return true;
		};
		ToPlayerSelection ();
		// Two Next presses reach the third player, index 2.
		Call ("PlayerSelectionMenu(Clone)", "OnNextBtnClick");
		Call ("PlayerSelectionMenu(Clone)", "OnNextBtnClick");
		Call ("PlayerSelectionMenu(Clone)", "OnBuyBtnClick");
		Assert.Equal (price, TextOf ("BuyPrice"));
		Call ("LevelOutOfCoins(Clone)", "onBuyBtnClick");
		Frames (1);
		Assert.Equal (package, asked);
		// The package unlocks all three players, and the buy panel goes away.
		Assert.Equal (new[] { true, true, true }, UserPrefs.playerUnlockArray);
		Assert.Equal (S.PLAYERSELECTIONMENU, State);
		Assert.Null (Find ("BuyPanel"));
	}

	[Theory]
	[InlineData (false, "0")]
	[InlineData (true, "6000")]
	public void StorePurchaseCreditsCoinsOnlyWhenPaid (bool paid, string coins)
	{
		if (paid) {
			// Only the paid case approves purchases. Otherwise the store answer stays as the reset
			// left it, and no coins are expected.
			InAppBilling.Store.Answer = id => true;
		}
		ToMainMenu ();
		Call ("MainMenu(Clone)", "OnStoreBtnClick");
		Frames (1);
		// Store item 3 credits 6000 coins and shows the thank-you popup when the purchase is
		// approved.
		Call ("StoreMenu(Clone)", "OnBuyBtnClick", "3");
		Frames (1);
		Assert.Equal (coins, UserPrefs.totalCoins.ToString ());
		Assert.Equal (coins, TextOf ("Coins"));
		Assert.Equal (paid, Open ("LevelThankyou"));
	}
}
