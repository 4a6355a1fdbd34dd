/*
 * Turns this object each frame about its vertical axis to face the Player.
 */
using UnityEngine;

public class LookTowardsPlayer : MonoBehaviour
{
	const float turnSpeed = 5;
	Transform player;

	void Start ()
	{
		player = GameObject.FindWithTag ("Player").transform;
	}

	void Update ()
	{
		UtilityFunctions.lookAtTarget (transform, player, turnSpeed);
	}
}
