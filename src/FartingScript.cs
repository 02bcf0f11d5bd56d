/*
 * Plays a fart effect and a pitched sound at the orc's position at random intervals: a coroutine
 * sets canFart after a delay, and Update consumes the flag, restarts the timer and fires.
 */
using UnityEngine;
using System.Collections;

public class FartingScript : MonoBehaviour {
		
	public float minTimeBetweenFarts = 5f;
	public float maxTimeBetweenFarts = 10f;
	public GameObject fartEffect;
	public Utils.AUDIO_GROUPS fartSFXGroup;
	public bool canFart;
	public GameObject orcGameObject;
	public float minPitch = 0.6f;
	public float maxPitch = 1.2f;
	
	void OnEnable()
	{
		StartCoroutine(ResetCanFart());
	}
	
	void Update () 
	{
		if(canFart)
		{
			canFart = false;
			StartCoroutine(ResetCanFart());
			DoFart();
		}
	}
	
	IEnumerator ResetCanFart()
	{
		// The float overload includes both bounds, so the defaults give a wait of 5 to 10 seconds.
		float randomTime = Random.Range(minTimeBetweenFarts, maxTimeBetweenFarts);
		yield return new WaitForSeconds(randomTime);
		canFart = true;
	}
	
	public void DoFart()
	{
		fartEffect.SetActive(true);
		SoundManager.PlaySFX(SoundManager.LoadFromGroup(fartSFXGroup.ToString()),false, 0 ,1,Random.Range(minPitch, maxPitch),orcGameObject.transform.position,null,SoundDuckingSetting.DoNotDuck);
	}
}
