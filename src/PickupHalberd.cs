/*
 * Each frame, looks for the object named LurkUnchainedWeaponHolder until it is found. It then
 * waits 0.3 seconds, attaches the halberd to it with a reset transform, destroys the head's Joint
 * and pushes the head with an explosion force. The pickingUp flag stops a second attempt from
 * starting while one is running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PickupHalberd : MonoBehaviour
{
	private bool pickingUp			= false;
	public GameObject halberd 		= null;
	private GameObject halberdParent 	= null;
	public GameObject head			= null;
	
	
	private void AssignParent() {
		this.halberdParent = GameObject.Find( "LurkUnchainedWeaponHolder" );
	}
	
	private IEnumerator TryPickup() {
		//wait a sec...
		yield return new WaitForSeconds( 0.3f );
		// If any step throws, the remaining steps are skipped and pickingUp stays true, so Update
		// starts no further attempt.
		try{
			this.halberd.SetActive(true);
			this.halberd.transform.parent = this.halberdParent.transform;
			this.halberd.transform.localPosition = Vector3.zero;
			this.halberd.transform.localRotation = Quaternion.identity;
			this.halberd.transform.localScale = new Vector3(1,1,1);
			Destroy( this.head.GetComponent<Joint>() );
			// Applies a force of 5 * 2 = 10 from world point (0, 1, 0) with a radius of 2.
			this.head.rigidbody.AddExplosionForce(5 * 2, Vector3.up, 2);
			this.pickingUp = false;
			this.enabled = false;
		}catch{
		}
	}
	
	private void Update(){
		if( !this.pickingUp ){
			this.pickingUp = true;
			if( this.halberdParent )
				StartCoroutine( this.TryPickup() );	
			else{
				this.AssignParent();
				// Cleared so that the next frame's Update can start the coroutine once the holder
				// has been found.
				this.pickingUp = false;
			}
		}
	}
}
