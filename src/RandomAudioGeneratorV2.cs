/*
 * Plays clips through the object's AudioSource, either a random clip with random pitch and volume
 * or a chosen clip, with optional chance gating, a per-clip rising pitch and timed bursts of
 * repeated plays. PlayAudio rolls the chance and then calls PlaySoundWithoutChance, which every
 * play path uses; PlayAudioMulti chains coroutine waits that each call it again. Update polls the
 * game's pause handler every frame to pause and resume the source. In music mode nothing starts
 * while the source is still playing, while sound effects use PlayOneShot so they can overlap.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[AddComponentMenu("Lurk/Random Audio Generator V2")]
[RequireComponent(typeof(AudioSource))]
public class RandomAudioGeneratorV2 : MonoBehaviour
{
	public AudioClip[] clips;

	public bool isMusic;

	/// <summary>
	/// Set only when this component paused the source, so Update resumes it once after the game
	/// unpauses.
	/// </summary>
	private bool isPaused;

	private int timesPlayed;

	public bool usePitchups;

	private float audio2Volume;

	public float pitchMin = 1f;

	public float pitchMax = 1f;

	public float volumeMin = 1f;

	public float volumeMax = 1f;

	public float chanceToPlay = 100f;

	public float multiSoundRate = 0.08f;

	public int multiSoundAmount = 25;

	/// <summary>
	/// Current pitch per clip index, filled in Awake; the Begin, End and Step lists use the same
	/// indices and need an entry for each clip.
	/// </summary>
	public List<float> lstPitchUpsCurrent = new List<float>();

	public List<float> lstPitchUpsBegin = new List<float>();

	public List<float> lstPitchUpsEnd = new List<float>();

	public List<float> lstPitchUpsStep = new List<float>();

	private float audio1Volume = 1f;

	public void Awake()
	{
		base.audio.playOnAwake = false;
		// Pitch-up lists are only prepared when usePitchups is set, and lstPitchUpsBegin must then
		// hold at least clips.Length values.
		if (!usePitchups)
		{
			return;
		}
		for (int i = 0; i < clips.Length; i++)
		{
			lstPitchUpsCurrent.Add(lstPitchUpsBegin[i]);
		}
	}

	public void Update()
	{
		if (!isPaused)
		{
			if (GM.GetPauseHandler().IsGamePaused())
			{
				isPaused = true;
				base.audio.Pause();
			}
		}
		else if (!GM.GetPauseHandler().IsGamePaused())
		{
			isPaused = false;
			base.audio.Play();
		}
	}

	public void StopPlaying()
	{
		base.audio.Stop();
	}

	public bool IsPlaying()
	{
		if (base.audio.isPlaying)
		{
			return true;
		}
		return false;
	}

	public void PlayAudioSpecific(bool force, int soundID, float minPitch = 1f, float maxPitch = 1f, bool doPitchUp = false, float minVolume = 1f, float maxVolume = 1f)
	{
		PlaySoundWithoutChance(force, soundID, minPitch, maxPitch, doPitchUp, minVolume, maxVolume);
	}

	public void PlayAudio(float passedChanceToPlay = 0f)
	{
		// Zero selects the chanceToPlay field; Random.Range(0, 100) yields 0 to 99, so a chance of
		// 100 always plays and 50 plays on 50 of the 100 values.
		if (passedChanceToPlay != 0f)
		{
			if (Random.Range(0, 100) < passedChanceToPlay)
			{
				PlaySoundWithoutChance(false);
			}
		}
		else if (Random.Range(0, 100) < chanceToPlay)
		{
			PlaySoundWithoutChance(false);
		}
	}

	public void PlaySoundWithoutChance(bool force, int soundID = -1, float tempMinPitch = 1f, float tempMaxPitch = 1f, bool doPitchUp = false, float minVolume = 1f, float maxVolume = 1f)
	{
		// A volume bound other than 1 overwrites the field, so it stays in effect for later calls
		// too.
		if (minVolume != 1f)
		{
			volumeMin = minVolume;
		}
		if (maxVolume != 1f)
		{
			volumeMax = maxVolume;
		}
		float volume = Random.Range(volumeMin, volumeMax);
		// Example: a range of 0.5 to 1 that rolls 0.8, with an SFX volume of 0.5, sets the source
		// to 0.4.
		volume = GM.GetVolumeSfx() * volume;
		audio.volume = volume;
		// Volume is applied before this check, so it changes even when there are no clips.
		if (clips.Length <= 0)
		{
			return;
		}
		if (soundID != -1)
		{
			if (isMusic)
			{
				if (IsPlaying())
				{
					return;
				}
				base.audio.clip = clips[soundID];
				base.audio.Play();
			}
			else
			{
				if (doPitchUp)
				{
					base.audio.pitch = GetPitchAmount(soundID);
				}
				// Forced plays use PlayOneShot and can overlap; non-forced ones replace the source
				// clip and restart it.
				if (force)
				{
					if (!doPitchUp)
					{
						base.audio.pitch = Random.Range(tempMinPitch, tempMaxPitch);
					}
					base.audio.PlayOneShot(clips[soundID]);
				}
				else
				{
					base.audio.pitch = Random.Range(tempMinPitch, tempMaxPitch);
					base.audio.clip = clips[soundID];
					base.audio.Play();
					// Sets the pitch back to 1 two seconds after the play starts.
					StartCoroutine(ChangePitchBack(1f));
				}
			}
			return;
		}
		// The integer overload excludes the upper bound, so any index from 0 to Length - 1 can be
		// picked.
		int randomClip = Random.Range(0, clips.Length);
		float randomPitch = Random.Range(pitchMin, pitchMax);
		if (isMusic)
		{
			if (IsPlaying())
			{
				return;
			}
			base.audio.pitch = randomPitch;
			base.audio.clip = clips[randomClip];
			base.audio.Play();
		}
		else
		{
			base.audio.pitch = randomPitch;
			base.audio.PlayOneShot(clips[randomClip]);
		}
	}

	private float GetPitchAmount(int clipID)
	{
		// Raises the pitch by one step; once it is at or above End, it returns that value and
		// resets to Begin. Example with Begin 1, End 1.5, Step 0.25: calls return 1.25, 1.5, 1.5,
		// then 1.25 again.
		float pitch = lstPitchUpsCurrent[clipID];
		if (pitch >= lstPitchUpsEnd[clipID])
		{
			lstPitchUpsCurrent[clipID] = lstPitchUpsBegin[clipID];
			return pitch;
		}
		pitch += lstPitchUpsStep[clipID];
		lstPitchUpsCurrent[clipID] = pitch;
		return pitch;
	}

	private IEnumerator ChangePitchBack(float oldPitch)
	{
		yield return new WaitForSeconds(2f);
		base.audio.pitch = oldPitch;
	}

	public void PlayAudioMulti()
	{
		timesPlayed = 0;
		PlayAudioMultiResume(multiSoundRate, multiSoundAmount);
	}

	public void PlayAudioMultiResume(float rate, int timesToPlay)
	{
		// Each wait is drawn between 0.05 and rate, and a rate at or below 0.05 is raised to 0.06
		// so the range stays open; the default 0.08 gives waits of 0.05 to 0.08 seconds. Calling
		// this directly keeps the timesPlayed left by the previous run.
		float lowBoundRate = 0.05f;
		if (rate <= lowBoundRate)
		{
			rate = lowBoundRate + 0.01f;
		}
		float randomRate = Random.Range(lowBoundRate, rate);
		StartCoroutine(WaitBetweenMultiSoundPlay(rate, randomRate, timesToPlay));
	}

	private IEnumerator WaitBetweenMultiSoundPlay(float rate, float randomRate, int timesToPlay)
	{
		yield return new WaitForSeconds(randomRate);
		// timesPlayed counts the plays of this run; PlayAudioMulti starts it at zero.
		if (timesPlayed < timesToPlay)
		{
			// The two counters move toward each other, so a run started with 25 plays 13 times:
			// after 13 plays timesPlayed is 13 and only 12 remain.
			timesPlayed++;
			timesToPlay--;
			PlaySoundWithoutChance(false);
			PlayAudioMultiResume(rate, timesToPlay);
		}
	}

	private void FadeOut()
	{
		// Lowers the volume by 0.1 per second while it is above 0.1, capped at the current SFX
		// volume; FadeIn raises audio2Volume toward 1 the same way under the same cap.
		if (audio1Volume > 0.1)
		{
			audio1Volume -= 0.1f * Time.deltaTime;
			if (audio1Volume > GM.GetVolumeSfx())
			{
				audio1Volume = GM.GetVolumeSfx();
			}
			base.audio.volume = audio1Volume;
		}
	}

	private void FadeIn()
	{
		if (audio2Volume < 1f)
		{
			audio2Volume += 0.1f * Time.deltaTime;
			if (audio2Volume > GM.GetVolumeSfx())
			{
				audio2Volume = GM.GetVolumeSfx();
			}
			base.audio.volume = audio2Volume;
		}
	}
}
