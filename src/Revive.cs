/*
 * Clears the animator's "death" bool when the attached state exits, so it doesn't stay set.
 */
using UnityEngine;

public class Revive : StateMachineBehaviour
{

	override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("death", false);
	}
}
