/*
 * Speeds up its animator state by the selected horse's jump value while the state plays and clears
 * the movement and attack bools on entry. OnStateExit puts the speed back to 1.
 */
using UnityEngine;

public class LandBreath : StateMachineBehaviour
{

	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Each HorseIndex from 0 to 4 reads its own jump value as speed = value/10 + 1, clamped
		// between 1 and a cap that falls from 2.0 to 1.2. For example, a value of 10 on index 1
		// gives 2, clamped to 1.8. Any other index leaves animator.speed as it was.
		if(Constants.HorseIndex == 0)
		{
			animator.speed = (UserPrefs.Item1Jump/10)+1;
			animator.speed = Mathf.Clamp(animator.speed,1.0f,2.0f);
		}
		else if(Constants.HorseIndex == 1)
		{
			animator.speed = (UserPrefs.Item2Jump/10)+1;
			animator.speed = Mathf.Clamp(animator.speed,1.0f,1.8f);
		}
		else if(Constants.HorseIndex == 2)
		{
			animator.speed = (UserPrefs.Item3Jump/10)+1; 
			animator.speed = Mathf.Clamp(animator.speed,1.0f,1.6f);
		}
		else if(Constants.HorseIndex == 3)
		{
			animator.speed = (UserPrefs.Item4Jump/10)+1;
			animator.speed = Mathf.Clamp(animator.speed,1.0f,1.4f);
		}
		else if(Constants.HorseIndex == 4)
		{
			animator.speed = (UserPrefs.Item5Jump/10)+1;
			animator.speed = Mathf.Clamp(animator.speed,1.0f,1.2f);
		}

		animator.SetBool ("Walk", false);
		animator.SetBool ("fly", false);
		animator.SetBool ("firebreath", false);
		animator.SetBool ("glide", false);
		animator.SetBool ("Takeoff", false);
		animator.SetBool ("landing", false);
		animator.SetBool ("WalkBeakAttack", false);
	}
	
	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.speed = 1.0f;
	}
}
