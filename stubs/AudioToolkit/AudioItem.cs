// Replacement for the audio toolkit's sound entry, which can't be had here: its volume, and whether
// it loops, whichever call starts it.
public class AudioItem {
	public string Name;
	public float Volume = 1;
	public bool Loop;
}
