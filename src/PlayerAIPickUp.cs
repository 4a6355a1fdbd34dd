/*
 * Remembers the DragonPickUpTrigger child of the last NormalHuman whose collider stays in this
 * trigger, so PlayerAI.PickUp can read it. The value is kept after the human leaves.
 */
using UnityEngine;

public class PlayerAIPickUp : MonoBehaviour
{

		[HideInInspector] public GameObject targetObject;
		EventHandler handler;
		void Start()
		{
				handler = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
		}

		// Update is called once per frame
		void Update()
		{

		}

		void OnTriggerStay(Collider collide)
		{
				if (collide.gameObject.CompareTag("NormalHuman"))
				{
						targetObject = collide.gameObject.transform.FindChild("DragonPickUpTrigger").gameObject;

				}
		}

}
