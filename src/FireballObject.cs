/*
 * Moves a fireball toward TargetPosition at 40 units per second. It destroys the fireball on
 * arrival or on first touching an enemy, which takes fireball damage and plays its hit effect if
 * it has one.
 */
using UnityEngine;

public class FireballObject : MonoBehaviour
{
	[HideInInspector]
	public Vector3 TargetPosition;
	const float speed = 40;

	void Update ()
	{
		transform.position = Vector3.MoveTowards (transform.position, TargetPosition, speed * Time.deltaTime);
		if (transform.position == TargetPosition) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter (Collider other)
	{
		EnemyHealthController enemy = other.GetComponent<EnemyHealthController> ();
		if (enemy) {
			enemy.reduceHealth (Variables.DamageType.FireBall);
			if (other.GetComponent<FireballAfterEffect> ()) {
				other.GetComponent<FireballAfterEffect> ().hitEffect ();
			}
			Destroy (gameObject);
		}
	}
}
