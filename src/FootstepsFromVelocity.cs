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
		// The wait shrinks with speed. With stepLength 0.28 at speed 3, the wait is 0.28/(3*0.3),
		// about 0.31 seconds; at or below the step threshold the speed is sampled again next frame.
		float waitTime = vel > .3f ? stepLength/(vel*.3f) : 0f;
		print (stepLength);

		yield return new WaitForSeconds(waitTime);
		if(cc.isGrounded && cc.velocity.magnitude>0.3){
			audio.pitch = .9f+.2f*Random.Range(.1f,1f);
			audio.Play ();
		}
		else{
			audio.Stop();
		}
		isUpdatingFootsteps = false;
	}
	
}
