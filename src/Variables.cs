using UnityEngine;

/// <summary>
/// Flags and modes shared by the scenes for the length of one run of the game.
/// </summary>
public class Variables
{
	public enum ModeType { CAREERMODE, FREEMODE, STORYMODE, TUTORIAL }

	// Values match UserPrefs.currentEpisode, which counts from 1.
	public enum Episode { EPISODE1 = 1, EPISODE2 = 2, EPISODE3 = 3 }

	public enum DamageType { FireBall, LandAttack }

	public static ModeType currentModeType = ModeType.CAREERMODE;

	public static bool isPaused;
	public static bool isNear;
	public static bool isLevelComplete;
	public static bool isLevelFail;
	public static bool isLevelSuccessfull;
	public static bool isFreeModeQuit;
	public static bool isEnemyHealthBarShowing;
	public static bool isBtnRestoreSource;
	public static bool isFreeCoinsBtnSource;
	public static bool neverRateUs;
}
