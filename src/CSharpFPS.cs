using UnityEngine;
using UnityEngine.UI;

public class CSharpFPS : MonoBehaviour
{

	public float updateInterval = 0.5f;

	private float accum = 0.0f; // FPS accumulated over the interval
	private float frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	private Text fps;
	
	void Start()
	{
		fps = GetComponent<Text>();

		if( !fps ){
			print( "FramesPerSecond needs a GUIText component!" );
			enabled = false;
			return;
		}
		
		Application.targetFrameRate= 60;
		timeleft = updateInterval;  
	}
	
	// Update is called once per frame
	void Update()
	{
        timeleft -= Time.deltaTime;
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			fps.text = "FPS = " + (accum / frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
