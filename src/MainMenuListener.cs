using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu: settings, free coins by a video ad, rate us and the store.
/// </summary>
public class MainMenuListener : MonoBehaviour
{
	public Text[] Text;
	public Image[] Images;

	void Awake ()
	{
		Text = GetComponentsInChildren<Text> ();
		Images = GetComponentsInChildren<Image> ();
	}

	public void OnSettingsBtnClick ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);
		Instantiate (Resources.Load ("uGUIMenus/LevelSettings"));
	}

	public void OnFreeCoinsBtnClick ()
	{
		Variables.isFreeCoinsBtnSource = true;
		UnityAdsHelper.ShowAd ("rewardedVideoZone");
	}

	public void OnRateUsBtnClick ()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		Instantiate (Resources.Load ("uGUIMenus/RateUs"));
	}

	public void OnStoreBtnClick ()
	{
		// The store's back rebuilds this menu, so it goes now.
		Destroy (gameObject);
		SingeltonBase<MenuManager>.Instance.OpenStore ();
	}
}
