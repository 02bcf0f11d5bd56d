using UnityEngine;

// Class that holds the music clips in the "clip" variable.
// Clips must be in the SAME order as they're labelled in Utils.AUDIO_MUSIC, else you'll get
// the wrong music/sounds played.
public class AudioClipHolder : MonoBehaviour {
    public AudioClip[] clip;
    public AudioClip GetClipByName(Utils.AUDIO_MUSIC audioMusic)
    {
        
        // The enum's integer value is the array index; a value past the end throws.
        return clip[(int)audioMusic];

    }
}
