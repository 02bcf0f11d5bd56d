/*
 * Plays a sound from the chosen audio group through SoundManager and keeps the returned
 * AudioSource. It plays on start, on enable, when an object whose tag matches triggerString enters
 * the trigger, or repeatedly while playAtAllTimes is set. A play requested within two seconds of a
 * level load is put off by two seconds. With crossIn, the new source is also passed to
 * SoundManager.CrossIn with crossInTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static Utils;

public class PlaySpecificSFX : MonoBehaviour
{
	public AUDIO_GROUPS sfxToPlay;
	public bool playOnTrigger		= true;
	public string triggerString		= "Player";
	public float pitch				= 1.0f;
	public float volume				= 1f;
	public bool playOnAwake 		= false;
	public bool playOnEnable 		= false;
	public bool looping				= false;
	public float delayTime			= 0.0f;
	public bool crossIn				= false;
	public SoundDuckingSetting duckingSetting;
	public float crossInTime		= 2f;
	private AudioSource _audioSource;
	private bool canCheckPlayAtAllTimes = true;
	public bool playAtAllTimes 		= false;

	public AudioSource GetAudioSource() {
		return this._audioSource;	
	}

	private void Start(){
		if( playOnAwake ){
			// At 0.5 seconds after load, PlayLater plays the sound about two seconds later, at
			// roughly 2.5 seconds.
			if( Time.timeSinceLevelLoad > 2f ){
				this.PlayTheSelectedSound();
			}else{
				StartCoroutine( this.PlayLater() );
			}
		}
	}
	
	private void OnEnable(){
		// A disable stops the check's timer, so checking starts again here.
		this.canCheckPlayAtAllTimes = true;
		if( playOnEnable ){
			if( Time.timeSinceLevelLoad > 2f ){
				this.PlayTheSelectedSound();
			}else{
				StartCoroutine( this.PlayLater() );
			}
		}
	}
	
	private void OnTriggerEnter( Collider other ) {
		if( playOnTrigger && other.tag == triggerString ){
			this.PlayTheSelectedSound();
		}
	}
	
	private void Update(){
		if( playAtAllTimes ){
			// The flag limits this check to once per second. CheckIfStillPlaying sets it back
			// after one second of scaled time, so the checks halt while Time.timeScale is 0.
			if( this.canCheckPlayAtAllTimes ){
				this.canCheckPlayAtAllTimes = false;
				StartCoroutine( this.CheckIfStillPlaying() );
				// Plays again when no source has been kept yet or when the kept source has
				// stopped.
				if( this._audioSource ){
					if( !this._audioSource.isPlaying ){
						this.PlayTheSelectedSound();//play now...
					}
				}else{
					this.PlayTheSelectedSound();//play now...
				}
			}
		}
	}
	
	private IEnumerator CheckIfStillPlaying() {
		yield return new WaitForSeconds( 1f );
		this.canCheckPlayAtAllTimes = true;
	}
	
	private void PlayTheSelectedSound(){
		if( crossIn ){
			// Volume is multiplied by the SFX volume from SoundManager before the sound is played.
			this._audioSource = SoundManager.PlaySFX( SoundManager.LoadFromGroup( sfxToPlay.ToString() ), looping, delayTime, volume * SoundManager.GetVolumeSFX(), pitch, Vector3.zero, null, duckingSetting );
			SoundManager.CrossIn( crossInTime, this._audioSource );
		}else{
			this._audioSource = SoundManager.PlaySFX( SoundManager.LoadFromGroup( sfxToPlay.ToString() ), looping, delayTime, volume * SoundManager.GetVolumeSFX(), pitch, Vector3.zero, null, duckingSetting );
		}
	}
	
	private IEnumerator PlayLater() {
		yield return new WaitForSeconds( 2f );
		this.PlayTheSelectedSound();
	}
}
