/*
 * Browses players by stepping UserPrefs.playerID within playerUnlockArray's bounds. The selection
 * camera moves in step, and the buy controller's panels are refreshed. Play saves and moves on
 * only when the current player is unlocked.
 */
using UnityEngine;

/// <summary>
/// Player selection: the previous and next players, seen through the selection camera, and play
/// with an unlocked one.
/// </summary>
public class PlayerChoiceHandler : MonoBehaviour
{
	public PlayerBuyController buyController;
	PlayerSelectionCamera selectionCamera;

	void Start ()
	{
		selectionCamera = (PlayerSelectionCamera)FindObjectOfType (typeof(PlayerSelectionCamera));
		SetPlayer (UserPrefs.playerID);
		buyController.setTotalCoins ();
	}

	public void OnNextBtnClick ()
	{
		if (UserPrefs.playerID < UserPrefs.playerUnlockArray.Length - 1) {
			SetPlayer (UserPrefs.playerID + 1);
			selectionCamera.MoveNext ();
		}
	}

	public void OnPreviousBtnClick ()
	{
		if (UserPrefs.playerID > 0) {
			SetPlayer (UserPrefs.playerID - 1);
			selectionCamera.MoveBack ();
		}
	}

	public void OnPlayBtnClick ()
	{
		if (UserPrefs.playerUnlockArray [UserPrefs.playerID]) {
			UserPrefs.Save ();
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
		}
	}

	/// <summary>
	/// One id feeds playerID, currentPlayer and Constants.HorseIndex, so they stay equal; the
	/// panels read it after that.
	/// </summary>
	void SetPlayer (int id)
	{
		UserPrefs.playerID = id;
		UserPrefs.currentPlayer = id;
		Constants.HorseIndex = id;
		buyController.setBuyPanel ();
		buyController.setUpgradePanel ();
	}
}
