using UnityEngine;

/// <summary>
/// Keeps the renderer's color and writes it back every frame; FadeOut only changes the kept copy.
/// </summary>
public class fadeOutText : MonoBehaviour {
	
	Color color;
	float fadeSpeed = 0.01f;
	
	// Use this for initialization
	private void Awake () {
		color = GetComponent<Renderer>().material.color;
	}
	
	// Update is called once per frame
	void Update () {
			GetComponent<Renderer>().material.color = color;	
	}
	
	void FadeOut()
	{
		// At 0.01 per call, alpha drops from 1 to 0 in 100 calls.
		color.a -=fadeSpeed;
	}
}
