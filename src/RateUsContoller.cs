/*
 * Star-rating buttons whose GameObject name ends in a digit that gives the star count. A click
 * shows that many filled stars, hides the matching empty ones and sets Variables.neverRateUs. Half
 * a second later it opens the store page, saves isRatesUS and removes the RateUs popup.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class RateUsContoller : MonoBehaviour
{
    private GameObject filledStarsPanel;
    private GameObject emptyStarsPanel;

    // Use this for initialization
    void Start()
    {
        // Both panels are looked up by name once, so they must be active in the scene when Start
        // runs.
        filledStarsPanel = GameObject.Find("FilledStars");
        emptyStarsPanel = GameObject.Find("EmptyStars");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BtnOnClick()
    {
        string name = gameObject.name;
        // For example, a button named "Star4" gives 4. A non-digit last character makes
        // GetNumericValue return -1, so neither loop runs.
        int numberOfStar = (int)(char.GetNumericValue(name[name.Length - 1]));

        for (int i = 1; i <= numberOfStar; i++)
        {
            string imageName = "Image" + i.ToString();
            filledStarsPanel.transform.FindChild(imageName).gameObject.SetActive(true);
        }

        for (int j = 1; j <= numberOfStar; j++)
        {
            string imageName = "Image" + j.ToString();
            emptyStarsPanel.transform.FindChild(imageName).gameObject.SetActive(false);
        }

        Invoke("RateUs", 0.5f);
        Variables.neverRateUs = true;
    }

    /// <summary>
    /// Chooses the store link by UserPrefs.isAmazonBuild before saving the flag and removing the
    /// popup.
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
        UserPrefs.Save();
        Destroy(GameObject.FindWithTag("RateUs"));
    }

    void sendRateUsCall()
    {
        Debug.Log("sendRateUsCall");
        Application.OpenURL("market://details?id=com.brilaro.angry.phoenix.revenge");
    }
}
