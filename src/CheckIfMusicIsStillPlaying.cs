using UnityEngine;

/// <summary>
/// Restarts the music with a random clip of the AudioClipHolder beside it when it has stopped.
/// </summary>
public class CheckIfMusicIsStillPlaying : MonoBehaviour
{
	public bool canCheck = true;

	private void Update() {
		if (canCheck && !SoundManager.IsMusicPlaying()) {
			AudioClip[] clips = GetComponent<AudioClipHolder>().clip;
			if (clips.Length > 0)
				SoundManager.Play(clips[Random.Range(0, clips.Length)], false);
		}
	}
}
