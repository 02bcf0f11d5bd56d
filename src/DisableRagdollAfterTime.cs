/*
 * Turns a ragdoll into static geometry after a delay: Awake starts a coroutine that waits, then
 * destroys every Joint and Rigidbody on this object and its children.
 */
using UnityEngine;
using System.Collections;

public class DisableRagdollAfterTime : MonoBehaviour 
{
	public bool disableRagDollAfterTime = true;
	public float timeBeforeDisableRagdoll = 10.0f;
	
	// Use this for initialization
	void Awake () 
    {
		// The flag is read only here in Awake, so changing it later has no effect.
		if(disableRagDollAfterTime)
			StartCoroutine(DisableRagdoll());
	}
	
	private IEnumerator DisableRagdoll()
	{
        yield return new WaitForSeconds(timeBeforeDisableRagdoll);
		Joint[] joints = gameObject.GetComponentsInChildren<Joint>();
		foreach(Joint j in joints)
		{
			Destroy(j);
		}
		Rigidbody[] rigidBodies = gameObject.GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody r in rigidBodies)
		{
			Destroy(r);
		}
				
	}
}
