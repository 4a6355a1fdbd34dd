/*
 * Ends a level only once. Outside free mode, kills count toward the level's food target. Only the
 * first call of LevelComplete or LevelFail sets the end state and sound and opens its menu. Awake
 * clears the shared completion and proximity flags for the new level.
 */
using UnityEngine;

public class GameOverManager : MonoBehaviour
{
	int kills;
	bool isOver;

	void Awake ()
	{
		Variables.isLevelComplete = false;
		Variables.isNear = false;
	}

	public void EnemyKilled ()
	{
		kills++;
		if (Variables.currentModeType != Variables.ModeType.FREEMODE && kills >= Constants.totalFoodPerLevel [0, UserPrefs.currentLevel]) {
			LevelComplete ();
		}
	}

	public void LevelComplete ()
	{
		if (isOver) {
			return;
		}
		isOver = true;
		Variables.isLevelComplete = true;
		// Until the game is rated, the back key on the level-complete panel asks for a rating.
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, UserPrefs.isRatesUS ? GameManager.GameState.LEVELCOMPLETE : GameManager.GameState.RATEUS);
		GetComponent<Refrences> ().Player.GetComponent<PlayerController> ().LevelComplete = true;
		Instantiate (Resources.Load ("uGUIMenus/LevelComplete"));
	}

	public void LevelFail ()
	{
		if (isOver) {
			return;
		}
		isOver = true;
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELFAIL, GameManager.GameState.TIMEOVER);
		Instantiate (Resources.Load ("uGUIMenus/LevelFail"));
	}
}
