/*
 * Plays footsteps while the character walks. A Start coroutine loops forever, and each time the
 * controller is grounded, moving faster than minVelocityToPlay and controllable, it plays a
 * random-pitched clip from audioGroup and waits nextFootTime seconds.
 */
using UnityEngine;
using System.Collections;

public class FootstepsAudio : MonoBehaviour 
{
	public Utils.AUDIO_GROUPS audioGroup;
	
	private CharacterController cc;
	public float nextFootTime = 0.3f;
	public float nextFootTimeDefault = 1.0f;
	public float nextFootTimeMin = 0.2f;
	public float minPitch = 0.8f;
	public float maxPitch = 1.1f;
	public float minVelocityToPlay = 0.3f;
	public float volumeModifier = 0.5f;
	
	void Awake () 
	{
		// Cached here because Start runs after Awake and reads the controller on every pass.
		cc = GetComponent<CharacterController>();
	}
	
	private IEnumerator Start()
	{
		while(true)
		{
			if(cc.isGrounded && cc.velocity.magnitude > minVelocityToPlay && GM.GetPlayerController().isControllable)
			{
				SoundManager.PlaySFX(SoundManager.LoadFromGroup(audioGroup.ToString()), false, 0.0f, volumeModifier, Random.Range(minPitch, maxPitch));
				
				yield return new WaitForSeconds(nextFootTime);
			}
			else
			{
				// Yielding 0 resumes on the next frame, so the conditions are checked every frame
				// while no step plays.
				yield return 0;
			}
		}
	}
}
