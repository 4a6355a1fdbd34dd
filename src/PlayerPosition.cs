/*
 * On Start, moves and turns this object to match the spawnpos child of the object tagged
 * spawnPositions.
 */
using UnityEngine;

public class PlayerPosition : MonoBehaviour {
	Transform defaultSpawnPos;
	// Use this for initialization
	void Start () {
		defaultSpawnPos = GameObject.FindWithTag("spawnPositions").transform.FindChild("spawnpos");
		setPlayerPosition();
	}
	
	void setPlayerPosition(){
		transform.position = defaultSpawnPos.position;
		transform.rotation = defaultSpawnPos.rotation;
	}
}
