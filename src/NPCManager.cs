/*
 * On start, activates each NPC whose collider lies within 150 units of the Player-tagged object.
 * It also turns on the animator of each such NPC unless the object's name contains
 * TropicalFishGroup.
 */
using UnityEngine;

public class NPCManager : MonoBehaviour
{
	private const float detectionSphereRadius = 150;
	private const string tropicalFishGroup = "TropicalFishGroup";

	void Start ()
	{
		GameObject player = GameObject.FindWithTag ("Player");
		Collider[] colliderArr = Physics.OverlapSphere (player.transform.position, detectionSphereRadius);
		for (int i = 0; i < colliderArr.Length; i++) {
				if (colliderArr [i].GetComponent<NPC> ()) {			
					colliderArr [i].GetComponent<NPC> ().setActiveStatus (true);
					if (!colliderArr [i].name.Contains (tropicalFishGroup)) {
						colliderArr [i].GetComponent<NPC> ().getNPCAnimation ().turnOnAnimator ();
					}
				}
		}
	}
}
