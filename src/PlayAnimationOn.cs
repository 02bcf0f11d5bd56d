/*
 * Plays a legacy Animation clip when the object is enabled (if playOnEnable is set) or when a
 * collider on a layer in triggerLayerMask enters its trigger.
 */
using UnityEngine;

public class PlayAnimationOn : MonoBehaviour 
{
	public AnimationClip animClip 			= null;
	public bool playOnEnable				= false;
	public LayerMask triggerLayerMask;
	public bool playOnTrigger				= true;
	public bool playInReverse				= false;
	public float animSpeed					= 1f;

	private void OnEnable(){
		if( playOnEnable ){
			this.DoWork();
		}
	}
	
	private void OnTriggerEnter( Collider other ) {
		if( Utils.IsInLayerMask( other.gameObject, triggerLayerMask ) ){
			this.DoWork();
		}
	}
	
	public void DoWork(){
		if( playInReverse ){
			// Reverse playback starts at the clip's length with a negated speed, e.g. animSpeed
			// 1.5 plays at -1.5 back toward time 0.
			animation[ animClip.name ].time 	= animation[ animClip.name ].length;
			animation[ animClip.name ].speed 	= animSpeed * -1;
		}else{
			animation[ animClip.name ].time 	= 0;
			animation[ animClip.name ].speed 	= animSpeed;
		}
		animation.Play( animClip.name );
	}
}
