/*
 * Clears the deathAirToFall animator bool both when its state is entered and when it is left, so
 * the flag is reset on either side of the state.
 */
using UnityEngine;

public class AirDeath : StateMachineBehaviour
{
		 
		override public void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
				animator.SetBool ("deathAirToFall", false);
		}

		override public void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
				animator.SetBool ("deathAirToFall", false);
		}
}
