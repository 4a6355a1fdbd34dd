/*
 * Drives the level-complete panel: Awake gathers helper components from the Manager, shows the
 * stars and fades the panel's images and text. Start marks the level successful, raises the unlock
 * counter when the level just finished is the newest unlocked one, saves, and hides or moves
 * buttons for the final level and for free mode. Button callbacks reset the time scale, show an
 * end-of-level ad, set the game state and then load either MenuScene or the gameplay scene through
 * MenuManager. Progress lives in the static UserPrefs fields, which these methods read and change
 * directly.
 */
using UnityEngine;

using UnityEngine.UI;

public class LevelCompleteListener : MonoBehaviour {
	
	GameObject manager;

	public Button btnNext;
	public Button btn_Home;
	public Button btn_retry;
	
	/// <summary>
	/// FadeIn Variables
	/// </summary>
	
	private Image[] Images;
	private Text[]  Text;
	
	FadeInOut fadeInOut;

	public Text TimeText;
	public Text MaxSpeed;
	public Text LevelReward;
	public Text TotalCash;
	Refrences refObj;
	PlayerController player;
	StarsPerLevel stars;
	public Image MiddleStar;
	public Image LeftStar;
	public Image RightStar;

	/// <summary>
	/// Needs a Manager-tagged object that has Refrences, FadeInOut and StarsPerLevel components
	/// already in the scene.
	/// </summary>
	void Awake()
	{
		refObj=GameObject.FindWithTag("Manager").GetComponent<Refrences>();

		fadeInOut = GameObject.FindWithTag ("Manager").GetComponent<FadeInOut> ();
		stars=GameObject.FindWithTag("Manager").GetComponent<StarsPerLevel>();
		stars.ShowStars();
		Images = gameObject.GetComponentsInChildren<Image> ();
		
		Text = gameObject.GetComponentsInChildren<Text> ();
		
		// CrossFade is called twice in a row over the child arrays collected just above, first
		// with zeros and then with ones; the arrays must be filled before these calls.
		fadeInOut.CrossFade(Text,Images, 0f,0f);
		fadeInOut.CrossFade(Text,Images, 1f,1f);	
	}

	void Start () 
	{
		manager = GameObject.FindWithTag("Manager");
		Variables.isLevelSuccessfull = true;

		player = GameObject.FindWithTag("Player").GetComponent<PlayerController>();


		// The counter is compared with currentLevel + 1, so it only advances when the level just
		// finished is the newest unlocked one; replaying an earlier level leaves it unchanged.
		// Example: currentLevel 4 with a counter of 5 raises the counter to 6.
		if (UserPrefs.unlockLevelsArrays[0] == UserPrefs.currentLevel + 1) 
		{
			// Finishing LEVEL_EIGHTEEN itself does not raise the counter.
			if(UserPrefs.currentLevel < Constants.Levels.LEVEL_EIGHTEEN)
			{
				UserPrefs.unlockLevelsArrays[0]++;
				// Reaching exactly 6 schedules the survival-mode popup two seconds later; Invoke
				// finds the method by its string name, so renaming it would break the call without
				// a compile error.
				if(UserPrefs.unlockLevelsArrays[0] == 6)
				{
					Invoke("DelayedSurvivalUnlockPopUp", 2f);
				}

				UserPrefs.lastUnlockedLevel = UserPrefs.unlockLevelsArrays[0];
			}
			

		}

        // Saves whether or not the counter changed.
        UserPrefs.Save();

		// The final level has no Next: its image and interaction are turned off, and Home and
		// Retry are moved to fixed anchored positions in its place.
		if(UserPrefs.currentLevel == Constants.Levels.LEVEL_EIGHTEEN)
		{
			btnNext.GetComponent<Image>().enabled= false;
			btnNext.interactable = false;

			btn_Home.GetComponent<RectTransform>().anchoredPosition=new Vector2(-117f,-211f);
			btn_retry.GetComponent<RectTransform>().anchoredPosition=new Vector2(126f,-211f);
		}

		// Free mode clears and saves isFreeModeAllowedToPlay, leaves only Home on the panel, makes
		// the HUD invisible and click-through, and deactivates the joystick and the
		// PlayerControlHandler object. It needs Hud and Joystick tagged objects to be present.
		if(Variables.currentModeType == Variables.ModeType.FREEMODE)
		{
            UserPrefs.isFreeModeAllowedToPlay = false;
            UserPrefs.Save();

			btnNext.GetComponent<Image>().enabled= false;
			btnNext.interactable = false;

			btn_retry.GetComponent<Image>().enabled= false;
			btn_retry.interactable = false;

			btn_Home.GetComponent<RectTransform>().anchoredPosition=new Vector2(5f,-211f);

			CanvasGroup hudCanvas = GameObject.FindWithTag("Hud").GetComponent<CanvasGroup>();
			hudCanvas.alpha = 0f;
			hudCanvas.blocksRaycasts = false;

			GameObject.FindWithTag("Joystick").SetActive(false);

			FindObjectOfType<PlayerControlHandler>().gameObject.SetActive(false);
		}
	}

	void DelayedSurvivalUnlockPopUp()
	{
		// The static message is set before the prefab is created so the popup finds it already in
		// place.
		SuccessMessageListener.message = SuccessMessageListener.Message.SurvivalModeUnlock;
		Instantiate(Resources.Load("uGUIMenus/SuccessMessage"));
	}
	
	//PublicCallBack Events
	public void onHomeBtnClick()
	{
		// Music is unmuted only when the user setting allows it. Time.timeScale is a global that
		// carries over scene loads, so it is reset to 1 before leaving.
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MODESELECTIONMENU);
		Application.LoadLevel("MenuScene");
	}
	
	public void onRetryBtnClick()
	{
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		// Retry shows the Loading overlay, calls setMissionType again, and lets MenuManager load
		// the scene after a one-second delay, with the coroutine running on this component.
		Instantiate(Resources.Load("uGUIMenus/Loading"));
		Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		
		refObj.setMissionType();

		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1f));
	}	
	
	public void onNextBtnClick()
	{
		// Time scale is reset and the ad shown before NextLevel chooses where to go.
		Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		Instantiate(Resources.Load("uGUIMenus/Loading"));
		NextLevel();
	}
	
	public void onCloseBtnClick()
	{
		if(UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		Time.timeScale = 1;
		
	}
	
	//Private Methods for Chalange ButtonTransition
	void NextLevel()
	{
        // Because the counter elsewhere is compared with currentLevel + 1, this branch runs after
        // the last level of an episode. Example: with levelsPerEpisode at 6, currentLevel 5 gives
        // 5 + 1 = 6 and takes this branch. If currentEpisode is below the array length, the
        // episode flag is set, the level returns to 0 and gameplay reloads; otherwise the player
        // goes to the main menu. currentEpisode itself is not changed here.
        if (UserPrefs.currentLevel + 1 >= Constants.levelsPerEpisode)
		{
			if(UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
			{
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true; //Next Episode Unlocked
				UserPrefs.currentLevel = 0;
                UserPrefs.Save();
                

                refObj.setMissionType();

				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
				StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
			}
            else
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
                Application.LoadLevel("MenuScene");
            }
		}
		else
		{
			// currentLevel stops at LEVEL_EIGHTEEN; once it is there, the same level is loaded
			// again.
			if(UserPrefs.currentLevel < Constants.Levels.LEVEL_EIGHTEEN)
			{
				UserPrefs.currentLevel ++;
			}

            // setMissionType is called after currentLevel changes and before the state change and
            // the scene load.
            refObj.setMissionType();

			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
		}
	}
	
	/// <summary>
	/// Raises the level with the same cap, then goes to the vehicle menu in MenuScene when
	/// MenuManager reports that menu is present, or straight to gameplay otherwise.
	/// </summary>
	void LevelOfNextEp()
	{
		if(UserPrefs.currentLevel < Constants.Levels.LEVEL_EIGHTEEN)
		{
			UserPrefs.currentLevel ++;
		}
		
		if(SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
			Application.LoadLevel("MenuScene");
		}
		else
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
			StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
		}
	}
	
	/// <summary>
	/// Only acts once currentLevel has reached levelsPerEpisode and currentEpisode is below the
	/// array length. It sets that episode flag, writes 6 to the slot before currentEpisode and 1 to
	/// the currentEpisode slot, then saves. currentEpisode must be at least 1 here, since slot
	/// currentEpisode - 1 is written.
	/// </summary>
	void UnlockNextEpisode()
	{
        if (UserPrefs.currentLevel >= Constants.levelsPerEpisode)
		{
			Debug.Log ("Next Episode Unlocked");
			if(UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
			{
                UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true; //Next Episode Unlocked

                UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = 6;
                UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode] = 1;
                UserPrefs.Save();
			}
			
		}
		
	}

}
