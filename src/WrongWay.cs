/*
 * Flips the player's wrong-way flag each time the Player enters this trigger. Odd-numbered entries
 * set it false and even-numbered ones set it true, so the first pass clears it.
 */
using UnityEngine;

public class WrongWay : MonoBehaviour {
	int count;
	PlayerController player;
	// Use this for initialization
	void Start () {
		count = 0;
		player = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
	}

	void OnTriggerEnter(Collider collide)
	{
		if(collide.CompareTag("Player"))
		{
			count ++;
			if(count%2 == 0)
			{
				player.PlayerOnWrongWay = true;
			}
			else
			{
				player.PlayerOnWrongWay = false;
			}
		}
	}



}
