/*
 * Hands the player to a RAIN AI rig for a pick-up. PickUp disables tap, attack and dragon control,
 * activates this rig with the object found by PlayerAIPickUp stored as Target, and switches off
 * the AI rig under that object's parent. Start must run before PickUp.
 */
using UnityEngine;
using RAIN.Core;

public class PlayerAI : MonoBehaviour
{

		AIRig rig;
		PlayerAIPickUp pickUp;
		EventHandler handler;

		void Start() {
				rig = GetComponentInChildren<AIRig>();
				pickUp = GetComponentInChildren<PlayerAIPickUp>();
				handler = GameObject.FindWithTag ("Hud").GetComponent<EventHandler>();

		}

		public void PickUp(){
				GetComponent<TapControl>().enabled = false;
				GetComponent<PlayerAttackController>().enabled = false;
				GetComponent<DragonController>().enabled = false;
				rig.AI.IsActive = true;
				rig.AI.WorkingMemory.SetItem<GameObject>("Target", pickUp.targetObject);
				pickUp.targetObject.transform.parent.GetComponentInChildren<AIRig>().AI.IsActive = false;
		}

}
