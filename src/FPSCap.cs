/*
 * Caps the frame rate by sleeping the main thread each frame. The sleep grows by 1 ms while frames
 * beat goalFPS and shrinks by 1 ms otherwise.
 */
using UnityEngine;
using System.Threading;

public class FPSCap : MonoBehaviour 
{
	private float millisecondsToWait;
	public float goalFPS = 15;
	
	void Update() 
	{
		float diff = (1/goalFPS - Time.deltaTime);
		
		// adjust the milliseconds to wait:
		if (diff > 0) {
			millisecondsToWait ++;
		} else {
			millisecondsToWait --;
		}
		
		millisecondsToWait = Mathf.Clamp(millisecondsToWait, 0, (1/goalFPS) * 1000);
		Thread.Sleep((int)millisecondsToWait);
	}
}
