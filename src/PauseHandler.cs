using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static Utils;

/// <summary>
/// Pauses by setting the time scale to zero and by disabling every enabled Animation and pausing
/// every playing AudioSource, then restores exactly those components on unpause.
/// </summary>
public class PauseHandler : MonoBehaviour
{
	private List<Animation> animationComponents = new List<Animation>();
	private List<AudioSource> audioSourceComponents = new List<AudioSource>();
	private bool pauseGame = false;
	
	public bool IsGamePaused() {
		return this.pauseGame;	
	}
	
	public void PauseGame(bool pause){
		//pausing game...
		if( pause ){
			// Skips a second pause request while already paused, so the lists from the first pause
			// are not overwritten and the pause sound is not replayed.
			if( Time.timeScale != 0f && !this.IsGamePaused() ){
				this.pauseGame = true;
	                        SoundManager.PlaySFX(SoundManager.LoadFromGroup(AUDIO_GROUPS.Pause.ToString()));
	                        Time.timeScale = 0;
				this.pauseGame = true;
				StartCoroutine( this.PauseNow( pause ) );
			}
		}else{
			//unpausing game...
			this.pauseGame = false;
                        SoundManager.PlaySFX(SoundManager.LoadFromGroup(AUDIO_GROUPS.UnPause.ToString()));
			Time.timeScale = 1;
			// Guards against starting a coroutine on a destroyed handler, since unpausing can be
			// called during teardown.
			if( this )
				StartCoroutine( this.PauseNow( pause ) );
		}
	}
	
	private IEnumerator PauseNow( bool pause ){
		Time.timeScale = ( pause == true ) ? 0 : 1;
		
		if( pause ){
			//get all animations...
			Object[] objects = Object.FindObjectsOfType( typeof( Animation ) );
			// New lists each pause, so only components changed by this pause are restored later.
			this.animationComponents = new List<Animation>();
			foreach( Animation anim in objects ){
				if( ( anim != null ) && ( anim.enabled ) ){ 
					this.animationComponents.Add( anim );
					anim.enabled = false;
				}
			}

			//get all audio sources...
			objects = Object.FindObjectsOfType( typeof( AudioSource ) );
			this.audioSourceComponents = new List<AudioSource>();
			foreach( AudioSource source in objects ){
				// Sources on the "Ngui_Shop" object are left playing while the game is paused.
				if( ( source != null ) && ( source.enabled ) && ( source.isPlaying ) && source.gameObject.name != "Ngui_Shop" ){
					this.audioSourceComponents.Add( source );
					source.Pause();
				}
			}
		}else{
			//try to wait a tic so the sfxs get played sooner... if the user pauses and unpauses the game it shouldnt lag...
			yield return 0;
			if( !this.IsGamePaused() ){
				if( this.animationComponents != null && this.audioSourceComponents != null ){
					if( this.animationComponents.Count > 0 ){
						foreach( Animation anim in this.animationComponents ){
							if( anim != null ){ 
								anim.enabled = true;
							}
						}
					}
					if( this.audioSourceComponents.Count > 0 ){
						foreach( AudioSource source in this.audioSourceComponents ){
							if( source != null ){ 
								source.gameObject.SetActive( true );
								// Play restarts each stored source rather than resuming it from
								// where it was paused.
								source.Play();
							}
						}
					}
				}
				// Only the animation list is cleared, and only when no new pause has filled it; the
				// audio list stays until the next pause replaces it.
				this.animationComponents = null;
			}
		}
	}
}
