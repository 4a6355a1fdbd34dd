/*
 * Reacts to the player's collisions. Hitting a JumpObstacle, Water or AIHorses object cuts the
 * PlayerController's translateSpeed by 0.75; obstacles and water also raise HurdleFallCount and
 * request a hit or splash sound. While touching water it marks the effects controller as on water,
 * stops the run and walk sounds and plays the water effect. On leaving water it restarts the run
 * or walk sound to match the current animation. Two Invoke timers re-arm the water penalty and the
 * run effect.
 */
using UnityEngine;

public class HurdleHit : MonoBehaviour
{

	PlayerController playercontroller;
	bool collided;
	bool enableRunEffect = true;
	[HideInInspector]
	public float HurdleFallCount;
	// Use this for initialization
	void Start ()
	{
		playercontroller = GetComponent<PlayerController>();
	}

	void OnCollisionEnter (Collision collide)
	{
		if (collide.gameObject.CompareTag ("JumpObstacle")) {
			HurdleFallCount++;
			// The obstacle is made non-kinematic so physics moves it, and it is untagged so later
			// contacts with it no longer count.
			collide.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			playercontroller.translateSpeed -= 0.75f;
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
			collide.gameObject.tag="Untagged";	
		} 
		else if (collide.gameObject.CompareTag ("Water")&& !collided) {
			HurdleFallCount++;
			playercontroller.translateSpeed -= 0.75f;
			collided=true;
			// collided blocks further water penalties for one second, until setCollided clears it.
			Invoke("setCollided",1.0f);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.WATERSPLASHSOUND);

		}
		else if(collide.gameObject.CompareTag ("AIHorses"))
		{
			playercontroller.translateSpeed -= 0.75f;
		}
	}


	void OnCollisionStay(Collision collide)
	{
		if (collide.gameObject.CompareTag ("Water")) 
		{
			playercontroller.effectsController.isOnWater=true;
			// stopRunEffect runs at most once per 0.6 seconds of water contact; setEnableRunEffect
			// re-arms it and switches the run effect back on.
			if(enableRunEffect){
				enableRunEffect=false;
				playercontroller.effectsController.stopRunEffect();
				Invoke("setEnableRunEffect",0.6f);
			}
			SingeltonBase<SoundManager>.Instance.stopRunSound();
			SingeltonBase<SoundManager>.Instance.stopWalkSound();
			playercontroller.effectsController.playWaterEffect();
		}
		
	}

	void OnCollisionExit(Collision collide)
	{
		if (collide.gameObject.CompareTag ("Water")) 
		{
			playercontroller.effectsController.isOnWater=false;
			if(playercontroller.playerAnimation.GetCurrentAnimationState("Run") || playercontroller.playerAnimation.GetCurrentAnimationState("FastRun"))
			{
				SingeltonBase<SoundManager>.Instance.playRunSound();
			}
			else
			{
				SingeltonBase<SoundManager>.Instance.playWalkSound();
			}
		}
	}
	
	
	void setCollided(){
		collided = false;
	}

	void setEnableRunEffect(){
		
		enableRunEffect = true;
		playercontroller.effectsController.EnableRunEffect();
	}
}
