/*
 * Spawns a projectile and sets its rigidbody velocity toward the player or projEnd, either once
 * per enable when doOnEnable is set or every timeToFire seconds from Update.
 */
using UnityEngine;
using System.Collections;

public class FireProjectile : MonoBehaviour 
{
	public bool 		doOnEnable;
	public GameObject 	projStart;
	public GameObject 	projEnd;
	public GameObject 	projectilePrefab;
	public bool 		ignoreY;
	public bool 		fireTowardsPlayer = true;

	public float timeToFire = 3f;
	public float speed = 20f;
	bool canFire = true;
	
	void OnEnable()
	{
		// Reset so repeated firing resumes at once after re-enabling.
		canFire = true;
		if(doOnEnable)
		{
			FireNow();
		}
	}
	
	void Update () 
	{
		if(canFire && doOnEnable == false)
		{
			canFire = false;
			FireNow();
			StartCoroutine(ResetCanFire());
		}
	}
	
	IEnumerator ResetCanFire()
	{
		yield return new WaitForSeconds(timeToFire);
		canFire = true;
	}
	
	public void FireNow()
	{
		GameObject projectileInstance = (GameObject)Instantiate(projectilePrefab, this.transform.position, this.transform.rotation);
		Vector3 velocity = Vector3.zero;
		if(fireTowardsPlayer)
		{
			velocity = (GM.GetPlayer().transform.position - transform.position).normalized;
			velocity = velocity * speed;
		}
		else
		{
			velocity = (projEnd.transform.position - transform.position).normalized;
			velocity = velocity*speed;
		}
		
		// The y part is dropped after scaling, so speed shrinks: direction (0.6, 0.8, 0) at speed
		// 20 becomes (12, 16, 0), then (12, 0, 0).
		if(ignoreY)
			velocity = new Vector3(velocity.x, 0, velocity.z);
		projectileInstance.rigidbody.velocity = velocity;
	}
}
