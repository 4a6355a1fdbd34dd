/*
 * Controls three child particle systems, for wind, running and water. Start finds each by name and
 * stops it at once, and the public methods switch them on and off.
 */
using UnityEngine;

public class PlayerEffectsController : MonoBehaviour {
			
	private ParticleSystem windEffect;
	private ParticleSystem runningEffect;
	private ParticleSystem waterEffect;
	
	[HideInInspector]
	public bool isOnWater;

	void Start () {
		
		windEffect = transform.FindChild("WindEffect").GetComponent<ParticleSystem>();
		runningEffect = transform.FindChild("RunningEffect").GetComponent<ParticleSystem>();
		waterEffect = transform.FindChild("WaterEffect").GetComponent<ParticleSystem>();
		
		windEffect.Stop();
		runningEffect.Stop();
		waterEffect.Stop();
	}
	
	void Update () 
	{
		
	}
	
	// Wind Effect
	public void playWindEffect()
	{
		windEffect.Play();
		windEffect.enableEmission = true;
	}
	
	public void stopWindEffect()
	{
		// Only stops new emission, so particles already in the air finish their lifetime.
		windEffect.enableEmission = false;
	}
	
	// Run Effect
	public void playRunEffect()
	{
		// Does not turn emission back on. After stopRunEffect has disabled it, EnableRunEffect is
		// what restores it.
		runningEffect.Play();
	}

	public void stopRunEffect()
	{
		runningEffect.Stop();
		runningEffect.enableEmission = false;
	}

	public void EnableRunEffect()
	{
		runningEffect.Play();
		runningEffect.enableEmission = true;
	}

	// Water Effect
	public void playWaterEffect()
	{
		waterEffect.Play();
	}
	
	public void stopWaterEffect()
	{
		waterEffect.Stop();
	}
}
