/*
 * ChnageAnimation sets true the Animator bool that parameters holds at DragonAimation's enum
 * index, so the enum and array orders must match: Die, index 3, sets landDeath.
 */
using UnityEngine;

public class DragonAnimationCotroller : MonoBehaviour
{
	public enum AnimStates { firebreath, landBreath, throwFireBall, Die, Revive }

	static readonly string[] parameters = {
		Constants.DragonAnimation.firebreath, Constants.DragonAnimation.landBreath, Constants.DragonAnimation.throwFireBall,
		Constants.DragonAnimation.landDeath, Constants.DragonAnimation.revive
	};

	[HideInInspector]
	public AnimStates DragonAimation;
	Animator animator;

	void Awake ()
	{
		animator = GetComponent<Animator> ();
	}

	public void ChnageAnimation ()
	{
		animator.SetBool (parameters [(int)DragonAimation], true);
	}
}
