using UnityEngine;
using InAppBilling;

/// <summary>
/// Keeps the game state and the sound state. A state change keeps the state before it, and a sound
/// state is played at once. The pause menu and the store appear whenever their state holds and no
/// screen of theirs is open.
/// </summary>
public class GameManager : SingeltonBase<GameManager>
{
	public enum GameState
	{
		MODESELECTIONMENU, MAINMENU, PLAYERSELECTIONMENU, EPISODEMENU, VEHICLESELECTIONMENU, LEVELSELECTIONMENU,
		LOADING, GAMEPLAY, PAUSEMENU, STORE, EVOLVEMENU, FAMILYMENU, LEVELCOMPLETE, LEVELSETTINGS, LEVELSKIP,
		OUTOFCOINS, CRASHED, TIMEOVER, REWARDMENU, THANKYOU, EPISODEUNLOCK, RATEUS, LOCKEDLEVELUNLOCK
	}

	public enum SoundState
	{
		NONE,
		ARCHERDEATHSOUND, ARCHERSOUND, AUDIENCECHEER, BARK, BEAGLESOUND, BEEPSOUND, BLAST, BUTTONCLICKSOUND,
		COUNTDOWN, DIGSOUND, DOOROPENING, DRAGONGROWL, ENEMYDRAGONDEATHSOUND, ENEMYDRAGONHITSOUND, EXPLOSIONSOUND,
		FIREBALLHITSOUND, FIREBALLSOUND, FIREBREATHSOUND, GAMEPLAYSOUND, GOANDCATCHTHEM, GOSOUND, GRABEATSOUND,
		HITSOUND, HUMANKILLSOUND, LEVELCOMPLETIONSOUND, LEVELFAIL, LEVELUPSOUND, MENUSOUND, MONSTERDEATHSOUND,
		MONSTERGROWL, MONSTERHITSOUND, MONSTERSOUND, MUTEMUSIC, MUTESOUND, NEIGHSOUND, ONE, PLAYERATTACKSOUND,
		PLAYERDEATHSOUND, PLAYERRUNSOUND, RAINSOUND, RUNFAST, SCREAMHELP, SCREAMSOUND, SHOOTING, STARSFILLSOUND,
		SWORDHITSOUND, THREE, THUNDERSOUND, TWO, UNMUTEMUSIC, UNMUTESOUND, UPGRADESOUND, WATERSPLASHSOUND,
		WEAPONHITSOUND, WEAPONSHOOTSOUND
	}

	GameState currentGameState = GameState.MODESELECTIONMENU;
	GameState previousGameState = GameState.MODESELECTIONMENU;
	SoundState soundState = SoundState.NONE;
	bool isStarted;

	void Start ()
	{
		isStarted = true;
	}

	void Update ()
	{
		if (currentGameState == GameState.PAUSEMENU && !GameObject.FindWithTag ("LevelExit")) {
			Instantiate (Resources.Load ("uGUIMenus/LevelExit"));
		} else if (currentGameState == GameState.STORE && !GameObject.FindWithTag ("StoreMenu")) {
			Instantiate (Resources.Load ("uGUIMenus/StoreMenu"));
		}
	}

	/// <summary>
	/// MenuManager keeps its first instance across scenes, so on coming back to the menu the menu of
	/// the state that was set before leaving is built here. The first load of the game is left to
	/// MenuManager.Start.
	/// </summary>
	void OnLevelWasLoaded (int level)
	{
		if (isStarted && SingeltonBase<GameManager>.Instance == this && Application.loadedLevelName == Constants.SCENE_MENU) {
			SingeltonBase<MenuManager>.Instance.StartMenu ();
			SingeltonBase<SoundManager>.Instance.setGameLevelSounds (SoundState.MENUSOUND);
		}
	}

	public void ChangeState (GameState state)
	{
		if (state != currentGameState) {
			previousGameState = currentGameState;
		}
		currentGameState = state;
	}

	public void ChangeState (SoundState state)
	{
		soundState = state;
		SingeltonBase<SoundManager>.Instance.PlaySound ();
	}

	public void ChangeState (SoundState sound, GameState state)
	{
		ChangeState (state);
		ChangeState (sound);
	}

	public GameState GetCurrentGameState ()
	{
		return currentGameState;
	}

	public GameState GetPreviousGameState ()
	{
		return previousGameState;
	}

	public SoundState GetSoundState ()
	{
		return soundState;
	}

	public void PurchasePackage (string package)
	{
		Store.Purchase (package, OnPurchaseResult);
	}

	void OnPurchaseResult (string package, bool result)
	{
		if (result) {
			if (package == Constants.PACKAGE_1) {
				UserPrefs.totalCoins += Constants.PACKAGE_1_COINS_AMOUNT;
			} else if (package == Constants.PACKAGE_2) {
				UserPrefs.totalCoins += Constants.PACKAGE_2_COINS_AMOUNT;
			} else if (package == Constants.PACKAGE_3) {
				UserPrefs.totalCoins += Constants.PACKAGE_3_COINS_AMOUNT;
			} else if (package == Constants.PACKAGE_4) {
				UserPrefs.totalCoins += Constants.PACKAGE_4_COINS_AMOUNT;
			} else if (package == Constants.PACKAGE_5) {
				UserPrefs.totalCoins += Constants.PACKAGE_5_COINS_AMOUNT;
			} else if (package == Constants.PACKAGE_VGP) {
				UserPrefs.totalCoins += Constants.PACKAGE_VGP_COINS_AMOUNT;
			} else if (package == Constants.PACKAGE_UNLOCK_ALL_PLAYERS_LOW || package == Constants.PACKAGE_UNLOCK_ALL_PLAYERS_HIGH) {
				for (int i = 0; i < UserPrefs.playerUnlockArray.Length; i++) {
					UserPrefs.playerUnlockArray [i] = true;
				}
			}
			UserPrefs.Save ();
		}
		SingeltonBase<MenuManager>.Instance.PurchaseProductResult (package, result);
	}

	public void SubtractCoins (int coins)
	{
		UserPrefs.totalCoins -= coins;
		UserPrefs.Save ();
	}
}
