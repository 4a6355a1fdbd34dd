/*
 * Drives the player dragon's grab attack, ground contact, death and revival. Update acts only
 * while isGrabbingTarget is set. It moves the dragon toward targetToGrab. Once within one unit, it
 * deals land-attack damage to the target's parent, turns gravity back on, and restores the HUD and
 * the follow camera. Die and Revive switch the model's animation and share the revival-menu flag.
 */
using UnityEngine;

public class DragonController : MonoBehaviour
{
	[HideInInspector]
	public bool IsFlaying = true, IsLanding;
	[HideInInspector]
	public bool isGrabbingTarget;
	[HideInInspector]
	public Transform targetToGrab;
	public DragonAnimationCotroller ModelAnimationController;
	/// <summary>
	/// Units per second; with 1/60 s frames the dragon moves 0.5 units a frame toward the target.
	/// </summary>
	const float grabSpeed = 30;
	int groundContacts;

	void Update ()
	{
		if (!isGrabbingTarget) {
			return;
		}
		transform.position = Vector3.MoveTowards (transform.position, targetToGrab.position, grabSpeed * Time.deltaTime);
		if (Vector3.Distance (transform.position, targetToGrab.position) < 1) {
			targetToGrab.parent.GetComponent<EnemyHealthController> ().reduceHealth (Variables.DamageType.LandAttack);
			isGrabbingTarget = false;
			targetToGrab = null;
			GetComponent<Rigidbody> ().useGravity = true;
			GameObject.FindWithTag ("Hud").GetComponent<EventHandler> ().ToggleHUD (true);
			SingletonForScripts<CameraPositionController>.Instance.SetFollowView ();
		}
	}

	void OnCollisionEnter (Collision collision)
	{
		if (collision.gameObject.CompareTag (Constants.Tags.groundtag)) {
			groundContacts++;
			IsLanding = true;
			IsFlaying = false;
		}
	}

	void OnCollisionExit (Collision collision)
	{
		// Only the end of the last ground contact sets flying again; resetting to 0 absorbs exits
		// that had no matching enter.
		if (collision.gameObject.CompareTag (Constants.Tags.groundtag) && --groundContacts <= 0) {
			groundContacts = 0;
			IsLanding = false;
			IsFlaying = true;
		}
	}

	public void Die ()
	{
		// The shared flag stops a second death from opening another revival menu until Revive
		// clears it.
		if (PlayerRevivalListener.isRevivalPopUpCalled) {
			return;
		}
		PlayerRevivalListener.isRevivalPopUpCalled = true;
		ModelAnimationController.DragonAimation = DragonAnimationCotroller.AnimStates.Die;
		ModelAnimationController.ChnageAnimation ();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.PLAYERDEATHSOUND);
		Instantiate (Resources.Load ("uGUIMenus/PlayerRevivalMenu"));
	}

	public void Revive ()
	{
		GameObject.FindWithTag ("Hud").GetComponent<EventHandler> ().InstantHeal ();
		ModelAnimationController.DragonAimation = DragonAnimationCotroller.AnimStates.Revive;
		ModelAnimationController.ChnageAnimation ();
		PlayerRevivalListener.isRevivalPopUpCalled = false;
	}

	public void GroundAttack ()
	{
		GetComponent<PlayerAttackController> ().landAttack ();
	}
}
