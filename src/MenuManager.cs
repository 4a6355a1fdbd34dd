/*
 * Drives the front-end menus. It sets the GameManager state, spawns the menu prefab for that
 * state, and steps forward or back through the ordered MenusArray. Each entry's name doubles as a
 * GameState name and as the tag used to find the live menu to destroy. currentMenu is the shared
 * cursor into that array: SwitchNextMenu and SwitchPreviousMenu move it, then call ChangeState,
 * which reads the new state from the entry's name. Escape routes to BackButtonHandling, and
 * successful purchases refresh the open screen and show a thank-you popup.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Deriving from SingeltonBase keeps the first MenuManager across scene loads and destroys the game
/// object of any later copy.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager>
{
	[Header("BullPos")]
	public GameObject bullPos;
	[Header ("Menus Array")]
	public GameObject[] MenusArray;

	[Header ("Current Menu Number")]
	public int currentMenu;

	public bool isVehicleMenuPresent;

	void Start ()
	{
		              //Setting game current state
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MODESELECTIONMENU);	
		              //Start menu specific to it's state
		StartMenu ();
	}

	GameObject bullObj;
	/// <summary>
	/// Shared by GoToGamePlay and LoadScene; it holds the latest scene load, which LoadScene yields
	/// on.
	/// </summary>
	AsyncOperation async;

	void GoToGamePlay ()
	{
		async = Application.LoadLevelAsync ("phoenix_env");
	}

	void Update ()
	{
		// In Unity, Escape is also the Android back key; presses are ignored while the state is
		// LOADING.
		if (Input.GetKeyDown (KeyCode.Escape) && SingeltonBase<GameManager>.Instance.GetCurrentGameState () != GameManager.GameState.LOADING) {
			BackButtonHandling ();
		}

	}

	public void StartMenu ()
	{
		// Each branch loads its prefab from Resources; level and vehicle selection both set the
		// cursor to 3.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.MODESELECTIONMENU) {			
			Instantiate (Resources.Load ("uGUIMenus/ModeSelectionMenu"));
			currentMenu = 0;
		} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.MAINMENU) {			

			Instantiate (Resources.Load ("uGUIMenus/MainMenu"));
			currentMenu = 1;
		} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LEVELSELECTIONMENU) {
			Destroy (bullObj);
			Instantiate (Resources.Load ("uGUIMenus/LevelSelectionMenu"));
			currentMenu = 3;
		} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.VEHICLESELECTIONMENU) {			

			Instantiate (Resources.Load ("uGUIMenus/PlayerSelectionMenu"));
			currentMenu = 3;
		} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.STORE) {
			Instantiate (Resources.Load ("uGUIMenus/StoreMenu"));
			SingletonForScripts<GAManager>.Instance.LogDesignEvent ("Store:Open");
		} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.EVOLVEMENU) {			
			Instantiate (Resources.Load ("uGUIMenus/EvolveMenu"));
		} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.FAMILYMENU) {			
			Instantiate (Resources.Load ("uGUIMenus/FamilyMenu"));
		} else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.PLAYERSELECTIONMENU) {
			currentMenu = 2;
			Instantiate (Resources.Load ("uGUIMenus/PlayerSelectionMenu"));	
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.PLAYERSELECTIONMENU);	
		} else {
			// Any unlisted state falls back to the main menu and forces the state to MAINMENU so
			// the two agree.
			currentMenu = 1;
			Instantiate (Resources.Load ("uGUIMenus/MainMenu"));	
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.MAINMENU);	
		}
	}

	public void SwitchNextMenu ()
	{
		// In free mode, leaving mode selection skips one extra entry, so from 0 the cursor lands
		// on 2, not 1.
		if (Variables.currentModeType.Equals (Variables.ModeType.FREEMODE) && SingeltonBase<GameManager>.Instance.GetCurrentGameState ().Equals (GameManager.GameState.MODESELECTIONMENU)) {
			currentMenu++;
		}

		currentMenu++;
		// ChangeState must follow the increment, because it parses the new entry's name into the
		// state tested below.
		ChangeState ();
		Instantiate (MenusArray [currentMenu]);
		// In free mode on player selection, the menu to remove is the one two entries back: cursor
		// 2 destroys entry 0, after a one-second delay.
		if (Variables.currentModeType.Equals (Variables.ModeType.FREEMODE) && SingeltonBase<GameManager>.Instance.GetCurrentGameState ().Equals (GameManager.GameState.PLAYERSELECTIONMENU)) {
			Destroy (GameObject.FindWithTag (MenusArray [currentMenu - 2].name), 1f);
		} else {
			Destroy (GameObject.FindWithTag (MenusArray [currentMenu - 1].name), 1f);
		}

	}

	public void SwitchPreviousMenu ()
	{
		// Mirrors the forward skip. In free mode, backing out of player selection steps back an
		// extra entry, so 2 becomes 1 and then 0; the clamp below stops only its own decrement at
		// 0.
		if (Variables.currentModeType.Equals (Variables.ModeType.FREEMODE) && SingeltonBase<GameManager>.Instance.GetCurrentGameState ().Equals (GameManager.GameState.PLAYERSELECTIONMENU)) {
			currentMenu--;
		}

		if (currentMenu > 0) {
			currentMenu--;
		}
		ChangeState ();

		Instantiate (MenusArray [currentMenu]);
		if (Variables.currentModeType.Equals (Variables.ModeType.FREEMODE) && SingeltonBase<GameManager>.Instance.GetCurrentGameState ().Equals (GameManager.GameState.MODESELECTIONMENU)) {
			// Entry currentMenu + 2 is the player-selection menu just left; other moves remove the
			// next entry after 0.6 seconds.
			Destroy (GameObject.FindWithTag (MenusArray [currentMenu + 2].name), 1f);
		} else {
			Destroy (GameObject.FindWithTag (MenusArray [currentMenu + 1].name), .6f);
		}
	}

	public void ReloadCurrentMenu ()
	{
		// Destroy completes at the end of the frame, so the fresh copy can be spawned at once.
		Destroy (GameObject.FindWithTag (MenusArray [currentMenu].name));
		Instantiate (MenusArray [currentMenu]);
	}

	public void ChangeState ()
	{
		// Enum.Parse is case-sensitive by default, hence ToUpper; a name that matches no GameState
		// member throws ArgumentException.
		GameManager.GameState state = (GameManager.GameState)System.Enum.Parse (typeof(GameManager.GameState), MenusArray [currentMenu].name.ToUpper ());
		// States not listed here, such as STORE, leave the GameManager state unchanged.
		switch (state) {
		case GameManager.GameState.MODESELECTIONMENU:				
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MODESELECTIONMENU);	
			break;
		case GameManager.GameState.MAINMENU:				
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);	
			break;
		case GameManager.GameState.PLAYERSELECTIONMENU:				
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PLAYERSELECTIONMENU);	
			break;
		case GameManager.GameState.EPISODEMENU:				
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.EPISODEMENU);	
			break;
		case GameManager.GameState.VEHICLESELECTIONMENU:				
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);	
			break;	
		case GameManager.GameState.LEVELSELECTIONMENU:				
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);	
			break;
		case GameManager.GameState.LOADING:				
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);	
			// Only LOADING also starts the scene load, through the LoadScene coroutine.
			StartCoroutine (LoadScene (0.5f));
			break;
		}
	}

	public void ChangeState (GameManager.GameState state)
	{
		SingeltonBase<GameManager>.Instance.ChangeState (state);	
	}

	public void OpenStore ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
		UserPrefs.currentStoreMenuScreen = 1;
		Instantiate (Resources.Load ("Menus/StoreMenu"));
		SingletonForScripts<GAManager>.Instance.LogDesignEvent ("Store:Open");
	}

	public void PurchaseProductResult (string package, bool result)
	{
		// Failed purchases do nothing. On success, the screen matching the current state refreshes
		// its coins or buy panels.
		if (result) {
			switch (SingeltonBase<GameManager>.Instance.GetCurrentGameState ()) {	
			case GameManager.GameState.STORE:
				GameObject.FindWithTag ("StoreMenu").GetComponentInChildren<StoreMenuListener> ().UpdateCoinsGems ();
				break;
			case GameManager.GameState.VEHICLESELECTIONMENU:
				Debug.Log ("enter in purchase vehic");
				break;
			case GameManager.GameState.EPISODEMENU:
				Debug.Log ("enter in purchase episdoe");
				break;
			case GameManager.GameState.GAMEPLAY:					
				break;
			case GameManager.GameState.PLAYERSELECTIONMENU:
				PlayerChoiceHandler player = GameObject.FindGameObjectWithTag ("PlayerSelectionMenu").GetComponent<PlayerChoiceHandler> ();
				player.buyController.setBuyPanel ();
				player.buyController.setTotalCoins ();
				player.buyController.setUpgradePanel ();
				break;
			}
			// This check keeps repeated successes from stacking thank-you popups.
			if (!GameObject.FindGameObjectWithTag ("LevelThankyou")) {
				Instantiate (Resources.Load ("uGUIMenus/LevelThankyou"));
			}
			Debug.Log ("enter in purchase thank you called.");
		}
	}

	public IEnumerator LoadScene (float waitTime = 0f)
	{
		// All three episodes load the same scene. Any other value starts no load and yields
		// whatever async last held; a null value waits one frame.
		switch (UserPrefs.currentEpisode) {
		case(int)Variables.Episode.EPISODE1:						
			async = Application.LoadLevelAsync ("phoenix_env");	
			break;
		case(int)Variables.Episode.EPISODE2:			
			async = Application.LoadLevelAsync ("phoenix_env");		
			break;
		case(int)Variables.Episode.EPISODE3:			
			async = Application.LoadLevelAsync ("phoenix_env");		
			break;
		}
		yield return async;
	}

	public void BackButtonHandling ()
	{
				
		// An open thank-you popup takes priority over every state, and one press closes only that
		// popup.
		GameObject levelThankyou = GameObject.FindWithTag ("LevelThankyou");
		if (levelThankyou != null) {
			Destroy (levelThankyou);
			return;
		}
				switch (SingeltonBase<GameManager>.Instance.GetCurrentGameState ()) {
		case GameManager.GameState.LEVELSETTINGS:
			GameObject LevelSettings = GameObject.FindWithTag ("LevelSettings");
			if (LevelSettings != null) {
				Destroy (LevelSettings);				
			}
			// Leaving level settings always returns to MAINMENU, whether or not the panel was
			// found.
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
			break;
		case GameManager.GameState.OUTOFCOINS:	
			GameObject OutOfCoins = GameObject.FindWithTag ("LevelOutOfCoins");
			// The previous state is restored only when the popup was actually found.
			if (OutOfCoins != null) {
				Destroy (OutOfCoins);	
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			}
			break;	
		case GameManager.GameState.PLAYERSELECTIONMENU:
			GameObject InAppMessage = GameObject.FindWithTag ("InAppMessage");	
			GameObject LevelOutOfCoins = GameObject.FindWithTag ("LevelOutOfCoins");
			GameObject purchaseConfirmation = GameObject.FindWithTag ("PurchaseConfirmation");
			// Popups close one per press in this priority order; only when none is open does the
			// press step back a menu.
			if (InAppMessage) {
				Destroy (InAppMessage);	
			} else if (LevelOutOfCoins) {
				Destroy (LevelOutOfCoins);	
			} else if (purchaseConfirmation) {
				Destroy (purchaseConfirmation);
			} else {
				SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu ();	
			}
			break;	
		case GameManager.GameState.EPISODEMENU:
			SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu ();	
			break;
		case GameManager.GameState.LEVELSELECTIONMENU:
			SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu ();	
			break;		
		case GameManager.GameState.MAINMENU:
			GameObject levelObjective = GameObject.FindWithTag ("LevelObjective");	
			GameObject AdNotAvailable = GameObject.FindWithTag ("AdNotAvailable");
			// While isFreeCoinsBtnSource is set, back presses on the main menu are ignored
			// entirely.
			if (Variables.isFreeCoinsBtnSource) {					
				break;
			}
			if (levelObjective) {
				Destroy (levelObjective);
			}
			if (AdNotAvailable) {
				Destroy (AdNotAvailable);
			}
			SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu ();	
			break;
		case GameManager.GameState.MODESELECTIONMENU:
			GameObject TweetPopup = GameObject.FindWithTag ("TweetPopup");	
			GameObject VideoAd = GameObject.FindWithTag ("VideoAd");
			GameObject adNotAvailable = GameObject.FindWithTag ("AdNotAvailable");
			// Popups close one per press; with none left, back on mode selection quits the
			// application.
			if (adNotAvailable) {
				Destroy (adNotAvailable);	
			} else if (VideoAd) {
				Destroy (VideoAd);	
			} else if (TweetPopup) {
				Destroy (TweetPopup);	
			} else {
				Application.Quit ();
			}
			break;
		case GameManager.GameState.REWARDMENU:	
			Destroy (GameObject.FindWithTag ("RewardMenu"));
			Application.Quit ();

			break;
		case GameManager.GameState.STORE:
			Destroy (GameObject.FindWithTag ("StoreMenu"));
			// After the previous state is restored, StartMenu spawns that state's menu again; for
			// example, returning to MAINMENU rebuilds the main menu.
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			SingeltonBase<MenuManager>.Instance.StartMenu ();
			break;
		case GameManager.GameState.GAMEPLAY:
			// Back is ignored during a level preview or while the revival menu is up.
			if (PreviewingLevels.isPreviewRunning) {
				break;
			}
			if (GameObject.FindWithTag ("PlayerRevivalMenu")) {
				break;
			}
			// The pause menu opens only when neither it nor the loading screen is shown.
			if (!GameObject.FindWithTag ("LevelExit") && GameObject.FindGameObjectWithTag ("Loading") == null) {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
			}
			break;
		case GameManager.GameState.PAUSEMENU:
			GameObject LevelExit = GameObject.FindWithTag ("LevelExit");
			if (LevelExit) {
				// Closing is handed to the exit dialog's own close handler.
				LevelExit.GetComponent<LevelExitListener> ().BtnOnClose ();				
			}
			break;
		case GameManager.GameState.THANKYOU:
			Destroy (GameObject.FindWithTag ("LevelThankyou"));
			// Unlike the other restores, this one passes no sound state.
			SingeltonBase<GameManager>.Instance.ChangeState (SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			break;
		case GameManager.GameState.EPISODEUNLOCK:
			Destroy (GameObject.FindWithTag ("LevelUnlockEpisode"));		
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			break;
		case GameManager.GameState.RATEUS:
			// Shows a confirmation only if the user has not rated, and leaves the state as it is.
			if (!UserPrefs.isRatesUS) {
				Instantiate (Resources.Load ("uGUIMenus/RateUsConfirmation"));
			}
			break;
		case GameManager.GameState.LOCKEDLEVELUNLOCK:
			// Any open out-of-coins menu is closed together with the skip popup before the
			// previous state is restored.
			GameObject OutOfCoinsMenu = GameObject.FindWithTag ("OutOfCoinsMenu");	
			if (OutOfCoinsMenu) {
				Destroy (OutOfCoinsMenu);				
			}
			Destroy (GameObject.FindWithTag ("LockedLevelSkip"));		
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState ());
			break;
		default:
			break;
		}
	}
}
