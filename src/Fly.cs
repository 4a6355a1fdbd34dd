/*
 * On entering its state, clears the ground, glide, attack, taunt, revive and death bools of the
 * animator, and on leaving it clears Idle as well. The fly bool itself is never touched here.
 */
using UnityEngine;

public class Fly : StateMachineBehaviour
{
	override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("Walk", false);
		animator.SetBool ("Idle", false);
		animator.SetBool ("glide", false);
		animator.SetBool ("WalkBeakAttack", false);
		animator.SetBool ("Takeoff", false);
		animator.SetBool ("landing", false);
		animator.SetBool ("flyClawAttack", false);
		animator.SetBool ("taunt", false);
		animator.SetBool ("IsRevive", false);
		animator.SetBool ("death", false);
		
	}
	
	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("Idle", false);
	}
}
