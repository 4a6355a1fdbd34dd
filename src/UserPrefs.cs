/*
 * Load and Save cover the same keys, each named after its field. Arrays use a prefix plus index,
 * such as unlockLevels0 to unlockLevels2. Fields outside those lists, such as the upgrade values,
 * the challenges and the store screen, keep their declared values for a single run only. Booleans
 * are stored as the integers 1 and 0.
 */
using UnityEngine;

/// <summary>
/// The player's saved progress and settings. The fields hold a new player's values until the saved
/// ones are read back on first use; Save writes them all through PlayerPrefs.
/// </summary>
public class UserPrefs
{
	public static int totalCoins = 0;
	public static int currentEpisode = 1;
	public static int currentLevel = 0;
	public static int lastPlayedLevel = 0;
	public static int lastUnlockedLevel = 1;
	// One entry per episode: how many of its levels are playable.
	public static int[] unlockLevelsArrays = {1, 0, 0};
	/// <summary>
	/// Load and Save walk this array using unlockLevelsArrays' length, so the two arrays need the
	/// same length.
	/// </summary>
	public static bool[] episodeUnlockArray = {true, false, false};

	public static int playerID = 0;
	public static int currentPlayer = 0;
	/// <summary>
	/// Its length sets how far player selection can step and which playerUnlock keys exist; only
	/// the first player starts unlocked.
	/// </summary>
	public static bool[] playerUnlockArray = {true, false, false};

	// Upgrade levels of each player: speed and stamina out of 10, jump from 1 to 10.
	public static float Item1Speed = 4, Item1Stamina = 4, Item1Jump = 2;
	public static float Item2Speed = 5, Item2Stamina = 5, Item2Jump = 3;
	public static float Item3Speed = 6, Item3Stamina = 6, Item3Jump = 4;
	public static float Item4Speed = 7, Item4Stamina = 7, Item4Jump = 5;
	public static float Item5Speed = 8, Item5Stamina = 8, Item5Jump = 6;

	public static bool isSound = true;
	public static bool isMusic = true;
	public static bool recordEnabled = false;
	public static bool canRecord = false;
	public static bool isRatesUS = false;
	public static bool isAmazonBuild = false;
	public static bool isFreeModeAllowedToPlay = true;
	public static bool isFbFan = false;
	public static bool isTwitterAnnouncer = false;
	public static bool gemAwardedOnTwitterShare = false;

	/// <summary>
	/// Camera setting from 1 to 8, which SmoothFollow turns into a distance and a height.
	/// </summary>
	public static int currentCameraControl = 1;
	public static int currentStoreMenuScreen = 0;
	public static int currentChallenge1, currentChallenge2, currentChallenge3, currentChallenge4, currentChallenge5, currentChallenge6;

	/// <summary>
	/// The field initialisers run before this, so Load's fallbacks are the declared defaults.
	/// </summary>
	static UserPrefs ()
	{
		Load ();
	}

	public static void Load ()
	{
		// The current value is the fallback, so a key never saved keeps the default; a new player
		// starts with 0 coins.
		totalCoins = PlayerPrefs.GetInt ("totalCoins", totalCoins);
		currentEpisode = PlayerPrefs.GetInt ("currentEpisode", currentEpisode);
		currentLevel = PlayerPrefs.GetInt ("currentLevel", currentLevel);
		lastPlayedLevel = PlayerPrefs.GetInt ("lastPlayedLevel", lastPlayedLevel);
		lastUnlockedLevel = PlayerPrefs.GetInt ("lastUnlockedLevel", lastUnlockedLevel);
		playerID = PlayerPrefs.GetInt ("playerID", playerID);
		currentPlayer = PlayerPrefs.GetInt ("currentPlayer", currentPlayer);
		currentCameraControl = PlayerPrefs.GetInt ("currentCameraControl", currentCameraControl);
		isSound = GetBool ("isSound", isSound);
		isMusic = GetBool ("isMusic", isMusic);
		recordEnabled = GetBool ("recordEnabled", recordEnabled);
		isRatesUS = GetBool ("isRatesUS", isRatesUS);
		isFreeModeAllowedToPlay = GetBool ("isFreeModeAllowedToPlay", isFreeModeAllowedToPlay);
		isFbFan = GetBool ("isFbFan", isFbFan);
		isTwitterAnnouncer = GetBool ("isTwitterAnnouncer", isTwitterAnnouncer);
		// For index 1 the keys are unlockLevels1 and episodeUnlock1; when they are missing, the
		// values stay 0 and false.
		for (int i = 0; i < unlockLevelsArrays.Length; i++) {
			unlockLevelsArrays [i] = PlayerPrefs.GetInt ("unlockLevels" + i, unlockLevelsArrays [i]);
			episodeUnlockArray [i] = GetBool ("episodeUnlock" + i, episodeUnlockArray [i]);
		}
		for (int i = 0; i < playerUnlockArray.Length; i++) {
			playerUnlockArray [i] = GetBool ("playerUnlock" + i, playerUnlockArray [i]);
		}
	}

	public static void Save ()
	{
		PlayerPrefs.SetInt ("totalCoins", totalCoins);
		PlayerPrefs.SetInt ("currentEpisode", currentEpisode);
		PlayerPrefs.SetInt ("currentLevel", currentLevel);
		PlayerPrefs.SetInt ("lastPlayedLevel", lastPlayedLevel);
		PlayerPrefs.SetInt ("lastUnlockedLevel", lastUnlockedLevel);
		PlayerPrefs.SetInt ("playerID", playerID);
		PlayerPrefs.SetInt ("currentPlayer", currentPlayer);
		PlayerPrefs.SetInt ("currentCameraControl", currentCameraControl);
		SetBool ("isSound", isSound);
		SetBool ("isMusic", isMusic);
		SetBool ("recordEnabled", recordEnabled);
		SetBool ("isRatesUS", isRatesUS);
		SetBool ("isFreeModeAllowedToPlay", isFreeModeAllowedToPlay);
		SetBool ("isFbFan", isFbFan);
		SetBool ("isTwitterAnnouncer", isTwitterAnnouncer);
		for (int i = 0; i < unlockLevelsArrays.Length; i++) {
			PlayerPrefs.SetInt ("unlockLevels" + i, unlockLevelsArrays [i]);
			SetBool ("episodeUnlock" + i, episodeUnlockArray [i]);
		}
		for (int i = 0; i < playerUnlockArray.Length; i++) {
			SetBool ("playerUnlock" + i, playerUnlockArray [i]);
		}
		// Writes the set keys to storage now instead of waiting for the application to quit.
		PlayerPrefs.Save ();
	}

	static bool GetBool (string key, bool value)
	{
		// Any stored integer other than 1 reads as false. With no key, the fallback becomes 1 or
		// 0, so the default value survives the round trip.
		return PlayerPrefs.GetInt (key, value ? 1 : 0) == 1;
	}

	static void SetBool (string key, bool value)
	{
		PlayerPrefs.SetInt (key, value ? 1 : 0);
	}
}
