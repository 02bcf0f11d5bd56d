/*
 * Five seconds after Start, widens this object's local X scale by one unit, once.
 */
using System.Collections;
using UnityEngine;

public class ResizeBattleAreasSlightly : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine(ResizeBattleAreaAfterTime());
	}

	private IEnumerator ResizeBattleAreaAfterTime()
	{
		yield return new WaitForSeconds(5f);
		Vector3 localScale = base.transform.localScale;
		// The change adds to the current value: a scale of 3 becomes 4.
		localScale.x += 1f;
		base.transform.localScale = localScale;
	}
}
