/*
 * Clears the fly bool when the animator enters its state; leaving the state changes nothing.
 */
using UnityEngine;

public class UndoDeathAir : StateMachineBehaviour
{
		override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
				animator.SetBool ("fly", false);
		}
		
		override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
}
