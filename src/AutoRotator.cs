/*
 * Turns the tagged Player toward a target heading while it stays inside wall triggers after its
 * level is complete. Awake picks a fixed yaw offset from the player's starting heading.
 * OnTriggerStay sets the target to the current yaw plus that offset for an OuterWall or minus it
 * for an InnerWall, Update lerps the rotation toward it each frame, and OnTriggerExit stops the
 * turning.
 */
using UnityEngine;

public class AutoRotator : MonoBehaviour
{

		PlayerController player;
		float PlayerRotation;
		float TargetRotation;
		bool OuterTrigger;

		void Awake ()
		{
				player = GameObject.FindWithTag ("Player").GetComponent<PlayerController> ();
				PlayerRotation = player.transform.localEulerAngles.y;

				// A start heading of 0 gives an offset of -45 and 180 gives 45; any other heading
				// keeps its own yaw as the offset.
				if (PlayerRotation == 0f) {
						PlayerRotation = -45f;
				} else if (PlayerRotation == 180f) {
						PlayerRotation = 45f;
				}
		}

		void Update ()
		{
				if (OuterTrigger) {
						player.transform.rotation = Quaternion.Lerp (player.transform.rotation, Quaternion.Euler (0, TargetRotation, 0), Time.deltaTime * 2.0f);
				}
		}

		void OnTriggerStay (Collider collide)
		{
				if (player.LevelComplete) {
						if (collide.CompareTag ("OuterWall")) {
								OuterTrigger = true;
								// The target is recomputed from the current yaw on each physics
								// step, so it keeps moving ahead of the player while the contact
								// lasts.
								TargetRotation = player.transform.localEulerAngles.y + PlayerRotation;
						} else if (collide.CompareTag ("InnerWall")) {
								OuterTrigger = true;
								TargetRotation = player.transform.localEulerAngles.y - PlayerRotation;
						}

				}
		}

		void OnTriggerExit (Collider collide)
		{
				if (collide.CompareTag ("OuterWall") || collide.CompareTag ("InnerWall")) {
						OuterTrigger = false;
				}
		}
}
