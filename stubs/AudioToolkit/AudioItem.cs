// Replacement for the audio toolkit's sound entry, which can't be had here: its volume.
public class AudioItem {
	public string Name;
	public float Volume = 1;
}
