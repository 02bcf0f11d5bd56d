/*
 * Moves the object at start onto the nearest masked surface straight below it, plus offset.
 */
using UnityEngine;

[AddComponentMenu("RPG Kit/Scenes/Place On Ground")]
public class PlaceOnGround : MonoBehaviour
{
	public float distance = 100.0f;
	public LayerMask layerMask = 1;
	public Vector3 offset = Vector3.zero;
	
	
	void Start()
	{
		Place();
	}
	
	
	public void Place()
	{
		RaycastHit hitInfo = new RaycastHit();
	
		// No hit within distance leaves the position unchanged.
		if (Physics.Raycast(transform.position, -Vector3.up, out hitInfo, distance, layerMask))
		{
			transform.position = hitInfo.point + offset;
		}
	}
}
