/*
 * Records the device's current sideways tilt as the player's accelerometer reference the first
 * time the calibration bar is pressed; a coroutine can show a countdown on the text and then
 * destroy the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CalibrationMenuListener : MonoBehaviour {

	#region PUBLIC_VARIABLES
	
	public Text calibrationText;

	#endregion

	#region PRIVATE_VARIABLES

	private bool clicked = false;
	private int count = 3;
	#endregion


	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	//Stores the current tilt as the accelerometer reference
	public void onCalibrationBarClick()
	{
		// Clicked is not cleared anywhere in this class, so later presses keep the first reading.
		if (!clicked) 
		{
			clicked = true;
			
			GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>().accelerometerRefrenceVal = Input.acceleration.x;
		}
	}

	IEnumerator CountDown(float delay)
	{
		// Shows 3, 2, 1 with a delay after each, then destroys the panel.
		while (count > 0) 
		{
			calibrationText.text = count.ToString();
			count--;
			yield return new WaitForSeconds(delay);
		}

		Destroy(this.gameObject);
		yield return null;

	}

}
