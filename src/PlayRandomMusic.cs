using UnityEngine;
using System.Collections;

// This class:
// Plays random Music on awake or when the player enters the trigger.
// If set to loop it tries again every 5 seconds.
[AddComponentMenu("Lurk/Play Random Music")]
public class PlayRandomMusic : MonoBehaviour {
    public RandomAudioGenerator audioMusic;

    public bool playOnAwake;
    public bool loop;
    /// <summary>
    /// Compared against Random.Range(0, 100), so 1 means about a 1% chance; 0 falls back to the
    /// generator's own chanceToPlay.
    /// </summary>
    public float chanceToPlayMusic = 1;
    void Awake()
    {
        // An object with this exact name and a RandomAudioGenerator must be in the scene when
        // Awake runs.
        audioMusic = GameObject.Find("Audio_MusicHandler").GetComponent<RandomAudioGenerator>();
        if (playOnAwake)
            ForceStart();
    }

    /// <summary>
    /// With loop set this repeats every 5 seconds with no end; a music generator skips while its
    /// track is still playing.
    /// </summary>
    void ForceStart()
    {
        
            audioMusic.PlayAudio(chanceToPlayMusic);
        if (loop)
            StartCoroutine(StartPlayingAgain());
    }

    IEnumerator StartPlayingAgain()
    {
        yield return new WaitForSeconds(5);
        ForceStart();
    }//end StartPlayingAgain

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            audioMusic.PlayAudio(chanceToPlayMusic);
        }//end player overlap
    }//end trigger enter

}//end playRandomMusic
