/*
 * Destroys its own game object once the attached particle system is no longer alive.
 */
using UnityEngine;

public class DestroyParticles : MonoBehaviour {

	void LateUpdate() {
		if (GetComponent<ParticleSystem>().IsAlive() == false) {
			Destroy(gameObject);
		}
	}
}
