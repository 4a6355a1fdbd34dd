using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level buttons of the current episode on the main menu; a level's lock shows until it is
/// unlocked.
/// </summary>
public class LevelSelectionMenuListener : MonoBehaviour
{
	public Image glowImage;
	public Button[] levelButtons;

	void Start ()
	{
		setLevelButtons ();
	}

	public void setLevelButtons ()
	{
		for (int i = 0; i < levelButtons.Length; i++) {
			levelButtons [i].transform.FindChild ("Lock").gameObject.SetActive (i >= UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1]);
		}
	}

	public void OnLevelBtnClick (int level)
	{
		UserPrefs.currentLevel = level;
		if (level < UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1]) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			Instantiate (Resources.Load ("uGUIMenus/LevelObjective"));
		} else {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOCKEDLEVELUNLOCK);
			Instantiate (Resources.Load ("uGUIMenus/LockedLevelSkip"));
		}
	}
}
