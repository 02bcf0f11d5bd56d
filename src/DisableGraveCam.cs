/*
 * Restarts the assigned sequence when the player enters while camAngle is active and the sequence
 * isn't already playing.
 */
using UnityEngine;
using WellFired;

public class DisableGraveCam : MonoBehaviour {

	public USSequencer 	sequenceToPlay;
	public GameObject 	camAngle;
	
	void OnTriggerEnter (Collider other) {

		if(camAngle.activeSelf)
		{

			// Unity's bool conversion makes an unassigned or destroyed sequencer compare equal to
			// false.
			if(sequenceToPlay == false)
			{
				Debug.LogError("You have triggered a sequence in your scene, however, you didn't assign it a Sequence To Play", gameObject);
				return;
			}
			
			if(sequenceToPlay.IsPlaying)
				return;
			
			if(other.CompareTag("Player"))
			{
				if(sequenceToPlay != null)
				{
					sequenceToPlay.Stop();
					sequenceToPlay.Play();
				}
			}
		}
	}
}
