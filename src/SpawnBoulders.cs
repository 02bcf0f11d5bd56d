using UnityEngine;
using System.Collections;

/// <summary>
/// Spawns a boulder prefab at this object's position, once per interval.
/// </summary>
public class SpawnBoulders : MonoBehaviour {

	public GameObject boulder;
	public bool isSmall;
	public float timeBetweenSpawn =1f;
	bool canSpawn = true;
	public bool doOnEnable = true;
	public Vector3 resizedScale = Vector3.zero;
	

	/// <summary>
	/// Optional immediate spawn on enable, in addition to the timed ones.
	/// </summary>
	void OnEnable () {

		// A disable stops the waiting timer, so a new one starts from here.
		StopAllCoroutines ();
		canSpawn = true;
		if(doOnEnable)	
		DoTheWork ();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// canSpawn blocks a new coroutine while one is waiting, so only one timer runs at a time.
		if (canSpawn) {
			canSpawn = false;
			StartCoroutine (ResetSpawner ());
		}
		
	}

	IEnumerator ResetSpawner()
	{
		yield return new WaitForSeconds(timeBetweenSpawn);
		DoTheWork ();
		canSpawn = true;
	}

	void DoTheWork()
	{
		GameObject boulderGO= Instantiate (boulder, transform.position,Quaternion.identity) as GameObject;
		
		if (isSmall) {
			// Replaces the prefab scale outright. At the default of zero, the boulder has no size.
			boulderGO.transform.localScale=resizedScale;
			}
	}
}
