using UnityEngine;

/// <summary>
/// Updates AudioController with user-set volume
/// </summary>
public class AudioControllerVolumeEdit : MonoBehaviour {
    private GameObject volumeOBJ;

	void Start ()
    {
        volumeOBJ = GameObject.Find("Volume"); //Finds volume controller
        // Scenes without a Volume object leave the current volume unchanged.
        if(volumeOBJ != null) {
            volumeOBJ.GetComponent<VolumeControl>().updateAudioVolume();
        }
    }
}
