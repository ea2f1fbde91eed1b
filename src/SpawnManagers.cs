using UnityEngine;

public class SpawnManagers : MonoBehaviour {
	
	// Use this for initialization
	void Start()
	{
		// Both calls assume LevelLoadManager.Instance already exists when this Start runs.
		LevelLoadManager.Instance.LogCurrentFloor ();
		
		LevelLoadManager.Instance.MovePlayer ();
	}

	// Update is called once per frame
	void Update () 
	{
			
	}
}
