using UnityEngine;

public class DragonAnimationCotroller : MonoBehaviour
{
	public enum AnimStates { fly, idle, glide, landing, takeoff, walk, firebreath, landattack, landBreath, FlyAttack, LevelCompletionBreath, throwFireBall, Die, Revive }

	static readonly string[] parameters = {
		Constants.DragonAnimation.fly, Constants.DragonAnimation.idle, Constants.DragonAnimation.glide, Constants.DragonAnimation.landing,
		Constants.DragonAnimation.takeoff, Constants.DragonAnimation.walk, Constants.DragonAnimation.firebreath, Constants.DragonAnimation.landattack,
		Constants.DragonAnimation.landBreath, Constants.DragonAnimation.FlyAttack, Constants.DragonAnimation.LevelCompletionBreath,
		Constants.DragonAnimation.throwFireBall, Constants.DragonAnimation.landDeath, Constants.DragonAnimation.revive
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
