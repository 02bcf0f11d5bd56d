// Stand-in for the Sound Manager package: named clip groups, pooled SFX sources, one music source, volumes.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// How music gives way to an SFX. Ducking is not modelled: the music keeps its volume.
public enum SoundDuckingSetting { DoNotDuck, DuckMusic, DuckAll }

public class SoundManager : MonoBehaviour
{
	[Serializable]
	public class SFXGroup
	{
		public string name;
		public AudioClip[] clips;
	}

	public delegate void SongCallBack();

	// Set by the scene (or a test): the clip groups that LoadFromGroup picks from.
	public List<SFXGroup> groups = new List<SFXGroup>();

	static float volumeSFX = 1f;
	static float volumeMusic = 1f;
	static SoundManager instance;

	AudioSource music;
	List<AudioSource> sfx = new List<AudioSource>();
	List<AudioSource> waiting = new List<AudioSource>();

	// The scene's manager, or null.
	static SoundManager Current()
	{
		if (instance == null)
			instance = FindObjectOfType(typeof(SoundManager)) as SoundManager;
		return instance;
	}

	// The scene's manager, made when there is none.
	static SoundManager Need()
	{
		if (Current() == null)
		{
			GameObject go = new GameObject("SoundManager");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<SoundManager>();
		}
		return instance;
	}

	public static AudioClip LoadFromGroup(string name)
	{
		SoundManager sm = Current();
		SFXGroup group = sm == null ? null : sm.groups.Find(g => g.name == name);
		if (group == null || group.clips == null || group.clips.Length == 0)
		{
			Debug.LogWarning("SoundManager: no clips for group " + name);
			return null;
		}
		return group.clips[UnityEngine.Random.Range(0, group.clips.Length)];
	}

	public static AudioSource PlaySFX(AudioClip clip)
	{
		return PlaySFX(clip, false, 0f, volumeSFX, 1f);
	}

	public static AudioSource PlaySFX(AudioClip clip, bool loop, float delay, float volume, float pitch)
	{
		return PlaySFX(clip, loop, delay, volume, pitch, Vector3.zero, null, SoundDuckingSetting.DoNotDuck);
	}

	public static AudioSource PlaySFX(AudioClip clip, bool loop, float delay, float volume, float pitch, Vector3 location, SongCallBack runOnEndFunction, SoundDuckingSetting duckingSetting)
	{
		return PlaySFX(clip, loop, delay, volume, pitch, location, runOnEndFunction, duckingSetting, 0.3f, 1f);
	}

	// Volume is used as given: the callers have already scaled it by GetVolumeSFX().
	public static AudioSource PlaySFX(AudioClip clip, bool loop, float delay, float volume, float pitch, Vector3 location, SongCallBack runOnEndFunction, SoundDuckingSetting duckingSetting, float duckVolume, float duckPitch)
	{
		if (clip == null)
			return null;
		SoundManager sm = Need();
		AudioSource source = sm.FreeSource();
		source.transform.position = location;
		source.clip = clip;
		source.loop = loop;
		source.volume = volume;
		source.pitch = pitch;
		if (delay <= 0f)
			source.Play();
		if (delay > 0f || runOnEndFunction != null)
		{
			sm.waiting.Add(source);
			sm.StartCoroutine(sm.RunSFX(source, delay, runOnEndFunction));
		}
		return source;
	}

	AudioSource FreeSource()
	{
		sfx.RemoveAll(s => s == null);
		foreach (AudioSource s in sfx)
			if (!s.isPlaying && !waiting.Contains(s))
				return s;
		GameObject go = new GameObject("SFX");
		go.transform.parent = transform;
		AudioSource made = go.AddComponent<AudioSource>();
		made.playOnAwake = false;
		sfx.Add(made);
		return made;
	}

	// Plays after the delay; the callback runs when it has played.
	IEnumerator RunSFX(AudioSource source, float delay, SongCallBack onEnd)
	{
		if (delay > 0f)
		{
			yield return new WaitForSeconds(delay);
			source.Play();
		}
		while (source != null && source.isPlaying)
			yield return null;
		waiting.Remove(source);
		if (onEnd != null)
			onEnd();
	}

	public static void Play(AudioClip clip, bool loop)
	{
		if (clip == null)
			return;
		SoundManager sm = Need();
		if (sm.music == null)
		{
			GameObject go = new GameObject("Music");
			go.transform.parent = sm.transform;
			sm.music = go.AddComponent<AudioSource>();
			sm.music.playOnAwake = false;
		}
		sm.music.clip = clip;
		sm.music.loop = loop;
		sm.music.volume = volumeMusic;
		sm.music.Play();
	}

	public static void StopMusic()
	{
		if (Current() != null && instance.music != null)
			instance.music.Stop();
	}

	public static bool IsMusicPlaying()
	{
		return Current() != null && instance.music != null && instance.music.isPlaying;
	}

	public static void SetVolumeSFX(float volume)
	{
		volumeSFX = volume;
	}

	public static float GetVolumeSFX()
	{
		return volumeSFX;
	}

	public static void SetVolumeMusic(float volume)
	{
		volumeMusic = volume;
		if (Current() != null && instance.music != null)
			instance.music.volume = volume;
	}

	// Fades the source in from silence to the volume it has now.
	public static void CrossIn(float seconds, AudioSource source)
	{
		if (source != null)
			Need().StartCoroutine(FadeIn(source, seconds));
	}

	static IEnumerator FadeIn(AudioSource source, float seconds)
	{
		float target = source.volume;
		for (float t = 0f; t < seconds && source != null; t += Time.deltaTime)
		{
			source.volume = target * t / seconds;
			yield return null;
		}
		if (source != null)
			source.volume = target;
	}
}
