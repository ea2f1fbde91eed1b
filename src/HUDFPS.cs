using UnityEngine;

public class HUDFPS : MonoBehaviour 
{
	tk2dTextMesh fpsText;
	
	public float updateInterval = 0.5F;
	private float accum   = 0; // FPS accumulated over the interval
	private int   frames  = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	void Start () 
	{
		fpsText = GetComponent<tk2dTextMesh>();
		timeleft = updateInterval; 
	}
	
	void Update () 
	{
		timeleft -= Time.deltaTime;
		// timeScale/deltaTime adds up per-frame rates. The result is a mean of frame rates, not
		// frames per elapsed second.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;
			string format = System.String.Format("{0:F2} FPS",fps);
			fpsText.SetText(format);
			
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
