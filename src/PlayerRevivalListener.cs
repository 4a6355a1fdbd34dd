/*
 * Pauses play for a revival popup: Awake hides the joystick, sets time scale to 0, logs the death
 * with a 1-based level number and mutes whichever audio the preferences enable. Revive via ad sets
 * the static isRevivalBtnSource flag, resumes time and shows a rewarded ad. Start Over resumes
 * time, restores audio and reloads the current scene.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class PlayerRevivalListener : MonoBehaviour
{
    public static bool isRevivalBtnSource;

    public static bool isRevivalPopUpCalled;

    private GameObject joystick;

	void Awake()
	{
        // The joystick must carry the Joystick tag, because ToggleJoystick uses this reference.
        joystick = GameObject.FindWithTag("Joystick");
        ToggleJoystick(false);
        SetTimeScale(0);
        SingletonForScripts<GAManager>.Instance.LogDesignEvent("GamePlay:PlayerDeathInLevel" + (UserPrefs.currentLevel + 1));
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.MuteSound();
        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.MuteMusic();
    }

	public void AdBasedRevivePlayer()
	{
        isRevivalBtnSource = true;
        SetTimeScale(1);
        UnityAdsHelper.ShowAd("rewardedVideoZone");
    }

	public void StartOver()
	{
        SetTimeScale(1);
        if (UserPrefs.isSound)
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void ToggleJoystick(bool toggle)
    {
        joystick.SetActive(toggle);
    }

    void SetTimeScale(float val)
    {
        Time.timeScale = val;
    }
}
