/*
 * Grants an extra life when an object tagged Player enters this trigger, then passes this object
 * to ReleaseElement of the EXTRALIFE pooled list, plays a sound from the chosen group and shows a
 * localized loot message for 5 seconds.
 */
using System;
using UnityEngine;
using static Utils;

public class PickupExtraLife : MonoBehaviour
{
	public AUDIO_GROUPS audioGroup;
	public float minPitchSounds 	= 1.0f;	
	public float maxPitchSounds 	= 1.05f;
	public float minVolume 			= 0.6f;	
	public float maxVolume 			= 1f;
	public string extraLifeMessage	= "FoundExtraLife";
	
	private void OnTriggerEnter( Collider other ) {
		if(other.tag == "Player" )
			this.CollectExtraLife();
	}

	private void CollectExtraLife() {
		Utils.AddExtraLifeSingle();
		GM.GetPoolingHandler().GetPooledList( PoolingHandler.GONAME.EXTRALIFE ).ReleaseElement( this.gameObject, true );
		// Volume and pitch are drawn at random on each pickup, e.g. volume between 0.6 and 1,
		// multiplied by the SFX volume from SoundManager.
		SoundManager.PlaySFX( SoundManager.LoadFromGroup( this.audioGroup.ToString() ), false, 0f, UnityEngine.Random.Range( this.minVolume, this.maxVolume ) * SoundManager.GetVolumeSFX(), UnityEngine.Random.Range( this.minPitchSounds, this.maxPitchSounds ) );
		GM.GetDisplayMessageToUser().DisplayMessage( Localization.Get( this.extraLifeMessage, this.gameObject.name ), MESSAGESTYLE.LOOT, 5f );
	}
}
