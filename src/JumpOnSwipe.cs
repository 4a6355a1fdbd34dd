/*
 * Turns an upward touch swipe in the middle band of the screen into a player jump that suspends
 * gravity and the run sound for a fixed time. Update follows one touch from press to movement, and
 * once the swipe is long and straight enough it calls jumpPlayer, which schedules the restore
 * through Invoke. While a swipe is open on level 0 and the jump tutorial object exists, the
 * tutorial is ended and the player is re-enabled.
 */
using UnityEngine;

public class JumpOnSwipe : MonoBehaviour {
	private PlayerController playerController;
	public float MinSwipeDistance;
	public float SwipeAllowedVariance;
	private bool trackSwipe;
	private Vector2 firstPressPos;
	private Vector2 secondPressPos;
	private Vector2 currentSwipe;
	private bool isJumpSoundPlayable=true;

	void Start () {
		playerController=GetComponent<PlayerController>();
	}

   void Update () {
		if (Input.touches.Length>0) {
			Touch touch=Input.GetTouch(0);
			// With two or more touches the second touch is read instead of the first.
			if(Input.touches.Length>1) {
				touch=Input.GetTouch(1);
			}
			// Touches in the outer eighth on either side are ignored; e.g. on an 800-pixel-wide
			// screen only x between 100 and 700 counts.
			if(touch.position.x> (Screen.width / 8)) {
				if(touch.position.x<(Screen.width-(Screen.width/8))){
					if(touch.phase==TouchPhase.Began) {
						firstPressPos= new Vector2(touch.position.x,touch.position.y);
						trackSwipe=true;
					}
					if(touch.phase==TouchPhase.Moved && trackSwipe) {
						secondPressPos= new Vector2(touch.position.x,touch.position.y);
						currentSwipe= secondPressPos-firstPressPos;
						// A jump needs length above MinSwipeDistance, an upward direction and
						// horizontal drift below SwipeAllowedVariance; clearing trackSwipe allows
						// at most one jump per press.
						if(currentSwipe.magnitude>MinSwipeDistance) {
							if(currentSwipe.y>0) {
								if(Mathf.Abs(currentSwipe.x)<SwipeAllowedVariance) {
									jumpPlayer();
									trackSwipe=false;
								}
							}
						}
					}
					if(touch.phase==TouchPhase.Ended) {
						trackSwipe=false;
					}
				}
			}
		}
		// Runs in any frame where a tracked swipe is still open on level 0; the tutorial is found
		// by its clone name.
		if(trackSwipe && UserPrefs.currentLevel==0)
		if (GameObject.Find("JumpTutorial(Clone)")) {
			SingletonForScripts<GAManager>.Instance.LogDesignEvent("Tutorial:FlightSuccess");
			playerController.enabled=true;
			playerController.GetComponent<Animator>().enabled=true;
			playerController.isTutorialRunning=false;
			Destroy(GameObject.Find("JumpTutorial(Clone)"));
		}
    }
	public void jumpPlayer() {
		SingeltonBase<SoundManager>.Instance.stopRunSound();
		playerController.playerAnimation.JumpAnimation();
		playerController.playerRigidbody.useGravity=false;
		if(isJumpSoundPlayable) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NEIGHSOUND);
			isJumpSoundPlayable=false;
			// Invoke calls by method name, so renaming setIsJumpSoundPlayable or adjustCenter
			// silently breaks the restore; the neigh plays at most once per second.
			Invoke("setIsJumpSoundPlayable",1.0f);
		}
		// Gravity and the run sound come back after 1.18 seconds.
		Invoke("adjustCenter",1.18f);

	}
	void adjustCenter() {
		playerController.playerRigidbody.useGravity=true;
		SingeltonBase<SoundManager>.Instance.playRunSound();
	}
	void setIsJumpSoundPlayable() {

		isJumpSoundPlayable=true;
	}
}
