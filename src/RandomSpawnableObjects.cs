/*
 * Serializable entry pairing a pooled object name with the roll and spawn percentages.
 */
using UnityEngine;

[System.Serializable]
public class RandomSpawnableObjects
{
	public PoolingHandler.GONAME goToSpawn;
	public float spawnChance = 100;
	public float rollChance = 90;
}
