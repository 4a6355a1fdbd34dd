/*
 * Switches the main camera between SmoothFollow tracking and a fixed shot looking at the
 * Player-tagged object from 15 units to its right and 5 up; SetFollowView only re-enables
 * SmoothFollow.
 */
using UnityEngine;

public class CameraPositionController : SingletonForScripts<CameraPositionController>
{
	public void SetCinematicView ()
	{
		Transform player = GameObject.FindWithTag ("Player").transform;
		Camera.main.GetComponent<SmoothFollow> ().enabled = false;
		Camera.main.transform.position = player.position + player.right * 15 + Vector3.up * 5;
		Camera.main.transform.LookAt (player);
	}

	public void SetFollowView ()
	{
		Camera.main.GetComponent<SmoothFollow> ().enabled = true;
	}
}
