/*
 * In Awake, spawns the player prefab chosen by UserPrefs.playerID. It copies position and rotation
 * from the child of the spawnPositions object at index UserPrefs.currentLevel.
 */
using UnityEngine;

public class PlayerSpawnManager : MonoBehaviour 
{
	public GameObject[] players;

	Transform spawnPositions;

	void Awake ()
	{
		spawnPositions = GameObject.FindWithTag ("spawnPositions").transform;
		GameObject Dragon= (GameObject)Instantiate (players [UserPrefs.playerID]);		
		SetPlayerPosition (Dragon);
	}

	void SetPlayerPosition (GameObject player)
	{
		player.transform.position = spawnPositions.GetChild (UserPrefs.currentLevel).position;
		player.transform.rotation = spawnPositions.GetChild (UserPrefs.currentLevel).rotation;
	}       
}
