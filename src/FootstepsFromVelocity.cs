using UnityEngine;
using System.Collections;
public class FootstepsFromVelocity : MonoBehaviour {

	CharacterController cc;
	bool isUpdatingFootsteps;
	public float stepLength = 0.28f;
	
	void Awake () {
		cc = ((CharacterController)transform.GetComponent(typeof(CharacterController)));
	}
	// Update is called once per frame
	void Update () {
		if(!isUpdatingFootsteps){
			isUpdatingFootsteps = true;
			StartCoroutine(PlayFootsteps());
		}
	}
	
	IEnumerator PlayFootsteps(){
		float vel = cc.velocity.magnitude;
		// The wait grows with speed. With stepLength 0.28 at speed 3, the wait is 0.28*3/0.3 = 2.8
		// seconds.
		float waitTime = stepLength*vel/(.3f);
		print (stepLength);

		yield return new WaitForSeconds(waitTime);
		// This tests the speed sampled before the wait, not the current one.
		if(cc.isGrounded && vel>0.3){
			audio.pitch = .9f+.2f*Random.Range(.1f,1f);
			audio.Play ();
		}
		else{
			audio.Stop();
		}
		isUpdatingFootsteps = false;
	}
	
}
