/*
 * Keeps the camera behind and above the Player, easing toward that spot and looking at the Player
 * each late frame.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	static readonly float[] distances = { 10, 14, 18, 8, 12, 16, 22, 6 };
	static readonly float[] heights = { 4, 6, 8, 2, 10, 3, 12, 1 };
	const float damping = 3;
	float distance, height;
	Transform target;

	void Start ()
	{
		target = GameObject.FindWithTag ("Player").transform;
		SetCameraAngle ();
	}

	void LateUpdate ()
	{
		Vector3 wantedPosition = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp (transform.position, wantedPosition, damping * Time.deltaTime);
		transform.LookAt (target);
	}

	public void SetCameraAngle ()
	{
		// Settings 1 to 8 give indexes 0 to 7, and other values are clamped; setting 3 gives
		// distance 18 and height 8.
		int angle = Mathf.Clamp (UserPrefs.currentCameraControl, 1, 8) - 1;
		distance = distances [angle];
		height = heights [angle];
	}
}
