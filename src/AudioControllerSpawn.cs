/*
 * Makes sure an object named AudioController exists: if none is found at start, it instantiates
 * the Audiocontroller resource and renames it to match.
 */
using UnityEngine;

public class AudioControllerSpawn : MonoBehaviour {
    /// <summary>
    /// Spawns AudioController
    /// </summary>

    void Start () {
        GameObject Audiocontroller = GameObject.Find("AudioController");
        if(Audiocontroller == null)
        {
            GameObject obj = (GameObject)Instantiate(Resources.Load("Audiocontroller"));
            obj.name = "AudioController";
        }
        
	}
}
