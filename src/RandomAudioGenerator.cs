using UnityEngine;
using System.Collections;

// Sound generator for sounds and music (not voice-over).
// 1) Plays one random sound (with randomized pitch and Volume) or a specific one
// 2) Plays multiple sounds in a row at a random rate
// 3) If isMusic is enabled then it plays on the audio source and will
// not play if the source is already playing
[AddComponentMenu("Lurk/Random Audio Generator")]
[RequireComponent(typeof(AudioSource))]
public class RandomAudioGenerator : MonoBehaviour
{

    public AudioClip[] clips;
    public bool isMusic;
    public float pitchMin = 1;
    public float pitchMax = 1;
    public float volumeMin = 1;
    public float volumeMax = 1;

    public float chanceToPlay = 100;
    public float multiSoundRate = .08f;
    public int multiSoundAmount = 25;

    /// <summary>
    /// Only ever incremented, so plays from earlier multi runs count against later ones.
    /// </summary>
    int timesPlayed = 0;

    float audio1Volume = 1;
    float audio2Volume = 0;

    public void Awake()
    {
        // Cleared so the source never starts by itself before a chance roll or pause check.
        audio.playOnAwake = false;
    }//end 

    public void StopPlaying()
    {
        audio.Stop();
    }//end StopPlaying

    public bool IsPlaying()
    {
        if (audio.isPlaying)
            return true;

        return false;
    }//end Is Playing

    public void PlayAudioSpecific(int soundID)
    {
        PlaySoundWithoutChance(soundID);
    }//end 

    /// <summary>
    /// A passed chance of 0 means use this component's chanceToPlay. The int Range gives 0 to 99,
    /// so 100 always plays and 1 plays about once in 100.
    /// </summary>
    public void PlayAudio(float passedChanceToPlay = 0)
    {
        if (passedChanceToPlay != 0)
        {
            if (UnityEngine.Random.Range(0, 100) < passedChanceToPlay)
            {
                PlaySoundWithoutChance();
            }
        }
        else
        {
            if (UnityEngine.Random.Range(0, 100) < chanceToPlay)
            {

                PlaySoundWithoutChance();
            }
        }
    }

    /// <summary>
    /// soundID -1 picks a random clip with random pitch and volume; a given ID uses the source's
    /// current pitch and volume. Nothing plays while the game is paused or with no clips.
    /// </summary>
    public void PlaySoundWithoutChance(int soundID = -1)
    {
        if (!GM.GetPauseHandler().IsGamePaused())
        {
            if (clips.Length > 0)
            {

                if (soundID != -1)
                {

                    if (isMusic)
                    {
                        // A playing track is never interrupted; the request is dropped, not
                        // queued.
                        if (IsPlaying())
                        {
                            //only allow one music file to play at a time
                        }
                        else
                        {
                            audio.clip = clips[soundID];
                            audio.Play();
                        }

                    }
                    else
                    {
                        // One-shots overlap whatever else this source is playing.
                        audio.PlayOneShot(clips[soundID]);
                    }

                }
                else
                {
                    // The int Range excludes its maximum, so the index stays inside clips.
                    int randomClip = UnityEngine.Random.Range(0, clips.Length);
                    float randomPitch = UnityEngine.Random.Range(pitchMin, pitchMax);
                    float randomVolume = UnityEngine.Random.Range(volumeMin, volumeMax);
                    if (isMusic)
                    {
                        if (IsPlaying())
                        {
                            //only allow one music file to play at a time
                        }
                        else
                        {
                            audio.pitch = randomPitch;
                            audio.volume = randomVolume;
                            audio.clip = clips[randomClip];
                            audio.Play();
                        }

                    }
                    else
                    {
                        // Set on the source itself, so these values also apply to later
                        // specific-ID plays.
                        audio.pitch = randomPitch;
                        audio.volume = randomVolume;
                        audio.PlayOneShot(clips[randomClip]);
                    }

                }//end else

            }//end if
        }
    }// end playaudio

    public void PlayAudioMulti()
    {
        timesPlayed = 0;
        PlayAudioMultiResume(multiSoundRate, multiSoundAmount);
    }// end playaudio
    

    public void PlayAudioMultiResume(float rate, int timesToPlay)
    {
        // Rates at or below 0.05 become 0.06 so the random range is never empty; each gap is drawn
        // between 0.05 and rate seconds.
        float lowBoundRate = .05f;
        if (rate <= lowBoundRate)
        {
            rate = (lowBoundRate+.01f);
        }
        float randomRate = UnityEngine.Random.Range(lowBoundRate, rate);

        StartCoroutine(WaitBetweenMultiSoundPlay(rate, randomRate,timesToPlay));
    }//end PLayAudioMulti

    IEnumerator WaitBetweenMultiSoundPlay(float rate, float randomRate,int timesToPlay)
    {
        yield return new WaitForSeconds(randomRate);
        // timesPlayed rises while timesToPlay falls, so a fresh run asking for 25 plays 13 times.
        if (timesPlayed < timesToPlay)
        {

         
            timesPlayed++;
            timesToPlay--;
            PlaySoundWithoutChance();
            PlayAudioMultiResume(rate, timesToPlay);
        }

    }//end audio indefinite

    void FadeOut()
    {
        if (audio1Volume > 0.1)
        {
            audio1Volume -= 0.1f * Time.deltaTime;
            audio.volume = audio1Volume;
        }
    }//end fadeout

    void FadeIn()
    {
        if (audio2Volume < 1)
        {
            audio2Volume += 0.1f * Time.deltaTime;
            audio.volume = audio2Volume;
        }
    }//end Fade in
}//end RandomAudioHolder
