/*
 * Moves an object back and forth between two targets, pausing at each end. Each frame, unless a
 * pause is running, the distance to each target on the free axis is checked against a tolerance
 * (only when lockX or lockY is set). An arrival flips gotoTarget1/gotoTarget2 and starts
 * WaitBeforeMove, which holds waitToMove true for waitTime seconds and so skips Update's whole
 * body. The object then steps toward the current target at speed units per second, with the locked
 * axis zeroed.
 */
using UnityEngine;
using System.Collections;

public class MoveTo : MonoBehaviour {
	 
	public float speed = 3;
	public float speedMax;

	public bool lockX;
	public bool lockY;
	public bool gotoTarget1;
	public bool gotoTarget2;
	
	public Transform target1;
	public Transform target2;

	private float initialXPos;
	private float initialYPos;

	public float waitTime;
	public bool waitToMove;
	public bool dontDoNothing;
	public bool gotTargets;
	
	private Vector3 dir;
	

	public bool reachedTarget1;
	public bool reachedTarget2;

	private float smoothStopAmount;

	void Start(){

		// Without both targets the component disables itself, since Update reads both positions.
		if((target1 == null) || (target2 == null))
		{
			GetComponent<MoveTo>().enabled = false;
		}

		initialXPos = this.gameObject.transform.position.x;
		initialYPos = this.gameObject.transform.position.y;
		waitToMove = false;
		speedMax = speed;
	}
	void Update () {

		if(waitToMove == false)
		{
			string distanceToTarget1 = (target1.position.y-transform.position.y).ToString();
			string distanceToTarget2 = (target2.position.y-transform.position.y).ToString();

			// Arrival tolerance: within 6 units on the moving axis of the target it heads for counts
			// as reached, e.g. a y difference of -4 reaches, 7 does not.
			smoothStopAmount = 6;

			if(lockX == true)
			{
				if((target1.position.y-transform.position.y) <=smoothStopAmount)
				{ 
					// The !gotoTarget2 guard ignores the target just left: after arriving at
					// target1, gotoTarget2 is true, so the still-close target1 does not start the
					// pause again.
					if((target1.position.y-transform.position.y) >=-smoothStopAmount && !gotoTarget2)
					{
						reachedTarget1 = true;
						StartCoroutine(WaitBeforeMove(waitTime));
					}
					else
						reachedTarget1 = false;
				}
				else
					reachedTarget1 = false;

				if((target2.position.y-transform.position.y) <=smoothStopAmount)
				{ 
					if((target2.position.y-transform.position.y) >=-smoothStopAmount && !gotoTarget1)
					{
						reachedTarget2 = true;
						StartCoroutine(WaitBeforeMove(waitTime));
					}
					else

						reachedTarget2 = false;
				}
				else
					reachedTarget2 = false;

			}

			if(lockY == true)
			{
				if((target1.position.x-transform.position.x) <=smoothStopAmount)
				{ 

					if((target1.position.x-transform.position.x) >=-smoothStopAmount && !gotoTarget2)
					{
						reachedTarget1 = true;
						StartCoroutine(WaitBeforeMove(waitTime));
					}
					else
						reachedTarget1 = false;
				}
				else
					reachedTarget1 = false;
				
				if((target2.position.x-transform.position.x) <=smoothStopAmount)
				{ 
					if((target2.position.x-transform.position.x) >=-smoothStopAmount && !gotoTarget1)
					{
						reachedTarget2 = true;
						StartCoroutine(WaitBeforeMove(waitTime));
					}
					else
						reachedTarget2 = false;
				}
				else
					reachedTarget2 = false;
			}

			// If both reached flags are set in one frame, the second block wins and the object
			// heads to target1.
			if(reachedTarget1 == true)
			{
				gotoTarget1 = false;
				gotoTarget2 = true;
			}

			if(reachedTarget2 == true)
			{
				gotoTarget1 = true;
				gotoTarget2 = false;
			}

			Debug.Log ("Distance between object and target1 : "+distanceToTarget1);
			Debug.Log ("Distance between object and target2 : "+distanceToTarget2);
			
			if(gotoTarget1)
			{
				dir = target1.position - transform.position;
			}

			if(gotoTarget2)
			{				
				dir = target2.position - transform.position;
			}

			// The step is clamped to the remaining distance: at speed 3 and a 0.02 s frame the
			// step is 0.06, but with 0.05 left it moves only 0.05. With neither goto flag set at
			// start, dir stays zero and nothing moves.
			float distThisFrame = dir.magnitude;
			dir = dir.normalized; // get a normalised, by divising the dir by the length
			float travelThisFrame = speed * Time.deltaTime;
			if (travelThisFrame > distThisFrame) travelThisFrame = distThisFrame; //stop overshoot when close to target
			dir *= travelThisFrame;
			
			if(lockX)
			{transform.Translate(0, dir.y, dir.z);     }

			if(lockY)
			{transform.Translate(dir.x, 0, dir.z);     }

			if(lockX == false && lockY == false)
			{transform.Translate(dir.x, dir.y, dir.z);     }
		}
	}

	IEnumerator WaitBeforeMove(float timeToWait)
	{
		print ("wait to finish");
		waitToMove = true;
		yield return new WaitForSeconds(timeToWait);
		waitToMove = false;
	}
}
