/*
 * On entering its state, clears the idle, fly, fire breath, glide, beak attack, takeoff and
 * landing bools of the animator.
 */
using UnityEngine;

public class Walk : StateMachineBehaviour
{
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("Idle", false);
		animator.SetBool ("fly", false);
		animator.SetBool ("firebreath", false);
		animator.SetBool ("glide", false);
		animator.SetBool ("WalkBeakAttack", false);
		animator.SetBool ("Takeoff", false);
		animator.SetBool ("landing", false);
	}
}
