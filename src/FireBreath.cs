/*
 * On entering its state, clears the walk, fly, idle, glide, beak attack, takeoff and landing bools
 * so those flags start cleared while it plays; its exit hook does nothing.
 */
using UnityEngine;

public class FireBreath : StateMachineBehaviour
{

	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("Walk", false);
		animator.SetBool ("fly", false);
		animator.SetBool ("Idle", false);
		animator.SetBool ("glide", false);
		animator.SetBool ("WalkBeakAttack", false);
		animator.SetBool ("Takeoff", false);
		animator.SetBool ("landing", false);
	}

	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}
}
