/*
 * Moves the camera with iTween through a set of preset positions. It starts at the saved current
 * player, and MoveBack and MoveNext step the index. Each step rebuilds the settings in ht, and
 * LateUpdate reapplies them every frame.
 */
using UnityEngine;
using System.Collections;

public class PlayerSelectionCamera : MonoBehaviour {
	public Transform[] targets;
	
	public Transform[] positions;
	
	Hashtable ht = new Hashtable();
	int currentPosition;
	// Use this for initialization
	void Start () {
		currentPosition = UserPrefs.currentPlayer;
		ht.Add("time",10);
		ht.Add("looktime",4);
		// Start does not look at a look target; only the later steps set looktarget.
		ht.Add("position",positions[currentPosition]);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void LateUpdate(){
		iTween.MoveTo(gameObject, ht);
	}
	
	public void MoveBack(){
		// The index stays within 0 to 2, and MoveNext can reach 2, so targets and positions need
		// at least three entries.
		currentPosition --;
		if(currentPosition < 0){
			currentPosition  = 0;
		}
		ht = new Hashtable();
		ht.Add("time",5);
		ht.Add("looktarget",targets[currentPosition].position);
		ht.Add("looktime",5);
		ht.Add("position",positions[currentPosition]);
	}
	
	public void MoveNext(){
		currentPosition ++;
		if(currentPosition>=2){
			currentPosition = 2;
		}
		ht = new Hashtable();
		ht.Add("time",5);
		ht.Add("looktarget",targets[currentPosition].position);
		ht.Add("looktime",5);
		ht.Add("position",positions[currentPosition]);
	}
}
