/*
 * Moves and steers the player horse. Awake sets a per-horse speed factor and speed bonus. Update
 * eases translateSpeed toward the fast, slow or normal target from the HUD's EventHandler and sets
 * matching animation, sound and wind effect. FixedUpdate moves the rigidbody forward and turns it
 * by device tilt. The shared static Constants.PLAYER_SPEED_FACTOR is written here by HorseSpeed,
 * so it must run before movement reads it.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {
	public float translateSpeed;
	public float turnSpeed;	
	public Rigidbody playerRigidbody;
	public BoxCollider playerCollider;
	public PlayerAnimation playerAnimation;
	public PlayerEffectsController effectsController;
	bool isBusy;
	[HideInInspector]
	public float accelerometerRefrenceVal;
	private EventHandler eventhandler;	
	[HideInInspector]
	public bool PlayerOnWrongWay;
	[HideInInspector]
	public bool LevelComplete;	
	[HideInInspector]
	public bool canTilt=true;
	[HideInInspector]
	public bool isTutorialRunning;
	[HideInInspector]
	public int maxSpeedAttainedCount;
	/// <summary>
	/// Set once the fast-speed reward has been paid and cleared on slowing or on returning near the
	/// original speed, so each fast run pays at most once.
	/// </summary>
	bool isCounted;
	bool isEasyAnimationPlayed;
    Refrences refObj;
    /// <summary>
    /// Lerp rate multiplier; at 0.1 and 60 fps each frame closes about 0.17% of the gap to the
    /// target speed.
    /// </summary>
    float speedFactor=0.1f;

	void Awake () {
        HorseSpeed();
        refObj=GameObject.FindWithTag("Manager").GetComponent<Refrences>();
		playerRigidbody=GetComponent<Rigidbody>();
		playerAnimation=new PlayerAnimation(GetComponent<Animator>());
		playerCollider=GetComponent<BoxCollider>();
		effectsController=GetComponent<PlayerEffectsController>();
		eventhandler=GameObject.FindGameObjectWithTag("Hud").GetComponent<EventHandler>();
		// Adds half of the stored speed stat of the selected horse; indices outside 0 to 4 get no
		// bonus.
		if (Constants.HorseIndex == 0) {
			translateSpeed += UserPrefs.Item1Speed / 2;
		}
		else if (Constants.HorseIndex == 1) {
			translateSpeed += UserPrefs.Item2Speed / 2;
		}
		else if (Constants.HorseIndex == 2) {
			translateSpeed += UserPrefs.Item3Speed / 2;
		}
		else if (Constants.HorseIndex == 3) {
			translateSpeed += UserPrefs.Item4Speed / 2;
		}
		else if (Constants.HorseIndex == 4) {
			translateSpeed += UserPrefs.Item5Speed / 2;
		}
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);

    }
	void Start () {
        SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.GAMEPLAYSOUND);

    }
	void Update () {
        // Fast mode needs the button held and stamina left, otherwise the slow button is checked,
        // otherwise the horse runs normally.
        if (eventhandler.isFastBtnPressed && eventhandler.staminaBar.fillAmount>0.0f ) {
			playerAnimation.FastRunAnimation();
			effectsController.playWindEffect();

            translateSpeed = Mathf.Lerp(translateSpeed , eventhandler.fastBtnSpeed ,Time.deltaTime * speedFactor );
            // Lerp only approaches its target, so the reward fires within 0.2 of it; e.g. with
            // fastBtnSpeed 10 it fires at 9.8. Coins are saved at once.
            if (translateSpeed >= eventhandler.fastBtnSpeed - 0.2f && isCounted==false)
            {
                isCounted=true;
                maxSpeedAttainedCount++;
                UserPrefs.totalCoins += Constants.MAX_SPEED_REWARD;
                UserPrefs.Save();
            }
		}
		else if(eventhandler.isSlowBtnPressed) {
			// Walk sound plays only while not jumping, not at level end and not in the tutorial.
			if(!(playerAnimation.GetCurrentAnimationState("Jump")) && !(LevelComplete) && !(isTutorialRunning)) {
				SingeltonBase<SoundManager>.Instance.playWalkSound();
			} else {
				SingeltonBase<SoundManager>.Instance.stopWalkSound();
			}
			playerAnimation.SlowRunAnimation();
			effectsController.stopWindEffect();
            translateSpeed = Mathf.Lerp(translateSpeed, eventhandler.slowBtnSpeed, Time.deltaTime * speedFactor);

            isCounted = false;
        }
		else {
            if (!(playerAnimation.GetCurrentAnimationState("Jump")) && !(LevelComplete) && !(isTutorialRunning))
            {
                SingeltonBase<SoundManager>.Instance.playRunSound();
            }
            else
            {
                SingeltonBase<SoundManager>.Instance.stopRunSound();
            }
			playerAnimation.RunAnimation();
			effectsController.stopWindEffect();
            translateSpeed = Mathf.Lerp(translateSpeed , eventhandler.originalSpeed , Time.deltaTime * speedFactor);
            // Within 0.2 either side of the original speed the reward flag is cleared, so the next
            // fast run can pay again.
            if (translateSpeed >= eventhandler.originalSpeed - 0.2f && translateSpeed <= eventhandler.originalSpeed + 0.2f)
            {
                if (isCounted == true)
                {
                    isCounted = false;
                }
            }
        }
        
    }
	void FixedUpdate() {
		NavigatePlayer();
		// Steering stops once the level is complete, but forward motion continues.
		if (LevelComplete==false) {
			RotatePlayer();
		}else {


		}
	}
	public void NavigatePlayer() {
        // Step distance is deltaTime × translateSpeed × PLAYER_SPEED_FACTOR along the facing
        // direction; e.g. 0.02 × 10 × 1.5 = 0.3 units.
        playerRigidbody.MovePosition(transform.position+transform.forward*Time.deltaTime*translateSpeed*Constants.PLAYER_SPEED_FACTOR);
	}
	public void RotatePlayer() {

			float accelVal=Input.acceleration.x-accelerometerRefrenceVal;
			// Tilt within ±0.13 of the reference is a dead zone.
			if(accelVal > 0.13f ||  accelVal < -0.13f ) {
				if(canTilt==true) {
					Vector3 turnDirection= new Vector3(0,accelVal,0);
					// Normalizing keeps only the sign, so every step turns exactly turnSpeed
					// degrees about y whatever the tilt size; e.g. accelVal −0.5 gives −turnSpeed.
					turnDirection=turnDirection.normalized*turnSpeed;
					Quaternion turnRotate=Quaternion.Euler(turnDirection);
					playerRigidbody.MoveRotation(playerRigidbody.rotation * turnRotate);
				}

			}

    }
    /// <summary>
    /// Lifts the collider centre to y 1.56 and disables gravity, then schedules adjustCenter by
    /// name after 1.2 seconds.
    /// </summary>
    void jumpPlayer()
    {
        playerAnimation.JumpAnimation();
        playerRigidbody.useGravity = false;
        playerCollider.center = new Vector3(playerCollider.center.x,
                                                    1.56f,
                                                        playerCollider.center.z);
        Invoke("adjustCenter", 1.2f);

    }
    void playRunAnimation()
    {
        playerAnimation.RunAnimation();
    }
	/// <summary>
	/// Button handlers set only animation and wind effect; speed itself follows the EventHandler
	/// flags read in Update.
	/// </summary>
	public void onSlowBtnRunDown() {
		playerAnimation.SlowRunAnimation();
		effectsController.stopWindEffect();
	}
	public void onSlowRunBtnUp() {
		playerAnimation.RunAnimation();
		effectsController.stopWindEffect();
	}
	public void onFastRunBtnDown() {
		playerAnimation.FastRunAnimation();
		effectsController.playWindEffect();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.RUNFAST);
	}
	public void onFastRunBtnUp() {
		playerAnimation.RunAnimation();
		effectsController.stopWindEffect();
	}
	public void playDustEffect() {

	}
    /// <summary>
    /// A higher horse index gives a smaller factor, from 1.5 at index 0 down to 1.25 at index 4;
    /// other indices keep the current value.
    /// </summary>
    private void HorseSpeed()
    {
        if (Constants.HorseIndex == 4)
        {
            Constants.PLAYER_SPEED_FACTOR = 1.25f;
        }
        else if (Constants.HorseIndex == 3)
        {
            Constants.PLAYER_SPEED_FACTOR = 1.3f;
        }
        else if (Constants.HorseIndex == 2)
        {
            Constants.PLAYER_SPEED_FACTOR = 1.35f;
        }
        else if (Constants.HorseIndex == 1)
        {
            Constants.PLAYER_SPEED_FACTOR = 1.4f;
        }
        else if (Constants.HorseIndex == 0)
        {
            Constants.PLAYER_SPEED_FACTOR =1.5f;
        }
    }
}
