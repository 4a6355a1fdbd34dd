/*
 * Sets the shared isNear flag while an object tagged Player is inside this trigger.
 */
using UnityEngine;

public class PlayerDetection : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("Player")) {
			Variables.isNear = true;
		}
	}

	void OnTriggerExit (Collider other)
	{
		if (other.CompareTag ("Player")) {
			Variables.isNear = false;
		}
	}
}
