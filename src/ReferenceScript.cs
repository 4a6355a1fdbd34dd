/*
 * Finds a sprite by exact name, returning the first match or null, and spawns a FireExplosion
 * effect centred under ParticlesPosition.
 */
using UnityEngine;

public class ReferenceScript : MonoBehaviour
{
	GameObject Effect;
	public Sprite[] sprites;

	void DestroyMainMenu ()
	{
		Destroy (GameObject.FindWithTag ("MainMenu"));
	}

	internal Sprite GetSprite (string name)
	{
		for (int i = 0; i < sprites.Length; i++) {
			if (sprites [i].name.Equals (name)) {
				return sprites [i];
			}
		}
		return null;
	}

	public void InstantiateEffect ()
	{
		Effect = (GameObject)Instantiate (Resources.Load ("Effects/FireExplosion"));
		Effect.transform.parent = GameObject.Find ("ParticlesPosition").transform;
		Effect.transform.localPosition = Vector3.zero;
	}

}
