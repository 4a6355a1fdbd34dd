/*
 * On entering its state, clears the walk, fly, glide, takeoff, landing, attack and revive bools;
 * on leaving it clears Idle.
 */
using UnityEngine;

public class Idle : StateMachineBehaviour
{
	
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("Walk", false);
		animator.SetBool ("fly", false);
		animator.SetBool ("glide", false);
		animator.SetBool ("Takeoff", false);
		animator.SetBool ("landing", false);
		animator.SetBool ("WalkBeakAttack", false);
		animator.SetBool ("jumpClawsAttack", false);
		animator.SetBool ("IsRevive", false);

	}
	
	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("Idle", false);
	}
}
