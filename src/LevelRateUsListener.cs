/*
 * Drives a rating popup with star buttons. A star choice fills in that many star images. Three or
 * more stars open the store page after one second; fewer replace the popup's contents with a
 * low-feedback message and remove it two seconds later. The rating and review paths set and save
 * UserPrefs.isRatesUS, while Later only logs and closes; all of them return the game to
 * LEVELCOMPLETE.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class LevelRateUsListener : MonoBehaviour
{
    /// <summary>
    /// Found by tag in Awake; it must hold children named Image1, Image2 and so on for
    /// onStarBtnClick.
    /// </summary>
    private GameObject starsPanel;
    [SerializeField]
    private GameObject[] rateUsObjects;
    [SerializeField]
    private GameObject lowFeedbackText;

    void Awake()
    {
        starsPanel = GameObject.FindWithTag("StarsPanel");
    }

    /// <summary>
    /// Restores whichever audio channels the saved preferences enable.
    /// </summary>
    void AudioCheck()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
    }

    public void OnLaterClick()
    {
        AudioCheck();
        SingletonForScripts<GAManager>.Instance.LogDesignEvent("RateUS:Later");
        Destroy(gameObject);
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELCOMPLETE);
    }

    public void OnReviewClick()
    {
        AudioCheck();
        // RateUs runs half a second later and destroys this popup itself.
        Invoke("RateUs",0.5f);
        UserPrefs.isRatesUS = true;
        UserPrefs.Save();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELCOMPLETE);
    }

	public void onStarBtnClick (int numberOfStar)  
	{
		// Counting from 1 maps star N to the child "ImageN". For example, 3 enables every Image
		// inside Image1, Image2 and Image3.
		for(int i = 1; i <= numberOfStar ; i++)
		{
			string imageName = "Image" + i.ToString();
			Image[] childImages = starsPanel.transform.FindChild(imageName).gameObject.GetComponentsInChildren<Image>();
			for(int j = 0; j < childImages.Length; j++)
			{
				childImages[j].enabled = true;
			}
		}
        // Only three or more stars lead to the store page.
        if (numberOfStar > 2)
		{
            Invoke("RateUs", 1);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELCOMPLETE);
        }
        else
        {
            Invoke("ShowLowRatingText", 1);
        }
        UserPrefs.isRatesUS = true;
        UserPrefs.Save();
    }

    void ShowLowRatingText()
    {
        for (int i = 0; i < rateUsObjects.Length; i++)
        {
            rateUsObjects[i].SetActive(false);
        }
        lowFeedbackText.SetActive(true);
        // The message stays up for two seconds before the popup is removed.
        Invoke("DestroyRateUsPopUp", 2);
    }

    void DestroyRateUsPopUp()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELCOMPLETE);
        Destroy(gameObject);
    }

    /// <summary>
    /// Chooses the store link by UserPrefs.isAmazonBuild. The flag set here is not saved, but both
    /// callers have already saved it.
    /// </summary>
    void RateUs()
    {
        SingletonForScripts<GAManager>.Instance.LogDesignEvent("RateUS:Rate");
        if (UserPrefs.isAmazonBuild)
        {
            Application.OpenURL("http://amzn.to/1TgTSkM");
        }
        else
        {
            Application.OpenURL("market://details?id=com.brilaro.angry.phoenix.revenge");
        }
        UserPrefs.isRatesUS = true;
        Destroy(gameObject);
    }

    void sendRateUsCall()
    {
        Debug.Log("sendRateUsCall");
        Application.OpenURL("market://details?id=com.brilaro.angry.phoenix.revenge");
    }
}
