/*
 * Yaw toward a target comes from Atan2 of x over z, so a target along +x gives 90 degrees; the
 * turn is eased each frame.
 */
using UnityEngine;

public class UtilityFunctions
{
	public static void lookAtTarget (Transform self, Transform target, float turnSpeed)
	{
		Vector3 direction = target.position - self.position;
		float angle = Mathf.Atan2 (direction.x, direction.z) * Mathf.Rad2Deg;
		self.rotation = Quaternion.Lerp (self.rotation, Quaternion.Euler (0, angle, 0), turnSpeed * Time.deltaTime);
	}
}
