/*
 * Stops the walk animation of any horse tagged AIHorses that enters this trigger.
 */
using UnityEngine;

public class HorseStable : MonoBehaviour {

	void OnTriggerEnter(Collider collide) {
		if (collide.CompareTag("AIHorses")) {
			collide.GetComponent<Animator>().SetBool("Walk", false);
		}
	}
}
