/*
 * Asks whether the player wants to rate. Yes replaces this dialog with the LevelRateUs popup from
 * Resources. No restores audio per preferences, sets and saves isRatesUS and returns to
 * LEVELCOMPLETE.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class RateUsConfirmationListener : MonoBehaviour
{
    public void onBtnYes()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

        Instantiate(Resources.Load("uGUIMenus/LevelRateUs"));
        Destroy(gameObject);
    }

    public void onBtnNo()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        UserPrefs.isRatesUS = true;
        UserPrefs.Save();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELCOMPLETE);
        Destroy(gameObject);
    }
}
