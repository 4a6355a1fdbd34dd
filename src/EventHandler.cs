using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RAIN.Core;
using UnityEngine.UI;

/// <summary>
/// EventHandler class is the main class which manages all UI/HUD events of the 
/// game.    
/// </summary>
/// <remarks>
/// It takes care of the events that are fired when a player presses the HUD buttons, 
/// the level timer runs out, enemy or player health changes, or the level is paused.
/// </remarks>
public class EventHandler : MonoBehaviour 
{
	private PlayerDetection[] allAIPlayersUsingPlayerDetection;
	private AIRig[] SkeltonMonstersAI;
	private GameObject[] SkeltonMosnters;

	///<summary> 
	/// Holds the enemy images which are shown as the background of the 
	/// enemy health bar.
	/// </summary>
	public Sprite[] enemyImages;
	
	///<summary> 
	/// Holds the text which displays the remaining level time on the hud.
	/// </summary>
	public Text levelTimer;
	private PreviewingLevels previewingLevels;
	
	///<summary> 
	/// Keeps a reference to the player object.
	/// </summary>
	private GameObject player;
	private PlayerController playerController;
	private DragonController dragonController;

	///<summary>
	/// Shows the image until all hud items have beeen found
	/// </summary>
	[SerializeField]
	public GameObject LoadingImage;
	
	//Used for displaying current stamina 
	public Image  staminaBar;

	//Used for displaying current speed
	public Image speedBar;

	//Used for enabling/disabling the land attack button
	public GameObject landAttackBtn;

	//Used for tracking of the snapShot
	private bool snapshotTaken;

	//Used for controlling the status of the ads on HUD
	int adsStatus;

	//Used for getting the refrences of the hame objects
	Refrences refrencesObj;
	
	///<summary>
	///Used to track if the fast, slow or fire breath button is pressed.
	///</summary>
	[HideInInspector]
	public bool isFastBtnPressed, isSlowBtnPressed, isAttackBtnPressed;

	//Used to track the condition for event occurence, as anf event should
	//not occur more than once.
	int isEventFired;

	//Used to keep track of the original speed, used in setting the horse speed
	float originalSpeedBarFillAmount;

	int random, previousRandom;

	///<summary>
	///Holds the values which are used for increasing or deacreasing the 
	///stamian status according to the horse speed.
	///</summary>
	float staminaDecreaseFactor, staminaIncreaseFactor;
	private float speedDecreaseFactor = 0.04f;
	private float speedIncreaseFactor = 0.04f;
	public float originalSpeed, fastBtnSpeed, slowBtnSpeed;
	private float normalStaminaIncreaseFactor = 0.008f;
	public GameObject SpeedUpPopUp, SpeedDown, StaminaSpeed;
	
	///<summary>
	///Display the enemy health bar.
	///</summary>
	public CanvasGroup enemyHealthPanel;
	public Image enemyHealthBar, enemyHealthBarBG;
	
	///<summary>
	///Keeps track for the playe's health bar.
	///</summary>
	public Image playerHealthBar;

	private MotionBlur motionBlur;
	private Image[] LoadingImages;
	private Text[] LoadingText;
	private FadeInOut fadeInOut;

	[HideInInspector]
	public Image[] Images;
	[HideInInspector]
	public Text[] Text;
	private float currLevelTime;

	void Awake()
	{
		PlayerRevivalListener.isRevivalPopUpCalled = false;
		PlayerRevivalListener.isRevivalBtnSource = false;

		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE, GameManager.GameState.GAMEPLAY);
		
		previewingLevels = GameObject.FindWithTag("Manager").GetComponent<PreviewingLevels>();
		
		LoadingImage.SetActive (true);

		LoadingImages = LoadingImage.GetComponentsInChildren<Image> ();
		LoadingText = LoadingImage.GetComponentsInChildren<Text> ();

		fadeInOut = GameObject.FindWithTag ("Manager").GetComponent<FadeInOut> ();

		hideEnemyHealthBar();
	}

	void Start()
	{
		gameOver = GameObject.FindWithTag ("Manager").GetComponent<GameOverManager>();
		currLevelTime = Constants.levelTime[UserPrefs.currentLevel];

		Time.timeScale = 1;

		Images = GetComponentsInChildren<Image> ();
		Text = GetComponentsInChildren<Text> ();

		fadeInOut.CrossFade (Text, Images, 0.0f, 0.0f);

		refrencesObj = FindObjectOfType<Refrences> ();

		player = GameObject.FindWithTag("Player");
		dragonController = player.GetComponent<DragonController> ();
		
		Invoke ("getPlayer", 0.01f);
		Invoke ("DisbaleAfterSec", 0.5f);
		GetSkeltonMonsterAI();
	}
	
	public float GetCurrentGameTime()
	{
		return currLevelTime;
	}
	
	///<summary>
	///Get the player component.
	///</summary>
	void getPlayer()
	{
		player = GameObject.FindWithTag("Player");
		
		
		if (Constants.HorseIndex == 0) 
		{
			originalSpeedBarFillAmount = (UserPrefs.Item1Speed / 11f);	
			staminaDecreaseFactor = (0.1f / UserPrefs.Item1Stamina);
			staminaIncreaseFactor = (UserPrefs.Item1Stamina / 100);
		}

		else if (Constants.HorseIndex == 1) 
		{
			originalSpeedBarFillAmount = (UserPrefs.Item2Speed / 11f);
			staminaDecreaseFactor = (0.1f / UserPrefs.Item2Stamina);
			staminaIncreaseFactor = (UserPrefs.Item2Stamina / 100);
		}
		
		else if (Constants.HorseIndex == 2) 
		{
			originalSpeedBarFillAmount = (UserPrefs.Item3Speed / 11f);
			staminaDecreaseFactor = (0.1f / UserPrefs.Item3Stamina);
			staminaIncreaseFactor = (UserPrefs.Item3Stamina / 100);
		}
		
		else if (Constants.HorseIndex == 3) 
		{
			originalSpeedBarFillAmount = (UserPrefs.Item4Speed / 11f);
			staminaDecreaseFactor = (0.1f / UserPrefs.Item4Stamina);
			staminaIncreaseFactor = (UserPrefs.Item4Stamina / 100);
		}
		
		else if (Constants.HorseIndex == 4) 
		{
			originalSpeedBarFillAmount = (UserPrefs.Item5Speed / 11f);
			staminaDecreaseFactor = (0.1f / UserPrefs.Item5Stamina);
			staminaIncreaseFactor = (UserPrefs.Item5Stamina / 100);
		}

		staminaIncreaseFactor = 2 * 0.01f;
		fastBtnSpeed = originalSpeed + 4f;
		slowBtnSpeed = originalSpeed - 3f;
		staminaBar.fillAmount = 1.0f;		
		speedBar.fillAmount = originalSpeedBarFillAmount;	
	}

	public void StartLevelTimer()
	{
		InvokeRepeating("DecrementLevelTimer", 1.0f, 1.0f);
	}
	
	private void DecrementLevelTimer()
	{
		currLevelTime = currLevelTime - 1;
		if (currLevelTime >= 0) 
		{
			int seconds = (int)currLevelTime % 60;
			int minutes = (int)currLevelTime / 60;
			if (seconds < 10) 
			{
				levelTimer.text = minutes.ToString()+":0"+seconds.ToString();
			} 
			else 
			{
				levelTimer.text = minutes.ToString()+":"+seconds.ToString();
			}
		} 
		else 
		{
			CancelInvoke ();
			//end level
			if(Variables.currentModeType.Equals(Variables.ModeType.FREEMODE))
			{
				gameOver.LevelComplete();
			}
			else
			{
				gameOver.LevelFail();
			}
		}
	}
	
	private GameOverManager gameOver;
	int j;
	[HideInInspector]
	public bool canUsePushBtn = true, canUsePullBtn = true;
	bool isAttackBtnManipulated;
	///<summary>
	///Shows or hides the land attack button according to the dragon's state.
	///</summary>
	void Update()
	{
		//floor, fire breath
		if(dragonController.IsLanding && !dragonController.IsFlaying)
		{
			if(!isAttackBtnManipulated)
			{
				isAttackBtnManipulated = true;
				Invoke("setIsAttackBtnManipulated", 1);
				
				
				if(UserPrefs.currentLevel != 0)
				{
					
					if(UserPrefs.currentLevel == 1)
					{
						if(Variables.isNear)
						{
							landAttackBtn.SetActive(true);
						}
					}
					if(UserPrefs.currentLevel != 1)
					{
						
						if(previewingLevels.GamePlayStarted == true)
						{
							landAttackBtn.SetActive(true);			
						}						
					}
				}  
			}
		}
		else
		{
			if(!isAttackBtnManipulated)
			{
				isAttackBtnManipulated = true;
				Invoke("setIsAttackBtnManipulated", 1);

				landAttackBtn.SetActive(false);
			}
		}
	}

	public void ToggleHUD(bool toggle)
	{
		refrencesObj.ShowHudAndControls (toggle, toggle? 1 : 0);
	}

	void DisbaleAfterSec()
	{
		fadeInOut.CrossFade (LoadingText, LoadingImages, 0.0f, 0.5f);
		Destroy (LoadingImage, 0.6f);
	}
	
	///<summary>
	///Fades the given panel in.
	///</summary>
	private IEnumerator FadeIn(CanvasGroup panel)
	{
		float startAlpha = 0.0f;
		float endAlpha = 1.0f;
		float duration = 0.5f;
		
		float speed = 1.0f / duration;
		float time = 0.0f;
		while (time < 1.0f) 
		{
			panel.alpha = Mathf.Lerp(startAlpha, endAlpha, time);
			yield return new WaitForFixedUpdate();
			time += Time.deltaTime * speed;
		}
		
		panel.alpha = 1.0f;
	}
	
	///<summary>
	///Fades the given panel out.
	///</summary>
	private IEnumerator FadeOut(CanvasGroup panel)
	{
		float startAlpha = 1.0f;
		float endAlpha = 0.0f;
		float duration = 0.5f;
		
		float speed = 1.0f / duration;
		float time = 0.0f;
		while (time < 1.0f) 
		{
			panel.alpha = Mathf.Lerp(startAlpha, endAlpha, time);
			yield return new WaitForFixedUpdate();
			time += Time.deltaTime * speed;
		}
		
		panel.alpha = 0.0f;
	}
	
	///<summary>
	///Player clicke pause button
	///</summary>
	public void OnPauseClick()
	{
		fadeInOut.CrossFade (Text, Images, 0.0f, 0.5f);

		Time.timeScale = 0;
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);

		SingeltonBase<AdsManager>.Instance.DisplayAd ();

	}
	

	public void OnCameraBtnClick()
	{
		int camAngle = UserPrefs.currentCameraControl + 1;

		if (camAngle > 8 || camAngle < 1)
			camAngle = 1;

		UserPrefs.currentCameraControl = camAngle;

		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);

		Camera.main.GetComponent<SmoothFollow> ().SetCameraAngle ();
	}

	///<summary>
	///Player clicked attack button.
	///</summary>
	public void onAttackBtnDown()
	{
		isEventFired ++;
		if (UserPrefs.currentLevel == 1 && isEventFired == 1 && Variables.currentModeType == Variables.ModeType.CAREERMODE)
		{					
			SingletonForScripts<GAManager>.Instance.LogDesignEvent ("Tutorial:AttackSkeleton");
			previewingLevels.fireBreathPopup.SetActive(false);
		}
		isAttackBtnPressed = true;
		if (isAttackBtnPressed) 
		{
			dragonController.ModelAnimationController.DragonAimation = DragonAnimationCotroller.AnimStates.landBreath;
			dragonController.ModelAnimationController.ChnageAnimation();
		}
	}
	
	public void onUp()
	{
		isAttackBtnPressed = false;
	}

	public void onFastRunBtnDown()
	{
		isFastBtnPressed = true;
	}

	public void onFastRunBtnUp()
	{
		isFastBtnPressed = false;
	}

	public void onSlowRunBtnUp()
	{
		isSlowBtnPressed = false;
	}

	public void onSlowRunBtnDown()
	{
		isSlowBtnPressed = true;
	}

	///<summary>
	///Show the enemy health bar.
	///</summary>
	public void showEnemyHealthBar()
	{
		Variables.isEnemyHealthBarShowing = true;
		enemyHealthPanel.alpha = 1;
	}
	
	///<summary>
	///Show the enemy health bar by using the passed name to find the correct image.
	///</summary>
	///<param name="name">Name of the enemy</param>
	public void showEnemyHealthBarBG(string name)
	{
		if(name.Contains("Skeleton"))
		{
			enemyHealthBarBG.sprite = enemyImages[0];
		}
		else if(name.Contains("Red_monster"))
		{
			enemyHealthBarBG.sprite = enemyImages[1];
		}
		else if(name.Contains("Enemy_Dragon"))
		{
			enemyHealthBarBG.sprite = enemyImages[2];
		}
		else
		{
			enemyHealthBarBG.sprite = enemyImages[3];
		}
	}

	///<summary>
	///Hides the enemy health bar.
	///</summary>
	public void hideEnemyHealthBar()
	{
		Variables.isEnemyHealthBarShowing = false;
		enemyHealthPanel.alpha = 0;
	}
	
	///<summary>
	///Update's the enemy health bar. 
	///</summary>
	///<param name="currentHealth">Current health of the enemy.</param>
	///<param name="totalHealth">Total health of the enemy.</param>
	public void setEnemyHealth(int currentHealth, int totalHealth)
	{
		enemyHealthBar.fillAmount = (float)currentHealth/totalHealth;
	}

	///<summary>
	///Platyer has been hit by the enemy, so it's health needs to be decremented. 
	///</summary>
	///<param name="healthDecrement">Health decrement.</param>
	public void reduceHealth(float healthDecrement)
	{
		playerHealthBar.fillAmount -= healthDecrement;
		
		if(playerHealthBar.fillAmount <= 0)
		{
			dragonController.Die();
		}
	}
	
	///<summary>
	///Increases the player health after collecting the health items like 
	///food, fruit etc.
	///</summary>
	///<param name="healthIncrement">Health increment.</param>
	public void IncreaseHealth(float healthIncrement)
	{
		playerHealthBar.fillAmount += healthIncrement;
	}

	///<summary>
	///Makes the players health full.
	///</summary>
	public void InstantHeal()
	{
		playerHealthBar.fillAmount = 1;
	}

	///<summary>
	///Showing the ad after level completion or player's death.
	///</summary>
	void ShowAd()
	{
		SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
	}
	///<summary>
	///Preventing double manipulation of button.
	///</summary>
	void setIsAttackBtnManipulated()
	{
		isAttackBtnManipulated = false;
	}
	///<summary>
	///Enables or disables the enemies' detection and attack of the player.
	///</summary>
	public void DisbaleAttack(bool toggle)
	{
		//get all skeltons and update ther AI parameters
		allAIPlayersUsingPlayerDetection = FindObjectsOfType<PlayerDetection>();
		for(int i=0; i< allAIPlayersUsingPlayerDetection.Length; i++)
		{
			if(allAIPlayersUsingPlayerDetection[i].GetComponent<SphereCollider>())
			{
				if(toggle)
				{
					allAIPlayersUsingPlayerDetection[i].GetComponent<SphereCollider>().radius = 80;
				}	
				else
				{
					allAIPlayersUsingPlayerDetection[i].GetComponent<SphereCollider>().radius = 0;
				}	
			}
			
		}
		for(int j=0; j< SkeltonMonstersAI.Length; j++)
		{
			SkeltonMonstersAI[j].AI.Senses.GetSensor("Eye").IsActive = toggle;
			SkeltonMonstersAI[j].AI.WorkingMemory.SetItem<GameObject>("Attack",null);
		}
		
	}
	void GetSkeltonMonsterAI()
	{
		SkeltonMosnters = GameObject.FindGameObjectsWithTag("Monster");
		for (int i = 0; i < SkeltonMosnters.Length; i++) 
		{
			if(SkeltonMosnters[i].GetComponentInChildren<AIRig>())
			{
				j++;
			}
		}
		SkeltonMonstersAI = new AIRig[j];
		j=0;
		for (int i = 0; i < SkeltonMosnters.Length; i++) 
		{
			if(SkeltonMosnters[i].GetComponentInChildren<AIRig>())
			{
				SkeltonMonstersAI[j] = SkeltonMosnters[i].GetComponentInChildren<AIRig>();
				j++;
			}
		}
	}

	public void OnFireClick()
	{

		player.GetComponent<TapControl> ().throwFireBallClickEvent ();
	}
}
