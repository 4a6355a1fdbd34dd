/*
 * Drives a quest-complete panel whose buttons share this script and branch on their own GameObject
 * name. Start shows one group of share buttons according to whether recording is available, shows
 * the share panel until the Twitter gem has been awarded, and starts a repeating punch animation
 * on the share image. A click may first show an ad, then resumes play, restarts, returns home or
 * opens a social page.
 */
using UnityEngine;
using System;

using UnityEngine.UI;

public class QuestCompleteListener : MonoBehaviour {

	GameObject manager;
	GameObject Share;

	void Start () {
        // Found by name, not by tag; Share must exist before PunchLogo animates it.
        manager = GameObject.Find("Manager");
        Share = GameObject.Find("img_Share");

        PunchLogo();

		// When recording is available, the Facebook and Twitter buttons are hidden and made
		// unclickable. The last button is hidden only when it is not, so only one group is shown
		// at a time.
		if(gameObject.name.Equals("btn_Facebook") && UserPrefs.canRecord)
		{
			CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
			canvasGroup.alpha = 0f;
			canvasGroup.interactable = false;
			canvasGroup.blocksRaycasts = false;
		}
		if(gameObject.name.Equals("btn_Twitter"))
		{
			if(UserPrefs.canRecord)
			{
				CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
				canvasGroup.alpha = 0f;
				canvasGroup.interactable = false;
				canvasGroup.blocksRaycasts = false;
			}

			// The share panel becomes visible only while the Twitter gem reward has not been
			// given.
			if(!UserPrefs.gemAwardedOnTwitterShare)
			{
				GameObject sharePanel = GameObject.Find("img_Share");
				sharePanel.GetComponent<CanvasGroup>().alpha = 1f;
			}
		}
		if(gameObject.name.Equals("btn_Everyplay") && !UserPrefs.canRecord)
		{
			CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
			canvasGroup.alpha = 0f;
			canvasGroup.interactable = false;
			canvasGroup.blocksRaycasts = false;
		}
	}
	
	public void OnBtnClick()
	{
        // An ad is shown only when the six challenge counters add up to more than 1. For example,
        // 1+0+0+0+0+0 shows none, and 1+1+0+0+0+0 shows one.
        if ((UserPrefs.currentChallenge1 + UserPrefs.currentChallenge2 + UserPrefs.currentChallenge3 + UserPrefs.currentChallenge4 +
        UserPrefs.currentChallenge5 + UserPrefs.currentChallenge6) > 1)
        {
            SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
        }
		if(name.Equals("btn_Resume") || name.Equals("btn_Cancel") || name.Equals("btn_Next"))
		{
			Destroy(GameObject.FindWithTag("QuestComplete"));	
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		}
		else if(name.Equals("btn_Restart"))
		{
			Destroy(GameObject.FindWithTag("QuestComplete"));
			// Restart loads scene index 2 from the build settings, while Home loads by name.
			Application.LoadLevel(2);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		}
		else if(name.Equals("btn_Home"))
		{
			// Sound state NONE is set before the panel is destroyed and the menu loaded, and the
			// click sound with MAINMENU after it.
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			Destroy(GameObject.FindWithTag("QuestComplete"));
			Application.LoadLevel("MenuScene");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MAINMENU);
		}
		else if(name.Equals("btn_Facebook"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SingletonForScripts<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
			ShowFacebook();
		}
		else if(name.Equals("btn_Twitter"))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			ShowTwitter();
		}
		else if(name.Equals("btn_Everyplay"))
		{

		}
	}

    public void PunchLogo()
    {
        // Schedules its next run 2.5 seconds ahead before punching Share's scale for 2 seconds, so
        // the punch repeats as long as this component exists.
        this.Invoke("PunchLogo", 2.5f);
        iTween.PunchScale(Share, new Vector3(1.5f, 1.5f, 1.5f), 2f);
    }
	void ShowFacebook()
	{
		// The fan flag is set when the page is opened, not confirmed afterwards.
		UserPrefs.isFbFan = true;
		Application.OpenURL("http://www.facebook.com/100000000000001");
	}
	void ShowTwitter()
	{
		UserPrefs.isTwitterAnnouncer = true;
		Application.OpenURL("http://www.twitter.com/Brilaro");
	}
	
}
