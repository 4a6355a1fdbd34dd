/*
 * Shows the out-of-coins popup. On wake it counts the unlocked players in
 * UserPrefs.playerUnlockArray, and that count selects both the displayed price and the package
 * bought. Get More reads GameManager's previous state, destroys the menu object that matches it,
 * re-enters that state and then switches to STORE, so the store is entered straight from the
 * origin state. Cancel and Buy close the popup and return GameManager to its previous state.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class LevelOutofCoinsListener : MonoBehaviour
{
    public Text buy_price;
    /// <summary>
    /// Number of unlocked players; it is computed once in Awake and read again by onBuyBtnClick.
    /// </summary>
    private int count;

    private void Awake()
	{
        // For example, [true, false, true] gives a count of 2, which selects the lower price and
        // the second package.
        for (int i = 0; i < UserPrefs.playerUnlockArray.Length; i++)
        {
            if (UserPrefs.playerUnlockArray[i])
                count++;
        }

        // A count of 0 or 1 falls to the higher price.
        if (count > 1)
            buy_price.text = "$0.99 ?";
        else
            buy_price.text = "$2.99 ?";

    }
  
   public void OnHomeBtnClick()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
        Application.LoadLevel("MenuScene");
    }

	public void OnCancelBtnClick()
	{
        Close();
	}

    /// <summary>
    /// Repeats the Awake test on count, so the package bought matches the price shown. Close runs
    /// as soon as PurchasePackage returns.
    /// </summary>
    public void onBuyBtnClick()
    {
        if (count > 1)
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.angry.phoenix.revenge.package2");
        else
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.angry.phoenix.revenge.package1");
        Close();
    }

	public void OnGetMoreBtnClick()
	{
        // Each branch compares GetPreviousGameState with one origin state; unmatched states fall
        // through to the final else.
        if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.CRASHED)
        {
            // Only the crashed and time-over branches log an analytics event, and the event name
            // records which screen the player came from.
            SingletonForScripts<GAManager>.Instance.LogDesignEvent("PlayArea:LevelCrash:Store");
            Destroy(GameObject.FindWithTag("LevelOutOfCoins"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.CRASHED);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        }
        else if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.TIMEOVER)
        {
            SingletonForScripts<GAManager>.Instance.LogDesignEvent("PlayArea:LevelTimeUp:Store");
            Destroy(GameObject.FindWithTag("LevelOutOfCoins"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.TIMEOVER);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        }
        else if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.VEHICLESELECTIONMENU)
        {
            // This branch, like the episode and level selection branches, destroys the origin menu
            // but leaves the LevelOutOfCoins object in place.
            Destroy(GameObject.FindWithTag("VehicleSelectionMenu"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        }
        else if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.PLAYERSELECTIONMENU)
        {
            Destroy(GameObject.FindWithTag("PlayerSelectionMenu"));
            Destroy(GameObject.FindWithTag("LevelOutOfCoins"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PLAYERSELECTIONMENU);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        }
        else if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.EPISODEMENU)
        {
            Destroy(GameObject.FindWithTag("EpisodeMenu"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.EPISODEMENU);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        }
        else if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.LEVELSELECTIONMENU)
        {
            Destroy(GameObject.FindWithTag("LevelSelectionMenu"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        }
        else if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.EVOLVEMENU)
        {
            Destroy(GameObject.FindWithTag("EvolveMenu"));
            Destroy(GameObject.FindWithTag("LevelOutOfCoins"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.EVOLVEMENU);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        }
        else if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.FAMILYMENU)
        {
            Destroy(GameObject.FindWithTag("FamilyMenu"));
            Destroy(GameObject.FindWithTag("LevelOutOfCoins"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.FAMILYMENU);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        }
        else
        {
            // With no known origin, only the popup is removed before the store opens.
            Destroy(GameObject.FindWithTag("LevelOutOfCoins"));
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
        }
    }

    /// <summary>
    /// Returns to whatever state GameManager recorded before the popup. This path is shared by
    /// Cancel and Buy.
    /// </summary>
    public void Close()
	{
        Destroy(GameObject.FindWithTag("LevelOutOfCoins"));
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
	}
}
