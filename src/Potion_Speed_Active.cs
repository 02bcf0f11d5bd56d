/*
 * Undoes a speed potion: once started, it waits the given time, removes the same amount from the
 * player controller and destroys only this component.
 */
using System;
using System.Collections;
using UnityEngine;
public class Potion_Speed_Active : MonoBehaviour
{
	public float timeForEffectRemoval = 5f;

	public int amountToRemove = 1;

	private IEnumerator StartPotionCooldown()
	{
		yield return new WaitForSeconds(this.timeForEffectRemoval);
		GM.GetPlayerController().PotionSpeedRemove(this.amountToRemove);
		UnityEngine.Object.Destroy(this);
	}

	/// <summary>
	/// Values are stored before the coroutine starts, so the delay and amount used are the ones
	/// passed here.
	/// </summary>
	public void StartCoolDown(int amountToRemove, float timeForEffectRemoval)
	{
		this.timeForEffectRemoval = timeForEffectRemoval;
		this.amountToRemove = amountToRemove;
		base.StartCoroutine(this.StartPotionCooldown());
	}
}
