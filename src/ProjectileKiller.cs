/*
 * Reacts to a projectile hitting objects tagged Player, Terrain or Wall by spawning the matching
 * effect prefab, ending the game on a player hit while GM reports the player alive, and optionally
 * destroying the projectile. Separate flags enable each tag for collisions and for triggers.
 */
using System;
using UnityEngine;
public class ProjectileKiller : MonoBehaviour
{
	public GameObject floorPrefab;

	public GameObject wallPrefab;

	public GameObject playerHitPrefab;

	public bool destroyOnCollision = true;

	public bool useCollisionsOnFloor = true;

	public bool useTriggersOnFloor = true;

	public bool useCollisionsOnWall = true;

	public bool useTriggersOnWall = true;

	public bool useCollisionsOnPlayer = true;

	public bool useTriggersOnPlayer = true;

	private void OnCollisionEnter(Collision collision)
	{
		bool hitTarget = false;
		// Effects spawn once per contact point, so a collision with three contacts spawns three
		// effects.
		foreach (ContactPoint contactPoint in collision.contacts)
		{
			if (this.useCollisionsOnPlayer && !GM.IsDead() && collision.gameObject.tag == "Player")
			{
				hitTarget = true;
				UnityEngine.Object.Instantiate(this.playerHitPrefab, contactPoint.point, Quaternion.identity);
				GM.GameOver();
			}
			if (this.useCollisionsOnFloor && collision.gameObject.tag == "Terrain")
			{
				hitTarget = true;
				UnityEngine.Object.Instantiate(this.floorPrefab, contactPoint.point, Quaternion.identity);
			}
			// Skips the wall effect unless wall collisions are enabled and the tag is Wall.
			if (!this.useCollisionsOnWall || collision.gameObject.tag != "Wall")
			{
				continue;
			}
			hitTarget = true;
			UnityEngine.Object.Instantiate(this.wallPrefab, contactPoint.point, Quaternion.identity);
		}
		if (hitTarget && this.destroyOnCollision)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		bool hitTarget = false;
		// Game over is called whether or not a player effect is set, but hitTarget only becomes
		// true when an effect spawns.
		if (!GM.IsDead() && this.useTriggersOnPlayer && other.gameObject.tag == "Player")
		{
			if (this.playerHitPrefab != null)
			{
				hitTarget = true;
				UnityEngine.Object.Instantiate(this.playerHitPrefab, other.gameObject.transform.position, Quaternion.identity);
			}
			GM.GameOver();
		}
		if (this.useTriggersOnFloor && other.gameObject.tag == "Terrain" && this.floorPrefab != null)
		{
			hitTarget = true;
			UnityEngine.Object.Instantiate(this.floorPrefab, other.gameObject.transform.position, Quaternion.identity);
		}
		if (this.useTriggersOnWall && other.gameObject.tag == "Wall" && this.wallPrefab != null)
		{
			hitTarget = true;
			UnityEngine.Object.Instantiate(this.wallPrefab, other.gameObject.transform.position, Quaternion.identity);
		}
		// Without a spawned effect the projectile survives the trigger.
		if (hitTarget && this.destroyOnCollision)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
