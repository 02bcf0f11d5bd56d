/*
 * A speed potion pickup: when the Player-tagged object enters its trigger it applies a fixed or
 * random boost, attaches a Potion_Speed_Active to the player to remove that boost later, and
 * destroys itself.
 */
using System;
using UnityEngine;
public class Potion_Speed_Pickup : MonoBehaviour
{
	public int potionStrength = 1;

	public bool isRandomStrength = true;

	public int randomMin = 1;

	public int randomMax = 25;

	public float timeToRemoveEffect = 5f;

	private void Awake()
	{
	}

	private int CalculatePotionStrength()
	{
		if (!this.isRandomStrength)
		{
			return this.potionStrength;
		}
		// Integer Random.Range excludes the maximum, so defaults give 1 to 24; if min exceeds max,
		// min becomes max − 1, e.g. 30 and 25 give 24.
		if (this.randomMin > this.randomMax)
		{
			this.randomMin = this.randomMax - 1;
		}
		return UnityEngine.Random.Range(this.randomMin, this.randomMax);
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag != "Player")
		{
			return;
		}
		// The same strength goes to the boost and to the remover, so the removal matches what was
		// added.
		int strength = this.CalculatePotionStrength();
		GM.GetPlayerController().PotionSpeedUse(strength);
		GameObject player = GM.GetPlayer();
		Potion_Speed_Active potionSpeedActive = player.AddComponent<Potion_Speed_Active>();
		potionSpeedActive.StartCoolDown(strength, this.timeToRemoveEffect);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
