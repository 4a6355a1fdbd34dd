using UnityEngine;
using RAIN.Core;

public class PlayerAI : MonoBehaviour
{

		AIRig rig;
		PlayerAIPickUp Obj;
		EventHandler handler;

		void Start() {
				rig = GetComponentInChildren<AIRig>();
				Obj = GetComponentInChildren<PlayerAIPickUp>();
				handler = GameObject.FindWithTag ("Hud").GetComponent<EventHandler>();

		}

		public void PickUp(){
				GetComponent<TapControl>().enabled = false;
				GetComponent<PlayerAttackController>().enabled = false;
				GetComponent<DragonController>().enabled = false;
				rig.AI.IsActive = true;
				rig.AI.WorkingMemory.SetItem<GameObject>("Target", Obj.targetObject);
				Obj.targetObject.transform.parent.GetComponentInChildren<AIRig>().AI.IsActive = false;
		}

}
