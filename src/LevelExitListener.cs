/*
 * Runs the in-game pause and exit panel. Awake fades the panel in, makes sure a ReferenceScript
 * exists, and sets the sound and music button sprites from the saved settings. Start freezes play:
 * it blocks taps, disables DragonController, fills the objective text, hides the HUD, mutes audio
 * and sets timeScale to 0. Every handler that closes the panel first reapplies the saved audio
 * settings and resets timeScale to 1, then resumes play, reloads the level or goes to the menus.
 * Several handlers, and parts of Start, branch on this GameObject's name, so each button carrying
 * the script can behave differently.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelExitListener : MonoBehaviour {
    #region PUBLIC_VARIABLES

    /// <summary>
    /// Receives GoBack = true when BtnOnClick resumes play.
    /// </summary>
    public Animator MainPanel;

    #endregion

    GameObject manager;
	Refrences refObj;
	/// <summary>
	/// Filled with the first child Scrollbar in Awake; its value becomes the player's turnSpeed.
	/// </summary>
	private Scrollbar TiltSensitivityBar;
	
	private Image[] Images;
	private Text[]  Text;
	
	FadeInOut fadeInOut;
	EventHandler handle;


	[SerializeField]
	private Text ObjectiveText;
	
	ReferenceScript references;
	
	GameObject btnMusic;
	GameObject btnSound;

    /// <summary>
    /// Cached from the Player in Awake so the AnyButtonPress setters do not search again.
    /// </summary>
    TapControl tapObj;

	void Awake()
	{
        // Awake needs Player, Hud and Manager tagged objects in the scene, plus objects tagged
        // btnMusic and btnSound, which the sprite setup below uses.
        tapObj = GameObject.FindWithTag("Player").GetComponent<TapControl>();
		
		handle = GameObject.FindWithTag ("Hud").GetComponent<EventHandler> ();
		
		
		
		
		Images = gameObject.GetComponentsInChildren<Image> ();
		
		Text = gameObject.GetComponentsInChildren<Text> ();
		
		fadeInOut = GameObject.FindWithTag ("Manager").GetComponent<FadeInOut> ();
		fadeInOut.CrossFade(Text,Images, 0f,0f);
		// The panel is faded with 0 and 0, then with 1 and 0.5, over the children collected above.
		fadeInOut.CrossFade(Text,Images, 1f,0.5f);
		
		TiltSensitivityBar = gameObject.GetComponentInChildren<Scrollbar>();
		
		btnMusic = GameObject.FindWithTag("btnMusic");
		btnSound = GameObject.FindWithTag("btnSound");
		
		// Reuses an existing Referrer object, or creates one from Resources, so that a
		// ReferenceScript is there for the sprite lookups below.
		if(GameObject.FindWithTag("Referrer") == null)
		{
			GameObject refs =((GameObject)Instantiate(Resources.Load("Referrer")));
			references = refs.GetComponent<ReferenceScript>();	
		}
		else
		{
			references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}
		
		// Both button sprites follow the saved settings before the user touches them.
		if (!UserPrefs.isSound) 
		{
			btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-off");
		}
		else{
			btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-on");
		}
		
		if(!UserPrefs.isMusic) 
		{
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
		}
		else{
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
		}
	}

	void Start () 
	{
        // Input is frozen at once: taps are blocked and DragonController is disabled. BtnOnClose
        // and the resume branch of BtnOnClick undo both.
        GameObject.FindWithTag("Player").GetComponent<TapControl>().BlockTap();
		GameObject.FindWithTag("Player").GetComponent<DragonController>().enabled = false;
		// ObjectiveText is optional. In career mode it shows the Hurdles_per_Level entry at
		// currentLevel, so currentLevel must be a valid index there.
		if (ObjectiveText && Variables.currentModeType == Variables.ModeType.CAREERMODE) 
		{
			ObjectiveText.text = "" + Constants.Hurdles_per_Level[UserPrefs.currentLevel];
		} 
		else if (ObjectiveText && Variables.currentModeType == Variables.ModeType.FREEMODE) 
		{
			ObjectiveText.text = "Kill anything in sight";
		}
		refObj=GameObject.FindWithTag("Manager").GetComponent<Refrences>();
        refObj.ShowHudAndControls(false, 0f);

		manager = GameObject.FindWithTag ("Manager");

		// Only the instance named btnCancel logs the start event and enables the submenu
		// background; only btn_Restart shows an ad when it starts.
		if (name.Equals("btnCancel")) 
		{
			SingletonForScripts<GAManager>.Instance.LogDesignEvent("Gameplay:LevelExitStart");
			SingeltonBase<SubMenuManager>.Instance.EnableBackground();
		}
		if(name.Equals("btn_Restart"))
		{
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		}

        Variables.isPaused = true;
			
		// Audio is muted only if it is currently enabled. With timeScale at 0, scaled time and
		// physics stop until a handler sets it back to 1.
		if (UserPrefs.isSound) 
		{
            SingeltonBase<SoundManager>.Instance.MuteSound();
		} 
        if (UserPrefs.isMusic) 
		{
            SingeltonBase<SoundManager>.Instance.MuteMusic();
		} 
		Time.timeScale = 0;
	}
	
	//PublicCallBack Events
	public void onHomeBtnClick()
	{
        // Start muted only the enabled channels, so each handler reapplies both saved settings,
        // unmuting or muting each one.
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }

		Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		
		// Free mode clears and saves its play flag, logs an event, sets isFreeModeQuit and calls
		// LevelCompleted on Refrences, then removes the LevelExit panel if it exists. Career mode
		// goes straight to the mode selection menu, and any other mode only has its time and audio
		// restored.
		if(Variables.currentModeType.Equals(Variables.ModeType.FREEMODE))
		{
            UserPrefs.isFreeModeAllowedToPlay = false;
            UserPrefs.Save();

			SingletonForScripts<GAManager>.Instance.LogDesignEvent("Gameplay:FreeModeEnded");
			Variables.isFreeModeQuit = true;
			GameObject.FindWithTag("Manager").GetComponent<Refrences>().LevelCompleted();
			if(GameObject.FindWithTag("LevelExit")) 
			{
				Destroy (GameObject.FindWithTag("LevelExit")); 
			}
		}
		else if(Variables.currentModeType.Equals(Variables.ModeType.CAREERMODE))
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MODESELECTIONMENU);
			Application.LoadLevel("MenuScene");
		}
	}
	
	public void onRetryBtnClick()
	{
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }
		// The Loading overlay goes up before the mission is reset and MenuManager loads the scene
		// after one second.
		Instantiate(Resources.Load("uGUIMenus/Loading"));
		
		Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		
		refObj.setMissionType();
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(1f));
	}	
	
	public void onNextBtnClick()
	{
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }

		// CrossFade runs with 1 and 0.5, and the main menu scene load is requested in the same
		// call.
		fadeInOut.CrossFade(Text,Images, 1f,0.5f);
		
		Time.timeScale = 1;
		
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.MAINMENU);
		Application.LoadLevel("MenuScene");
	}
	
	public void BtnOnClose()
	{
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }
        
		// Taps come back through Invoke by method name one second later, timed in scaled time,
		// which the next step puts back to 1.
		GameObject.FindWithTag("Player").GetComponent<DragonController>().enabled = true;
		GameObject.FindWithTag("Player").GetComponent<TapControl>().Invoke("UnBlockTap",1.0f);

        Time.timeScale = 1;
		Variables.isPaused = false;
		// PauseResume is optional on the Manager; it is unfrozen and resumed only when present.
		if(manager.GetComponent<PauseResume>())
		{
			manager.GetComponent<PauseResume>().UnFreeze();
			manager.GetComponent<PauseResume>().resumeGame();
		}

        // The HUD is shown with 1f before the panel tagged LevelExit is destroyed and the state
        // returns to GAMEPLAY.
        refObj.ShowHudAndControls(true, 1f);
		Destroy (GameObject.FindWithTag("LevelExit")); 
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		
	}
	
	/// <summary>
	/// Only the saved flag and the sprite change here; the actual mute or unmute happens when a
	/// closing handler reapplies the setting.
	/// </summary>
	public void SetSound() //BtnSound Changed
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		if (UserPrefs.isSound) 
		{
			UserPrefs.isSound = false;
			btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-off");
		}
		else{
			UserPrefs.isSound = true;
			btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-on");
		}
		
        UserPrefs.Save();
	}
	
	public void SetMusic() //BtnMusic Changed
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		// Same toggle as SetSound, applied to music.
		if(UserPrefs.isMusic )
		{
			UserPrefs.isMusic=false;
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
		}
		else
		{
			UserPrefs.isMusic = true;
			btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
		}
        UserPrefs.Save();
	}
	
	//Button Events for Pausing
	public void BtnOnClick()
	{
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteSound();
        }
        if (UserPrefs.isMusic)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        else
        {
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }
		// Resume and No_Btn share one path, much like BtnOnClose, but they reach DragonController
		// through refObj.Player, also set GoBack, and do not touch PauseResume.
		if(name.Equals("btn_Resume") || name.Equals("No_Btn"))
		{
            GameObject.FindWithTag("Player").GetComponent<TapControl>().Invoke("UnBlockTap",1.0f);
			refObj.Player.GetComponent<DragonController>().enabled = true;
			Time.timeScale = 1;
			Variables.isPaused = false;
            MainPanel.SetBool("GoBack", true);
            refObj.ShowHudAndControls(true, 1f);
			Destroy (GameObject.FindWithTag("LevelExit")); 
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		}
		else if(name.Equals("btn_Restart"))
		{
			// The requested load of phoenix_env takes effect after the current frame, so the state
			// change and setMissionType after it still run in this scene.
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
			
			Time.timeScale = 1;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			Variables.isPaused = false;
			Application.LoadLevel("phoenix_env");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);

			refObj.setMissionType();
		}
		else if(name.Equals("btn_Home"))
		{
			// Sound state is set to NONE before MenuScene is requested, and the click sound with
			// MAINMENU after it.
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
			Variables.isPaused = false;
			Destroy(GameObject.FindWithTag("LevelExit"));
			// As in BtnOnClose, PauseResume is only called when the Manager has it.
			if(manager.GetComponent<PauseResume>())
			{
				manager.GetComponent<PauseResume>().UnFreeze();
				manager.GetComponent<PauseResume>().resumeGame();
			}
			Time.timeScale = 1;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			Application.LoadLevel("MenuScene");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		}
		else if(name.Equals("btn_LevelSelection"))
		{
			// Only the time scale and state change here; no scene is loaded and the panel stays.
			Time.timeScale = 1;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MAINMENU);
		}
	}
	
	
	
	
	///Call Back to TiltSensitivity
	public void TiltSensitivityChanged()
	{
		// turnSpeed takes the raw scrollbar value, which Unity keeps between 0 and 1.
		refObj.Player.GetComponent<PlayerController>().turnSpeed = TiltSensitivityBar.value;
	}
	
	
	
	public void CrossFadeAlpha()
	{
	}


    /// <summary>
    /// These two set the AnyButtonPress flag on the TapControl cached in Awake, so UI events can
    /// switch it off or on.
    /// </summary>
    public void AnyButtonPressFalse()
    {
        tapObj.AnyButtonPress = false;
    }

    public void AnyButtonPressTrue()
    {
        tapObj.AnyButtonPress = true;
    }
}
