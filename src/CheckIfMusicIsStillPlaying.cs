using UnityEngine;

/// <summary>
/// Restarts the music with a random clip of the AudioClipHolder beside it when it has stopped.
/// A paused game pauses the music: the check rests while it is paused and for the frame after, in
/// which PauseHandler brings the paused song back. It checks in LateUpdate, after that frame's
/// coroutines.
/// </summary>
public class CheckIfMusicIsStillPlaying : MonoBehaviour
{
	public bool canCheck = true;
	private bool wasPaused;

	private void LateUpdate() {
		bool paused = GM.GetPauseHandler().IsGamePaused();
		if (canCheck && !paused && !wasPaused && !SoundManager.IsMusicPlaying()) {
			AudioClip[] clips = GetComponent<AudioClipHolder>().clip;
			if (clips.Length > 0)
				SoundManager.Play(clips[Random.Range(0, clips.Length)], false);
		}
		wasPaused = paused;
	}
}
