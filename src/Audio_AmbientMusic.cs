using UnityEngine;

// Pauses the ambient audio while the game is paused and plays it otherwise.
public class Audio_AmbientMusic : MonoBehaviour {
	void Update () {
	// Checked every frame, so playback follows the pause state within a frame.
	if(GM.GetPauseHandler().IsGamePaused())
            audio.Pause();
        else if(!audio.isPlaying)
            audio.Play();
	}
}
