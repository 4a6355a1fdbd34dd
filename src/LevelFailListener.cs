/*
 * Runs the level-failed popup: on creation it fades its own UI in, hides the in-game HUD, flags
 * the level as failed and stops game time two seconds later. Every button handler restores music
 * and sound according to the saved preferences and sets time back to normal speed before acting.
 * Four of the five also request an end-of-level ad. They differ in where they lead: the menu
 * scene, a reload of the level, the next level, or simply closing the popup. The skip path reads
 * the episode and level unlock tables in UserPrefs to decide whether the next level or episode may
 * be entered, and it saves progress when an episode advances.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class LevelFailListener : MonoBehaviour
{

    private GameObject manager;
    private Image[] Images;
    private Text[] Text;
    private FadeInOut fadeInOut;
    /// <summary>
    /// Refrences component on the Manager-tagged object, used here to hide the HUD and to set up
    /// the mission before a level is loaded again.
    /// </summary>
    private Refrences refObj;
    private EventHandler eth;


    private void Awake()
    {
        refObj = GameObject.FindWithTag("Manager").GetComponent<Refrences>();
        fadeInOut = GameObject.FindWithTag("Manager").GetComponent<FadeInOut>();
        Images = GetComponentsInChildren<Image>();
        Text = GetComponentsInChildren<Text>();
        // The zero-duration call snaps the popup to its starting value, so the next call fades in
        // from there rather than from whatever alpha the prefab was saved with.
        fadeInOut.CrossFade(Text, Images, 0f, 0f);
        fadeInOut.CrossFade(Text, Images, 1f, 1f);
        // Hides the HUD and controls while the popup covers the level.
        refObj.ShowHudAndControls(false, 0f);
    }

    // Use this for initialization
    private  void Start()
    {
        manager = GameObject.FindWithTag("Manager");
        // Global flag readable by other scripts; nothing in this class clears it.
        Variables.isLevelFail = true;
        // Leaves two seconds of game time before play freezes, which is longer than the one-second
        // fade requested in Awake.
        Invoke("FreezeTime", 2);

        // The event name uses the 1-based level number, so a currentLevel of 4 logs
        // "GamePlay:LevelTimeOut5".
        SingletonForScripts<GAManager>.Instance.LogDesignEvent("GamePlay:LevelTimeOut" + (UserPrefs.currentLevel + 1));
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource();
    }

    private void FreezeTime()
    {
        // Time.timeScale is global and survives scene loads, which is why every button handler
        // below sets it back to 1 before leaving the popup.
        Time.timeScale = 0;
    }
    /// <summary>
    /// Goes back to the menu scene in the mode selection state.
    /// </summary>
    public void onHomeBtnClick()
    {
        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
        Time.timeScale = 1;
        Destroy(GameObject.FindWithTag("LevelFail"));
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MODESELECTIONMENU);
        Application.LoadLevel("MenuScene");
    }

    /// <summary>
    /// Restarts the current level: the popup and the HUD are both removed, and the mission is set
    /// up again for the unchanged currentLevel before MenuManager's LoadScene coroutine runs with
    /// 1.0f.
    /// </summary>
    public void onRetryBtnClick()
    {
        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
        Time.timeScale = 1;
        Destroy(GameObject.FindWithTag("LevelFail"));
        Destroy(GameObject.FindWithTag("Hud"));
        refObj.setMissionType();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
        StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1.0f));
    }

    /// <summary>
    /// Unlike the other handlers, this one leaves the popup in place and passes the decision to
    /// ShowSkipMenu.
    /// </summary>
    public void onSkipBtnClick()
    {
        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
        Time.timeScale = 1;
        ShowSkipMenu();
    }

    public void onUpgradeBtnClick()
    {
        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
        Time.timeScale = 1;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PLAYERSELECTIONMENU);
        Application.LoadLevel("MenuScene");
    }
    /// <summary>
    /// Resumes play without an ad or a state change; only the popup is removed.
    /// </summary>
    public void onCloseBtnClick()
    {
        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        Time.timeScale = 1;
        Destroy(GameObject.FindWithTag("LevelFail"));
    }


    private void switchMenu() 
    {

    }
    /// <summary>
    /// Chooses one of three outcomes. For example, with levelsPerEpisode = 10 and currentLevel = 4,
    /// the else branch runs and compares 5 with the current episode's entry in unlockLevelsArrays.
    /// If that entry is 7, NextLevel runs; if it is 5, the locked-level prompt appears instead.
    /// </summary>
    private void ShowSkipMenu()
    {
        // currentLevel is 0-based, so currentLevel + 1 is the level number shown to the player;
        // this branch runs only when that number is past the episode's level count.
        if (UserPrefs.currentLevel + 1 > Constants.levelsPerEpisode)
        {
            // episodeUnlockArray[currentEpisode] refers to the following episode, because the
            // current one sits at currentEpisode - 1 in unlockLevelsArrays.
            if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length && UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] == false)
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
            }
            else
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                Application.LoadLevel("MenuScene");
            }
        }
        else
        {
            // Requires currentEpisode to be at least 1, since the table is read at currentEpisode
            // - 1.
            if (UserPrefs.currentLevel + 1 < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1])
            {
                NextLevel();
            }
            else
            {
                // The tag check keeps repeated clicks from stacking several LockedLevelSkip
                // popups.
                if (!GameObject.FindGameObjectWithTag("LockedLevelSkip"))
                    Instantiate(Resources.Load("uGUIMenus/LockedLevelSkip"));
            }
        }
    }

    /// <summary>
    /// Advances progress either to the next level in the same episode or to the first level of the
    /// next episode, and falls back to the main menu after the last episode.
    /// </summary>
    public void NextLevel()
    {
        if (UserPrefs.currentLevel + 1 > Constants.levelsPerEpisode)
        {
            if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
            {
                // Marks the next episode unlocked, moves to it and saves before any scene load, so
                // the progress is kept even if loading is interrupted.
                UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
                UserPrefs.currentEpisode++;
                UserPrefs.currentLevel = 0;
                UserPrefs.Save();
                // LevelOfNextEp increments currentLevel again, so the new episode is entered at
                // index 1 rather than the 0 set just above.
                LevelOfNextEp();
            }
            else
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                Application.LoadLevel("MenuScene");
            }
        }
        else
        {
            // The increment comes before setMissionType so the mission is built for the new level.
            UserPrefs.currentLevel++;
            refObj.setMissionType();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene());
        }
    }

    /// <summary>
    /// Opens vehicle selection first when MenuManager reports that menu is present; otherwise it
    /// loads gameplay directly.
    /// </summary>
    private void LevelOfNextEp()
    {
		UserPrefs.currentLevel++;
        if (SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent)
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
            Application.LoadLevel("MenuScene");
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene());
        }
    }

    /// <summary>
    /// Once currentLevel has reached the episode's level count, and another episode exists, this
    /// marks that episode unlocked, writes fixed entries into unlockLevelsArrays for the current
    /// and next episode, and saves.
    /// </summary>
    private void UnlockNextEpisode ()
    {
        if (UserPrefs.currentLevel >= Constants.levelsPerEpisode)
        {
            Debug.Log("Next Episode Unlocked");
            if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
            {
                UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
                UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = 6;
                UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode] = 1;
                UserPrefs.Save();
            }
        }
    }
}
