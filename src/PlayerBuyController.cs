/*
 * Every panel reads UserPrefs.playerID, so the id must be set before these methods run. The buy
 * button opens a purchase confirmation when the coins cover the price, and otherwise opens the
 * out-of-coins menu.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chosen player's price, upgrades and the coins on the player selection menu, and its buy
/// button.
/// </summary>
public class PlayerBuyController : MonoBehaviour
{
	public GameObject buyPanel;
	public Text priceText;
	public Text totalCoinsText;
	public Text speedText;
	public Text staminaText;
	public Text jumpText;

	public void setBuyPanel ()
	{
		// The buy panel shows only for a locked player; the price text is set either way.
		buyPanel.SetActive (!UserPrefs.playerUnlockArray [UserPrefs.playerID]);
		priceText.text = Constants.PLAYER_PRICES [UserPrefs.playerID].ToString ();
	}

	public void setTotalCoins ()
	{
		totalCoinsText.text = UserPrefs.totalCoins.ToString ();
	}

	public void setUpgradePanel ()
	{
		// Only three players' upgrade values are listed here, so playerID must be 0 to 2.
		float[] speed = { UserPrefs.Item1Speed, UserPrefs.Item2Speed, UserPrefs.Item3Speed };
		float[] stamina = { UserPrefs.Item1Stamina, UserPrefs.Item2Stamina, UserPrefs.Item3Stamina };
		float[] jump = { UserPrefs.Item1Jump, UserPrefs.Item2Jump, UserPrefs.Item3Jump };
		speedText.text = speed [UserPrefs.playerID].ToString ();
		staminaText.text = stamina [UserPrefs.playerID].ToString ();
		jumpText.text = jump [UserPrefs.playerID].ToString ();
	}

	public void OnBuyBtnClick ()
	{
		// Equal coins are enough: with 500 coins and a price of 500, the confirmation opens.
		if (UserPrefs.totalCoins >= Constants.PLAYER_PRICES [UserPrefs.playerID]) {
			Instantiate (Resources.Load ("uGUIMenus/PurchaseConfirmation"));
		} else {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
			Instantiate (Resources.Load ("uGUIMenus/LevelOutOfCoins"));
		}
	}
}
