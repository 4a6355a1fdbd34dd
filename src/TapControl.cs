/*
 * Turns screen taps into dragon attacks. Update skips input while a grab, the revival popup or a
 * landing is under way. It then sorts presses outside two screen rectangles into single or double
 * taps using a 0.3 second window. A single tap, once the window has passed, raycasts and throws a
 * fire ball at the hit point while flying. A double tap on a RayTrigger collider freezes that
 * creature's AI, stops it colliding with the player and starts a grab with a cinematic camera.
 * BlockTap and UnBlockTap switch these raycast actions off and on.
 */
using UnityEngine;
using RAIN.Core;

public class TapControl : MonoBehaviour {
	/// <summary>
	/// Longest gap in seconds between two presses for them to count as a double tap.
	/// </summary>
	private const float doubleClickInterval = 0.3f;
	Ray ray;
	RaycastHit hit;
	
	public GameObject FireBall;
	public Transform FirePosition;
	public Transform NeckPosition;
	float CoolDownTimer;
	float coolDownValue;
	float DistanceBetweenPlayerAndTarget;
	float DistanceToFire;
	Vector3 Difference;
	Quaternion LookAt;
	/// <summary>
	/// While true, Update ignores new presses.
	/// </summary>
	[HideInInspector] public bool AnyButtonPress;
	GameObject TempObj;
	EasyMobileJoystick joystick;
	
	public DragonAnimationCotroller dragonAnimationController;
	public DragonController dragonController;
	PreviewingLevels previewingLevels;
	Rect isInMotionStartingArea;
	Rect isPauseArea;
	public Transform firePos;
	Touch touch;
	float doubleClickStart;
	bool isSingleClicked;
	bool isDoubleClicked;
	bool blockSingleClick;
	bool blockTap;
	void Awake () 
	{
		isInMotionStartingArea = new Rect (0, 0, (Screen.width/4)+50, (Screen.height/4)+50);
		// Mouse positions count up from the bottom, so this covers the upper-left quarter of the
		// screen.
		isPauseArea=new Rect (0, Screen.height/2, Screen.width/2, Screen.height/2);
		CoolDownTimer = 0;
		coolDownValue = 0.0f;
		AnyButtonPress = false;
		DistanceToFire = 500;
		doubleClickStart = 0;
		// Replaces the rectangle set above, offset 20 pixels from the bottom-left corner. On a
		// 1920 by 1080 screen it spans 20 to 550 across and 20 to 340 up.
		isInMotionStartingArea=new Rect (20, 20, (Screen.width/4)+50, (Screen.height/4)+50);

		// Tutorial levels 0 and 1 disable this component, so Update does not run there unless it
		// is enabled again.
		if(Variables.currentModeType == Variables.ModeType.TUTORIAL)
		{
			if(UserPrefs.currentLevel == 0 || UserPrefs.currentLevel == 1)
			{
				enabled = false;
			}
		}

		// block single click tap at career mode level 2
		if(Variables.currentModeType.Equals(Variables.ModeType.CAREERMODE) && UserPrefs.currentLevel.Equals(2))
		{
			blockSingleClick = true;
		}
	}
	
	void Start()
	{
		previewingLevels=GameObject.FindWithTag("Manager").GetComponent<PreviewingLevels>();
		if(UserPrefs.currentLevel > 0)
		{
			joystick = GameObject.FindGameObjectWithTag("Joystick").GetComponent<EasyMobileJoystick>();
		}
	}
	
	public void BlockTap()
	{
		blockTap=true;
	}
	
	public void UnBlockTap()
	{
		blockTap=false;
	}

	void Update () 
	{
		if(dragonController.isGrabbingTarget)
		{
			return;
		}

		if(PlayerRevivalListener.isRevivalPopUpCalled)
		{
			return;
		}

		if(dragonController.IsLanding)
		{
			return;
		}

		CoolDownTimer -= Time.deltaTime;

		if(Input.GetMouseButtonDown(0) && !dragonController.isGrabbingTarget && !AnyButtonPress)
		{
			if(!isInMotionStartingArea.Contains(Input.mousePosition) && !isPauseArea.Contains(Input.mousePosition))
			{
				// Example: presses at 5.0 and 5.2 are 0.2 apart, which is within 0.3, so they make
				// a double tap. Setting doubleClickStart to -1 makes a third quick press start a
				// new single tap instead of another double.
				if(Time.time - doubleClickStart <= doubleClickInterval)
				{
					isSingleClicked = false;
					isDoubleClicked = true;
					doubleClickStart = -1;
				}
				else 
				{
					isSingleClicked = true;
					isDoubleClicked = false;
					doubleClickStart = Time.time;
				}
			}
		}
		// A single tap is acted on only once the window has passed with no second press. For
		// example, a press at 5.0 fires on the first frame after 5.3. While blockSingleClick is
		// set, the flag just stays set and nothing fires.
		if(isSingleClicked && (Time.time - doubleClickStart > doubleClickInterval) && !blockSingleClick)
		{
			OnSingleClick();
		}
		else if(isDoubleClicked)  
		{
			OnDoubleClick();
		}
	}
	
	void OnSingleClick()
	{
		// Clearing the flag first makes each single tap fire at most once, whether or not the ray
		// hits anything.
		isSingleClicked = false;
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit))
		{
			DistanceBetweenPlayerAndTarget = Vector3.Distance(transform.position, hit.point);
			// Fires only when both the prefab and the fire position are assigned, the hit is
			// within DistanceToFire (500), the object hit is not tagged AvoidTouch, the dragon is
			// flying and taps are not blocked.
			if(FireBall && FirePosition && (DistanceBetweenPlayerAndTarget <= DistanceToFire) && !hit.transform.CompareTag("AvoidTouch") && dragonController.IsFlaying && !blockTap)
			{	
				CoolDownTimer = coolDownValue;
				dragonAnimationController.DragonAimation = DragonAnimationCotroller.AnimStates.firebreath;
				dragonAnimationController.ChnageAnimation();
				throwFireBall();
			}
		}
	}
	
	void OnDoubleClick()
	{
		// On career level 2 the first double tap also hides the glide attack popup.
		if(Variables.currentModeType.Equals(Variables.ModeType.CAREERMODE) && UserPrefs.currentLevel.Equals(2))
		{
			previewingLevels.glideAttackPopUp.SetActive(false);
		}
		
		isDoubleClicked = false;
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit) && !blockTap)
		{
			DistanceBetweenPlayerAndTarget = Vector3.Distance(transform.position, hit.point);
			if(DistanceBetweenPlayerAndTarget <= DistanceToFire && hit.collider.CompareTag("RayTrigger"))
			{		
				GameObject.FindWithTag("Hud").GetComponent<EventHandler>().ToggleHUD(false);
				// The parent of the RayTrigger collider is the creature being grabbed. Its
				// movement AI, its animator and AI rig, and its look-at script are each disabled
				// where present.
				if(hit.collider.transform.parent.GetComponent<MovementAI>())
				{
					hit.collider.transform.parent.GetComponent<MovementAI>().enabled = false;
				}
				if(hit.collider.transform.parent.GetComponentInChildren<AIRig>())
				{
					hit.collider.transform.parent.GetComponent<Animator>().enabled = false;
					hit.collider.transform.parent.GetComponentInChildren<AIRig>().enabled = false;
				}

				if(hit.collider.transform.parent.GetComponent<LookTowardsPlayer>())
					hit.collider.transform.parent.GetComponent<LookTowardsPlayer>().enabled = false;

				// Collisions between the creature's parent collider and every collider on the
				// Player object are ignored, so the two no longer push each other apart.
				Collider[] playerColliders = GameObject.FindWithTag("Player").GetComponents<Collider>();
				for(int i = 0; i < playerColliders.Length;i++)
				{
					Physics.IgnoreCollision(hit.transform.parent.GetComponent<Collider>(),playerColliders[i]);

				}
				// Gravity goes off and the grab is handed to DragonController. While
				// isGrabbingTarget stays true, Update returns at once.
				dragonController.GetComponent<Rigidbody>().useGravity = false;
				dragonController.isGrabbingTarget = true;
				dragonController.targetToGrab = hit.collider.transform;
				SingletonForScripts<CameraPositionController>.Instance.SetCinematicView();
			}
		}
	}

	public void throwFireBall()
	{
		// Aims at the hit point stored by the last raycast, so the fire ball goes where the latest
		// tap landed. On level 0 it also logs a tutorial event. Nothing spawns once the level is
		// complete.
		if(UserPrefs.currentLevel == 0)
		{
			SingletonForScripts<GAManager>.Instance.LogDesignEvent("Tutorial:Step2TapToFire");
		}

		if(!Variables.isLevelComplete)
		{
			dragonAnimationController.DragonAimation = DragonAnimationCotroller.AnimStates.throwFireBall;
			dragonAnimationController.ChnageAnimation();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.FIREBALLSOUND);
			TempObj = Instantiate(FireBall, FirePosition.position, Quaternion.identity)as GameObject;
			TempObj.GetComponent<FireballObject>().TargetPosition = hit.point;
		}
	}

	/// <summary>
	/// Button path that aims at firePos instead of a raycast hit and does not check level
	/// completion. It hides the level 0 tap-to-fire popup first.
	/// </summary>
	public void throwFireBallClickEvent()
	{
		DisbaleTapToFirePopUp();
		if(UserPrefs.currentLevel == 0)
		{
			SingletonForScripts<GAManager>.Instance.LogDesignEvent("Tutorial:TapToFire");
		}

		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.FIREBALLSOUND);
		TempObj = Instantiate(FireBall, FirePosition.position, Quaternion.identity) as GameObject;
		TempObj.GetComponent<FireballObject>().TargetPosition = firePos.position;
	}
	
	public void DisbaleTapToFirePopUp()
	{
		if(UserPrefs.currentLevel == 0)
		{
			previewingLevels.TapToFirePopup.SetActive(false);
		}
	}
}
