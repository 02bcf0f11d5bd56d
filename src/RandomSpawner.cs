/*
 * Places pooled objects at random points across a box collider's footprint: DoSpawn asks the pool
 * for each item's amount and moves every element it gets to a position from GetSpawnPosition.
 */
using UnityEngine;

[System.Serializable]
public class SpawnableItem
{
	public PoolingHandler.GONAME goToSpawn;

	public int amountToSpawn = 1;
}
public class RandomSpawner : MonoBehaviour
{
	public LayerMask layerMask;

	public SpawnableItem[] spawnableItems;

	public float distanceToCheck = 500f;

	public void DoSpawn()
	{
		foreach (SpawnableItem spawnableItem in spawnableItems)
		{
			for (int i = 0; i < spawnableItem.amountToSpawn; i++)
			{
				GameObject element = GM.GetPoolingHandler().GetPooledList(spawnableItem.goToSpawn).GetElement();
				// If the pool returns nothing, that element is skipped with no retry.
				if (element)
				{
					element.transform.position = GetSpawnPosition();
				}
			}
		}
	}

	public Vector3 GetSpawnPosition()
	{
		// Needs a BoxCollider on this same object.
		BoxCollider box = GetComponent<BoxCollider>();
		// Corners are transformed separately, so under rotation minCornerX may exceed maxCornerX.
		// Random.Range accepts the bounds in either order.
		float minCornerX = base.transform.TransformPoint(box.center - box.size * 0.5f).x;
		float maxCornerX = base.transform.TransformPoint(box.center + box.size * 0.5f).x;
		float minCornerZ = base.transform.TransformPoint(box.center - box.size * 0.5f).z;
		float maxCornerZ = base.transform.TransformPoint(box.center + box.size * 0.5f).z;
		// Height is fixed at world Y 1, whatever the box height. Example: a box of size (10, 2, 4)
		// centred on an unrotated transform at the origin gives X in -5..5 and Z in -2..2.
		return new Vector3(Random.Range(minCornerX, maxCornerX), 1f, Random.Range(minCornerZ, maxCornerZ));
	}
}
