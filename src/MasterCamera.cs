using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The camera rig's parts, read by MCScroll, MCLOSFade and ZoomCameraToDistance.
/// </summary>
public class MasterCamera : MonoBehaviour
{
	public GameObject player;
	public float preferredDistance = 5f;
	public GameObject scroller;
	public Vertical vertical = new Vertical();
	public GameObject locationAdjustment;
	public List<GameObject> cameraColliders = new List<GameObject>();
	public GameObject rotationObject;
	public LayerMask collisionLayerMask;
	public Camera cam;

	/// <summary>
	/// Follows the scene's player, looked up until there is one.
	/// </summary>
	private void Update() {
		if (player == null)
			player = GameObject.Find("Player");
	}
}
