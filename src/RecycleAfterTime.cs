/*
 * Returns this object to the pooled list named goName a fixed time after each enable.
 */
using System.Collections;
using UnityEngine;

public class RecycleAfterTime : MonoBehaviour
{
	public PoolingHandler.GONAME goName;

	public float time = 60f;

	private void OnEnable()
	{
		StartCoroutine(StartDestroyingAfterTime());
	}

	private IEnumerator StartDestroyingAfterTime()
	{
		// Deactivating the object stops this wait, and the next enable starts a new countdown.
		yield return new WaitForSeconds(time);
		GM.GetPoolingHandler().GetPooledList(goName).ReleaseElement(base.gameObject, true);
	}
}
