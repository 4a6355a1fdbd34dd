/*
 * On entering the attached state, clears the walk, fly, glide, beak-attack and idle bools, so none
 * of them stays set afterwards.
 */
using UnityEngine;

public class TakeOff : StateMachineBehaviour
{
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("Walk", false);
		animator.SetBool ("fly", false);
		animator.SetBool ("glide", false);
		animator.SetBool ("WalkBeakAttack", false);
		animator.SetBool ("Idle", false);
	}
}
