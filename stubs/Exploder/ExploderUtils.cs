// Stand-in for the Exploder package's ExploderUtils and its Explodable marker component.
using UnityEngine;

public static class ExploderUtils
{
	public static void SetActive(GameObject obj, bool status)
	{
		if (obj != null)
			obj.SetActive(status);
	}

	// The middle of the object: its box collider's centre when it has one, else its position.
	public static Vector3 GetCentroid(GameObject obj)
	{
		BoxCollider box = obj.GetComponent<BoxCollider>();
		return box != null ? obj.transform.TransformPoint(box.center) : obj.transform.position;
	}
}

// Marks an object as explodable when ExploderObject.DontUseTag is set.
public class Explodable : MonoBehaviour
{
}
