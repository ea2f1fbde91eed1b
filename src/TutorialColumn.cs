/*
 * Plays a short intro at start after finding the GrannyIntro sprite and the lock mechanism. At 0.3
 * seconds it plays the annoyed sound, at 0.9 it turns granny to StandUp, at 1.4 it closes the
 * column and at 2.0 it plays this object's own Animation. Both found objects must exist, or Start
 * fails before the sequence begins.
 */
using UnityEngine;
using System.Collections;

public class TutorialColumn : MonoBehaviour {


	public GameObject grannyOBJ;
	public tk2dAnimatedSprite granny;

	public GameObject columnOBJ;
	public ColumnLockMechanism column;


	// Use this for initialization
	void Start () {
		grannyOBJ = GameObject.Find("GrannyIntro");
		granny = grannyOBJ.GetComponent<tk2dAnimatedSprite>();
		granny.Play("StandDown");

		columnOBJ = GameObject.Find("LockMechanismHotSpot");
		column = columnOBJ.GetComponent<ColumnLockMechanism>();

		StartCoroutine(sequence());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator sequence(){

		yield return new WaitForSeconds(0.3f);
		AudioController.Play("annoyed");
		yield return new WaitForSeconds(0.6f);
		granny.SetSpriteTo("StandUp");
		yield return new WaitForSeconds(0.5f);
		column.closeColumn();
		yield return new WaitForSeconds(0.6f);
		GetComponent<Animation>().Play();

		yield return null;
	}
}
