using UnityEngine;

public class TutorialSpawn : MonoBehaviour {


	// Use this for initialization
	void Start () {
        GameObject tutorial = GameObject.Find("Tutorial");
        if (tutorial == null)
        {
            // Instantiate appends "(Clone)" to the name, so the name is reset to let the Find
            // above match on later loads and prevent a second copy.
            GameObject myTut = (GameObject)Instantiate(Resources.Load("Tutorial"));
            myTut.name = "Tutorial";
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
