/*
 * Confirms buying the selected player with coins. Yes plays an effect, subtracts that player's
 * price, unlocks and saves the player, logs it with a 1-based id and refreshes the player
 * selection panels. No only closes.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class PurchaseConfirmationListener : MonoBehaviour
{
    public void onBtnClickYes()
    {
        GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>().InstantiateEffect();
        UserPrefs.totalCoins -= Constants.PLAYER_PRICES[UserPrefs.playerID];
        UserPrefs.playerUnlockArray[UserPrefs.playerID] = true;
        UserPrefs.Save();
        SingletonForScripts<GAManager>.Instance.LogDesignEvent("PlayerSelection:Unlock" + (UserPrefs.playerID + 1));

        PlayerBuyController buyController = GameObject.FindGameObjectWithTag("PlayerSelectionMenu").GetComponent<PlayerBuyController>();
        buyController.setBuyPanel();
        buyController.setTotalCoins();
        buyController.setUpgradePanel();
        Destroy(gameObject);
    }

    public void onBtnClickNo()
    {
        Destroy(gameObject);
    }
}
