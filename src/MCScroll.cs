/*
 * Sets the camera's zoom distance for a MasterCamera on the same GameObject. Wheel input in
 * LateUpdate, or a Pinch call, steps mc.preferredDistance by mouseSpeed and nudges moveCamFactor.
 * CheckCameraCollision then picks setDistance, which is either that preference or a nearer
 * obstacle hit. LateUpdate eases mc.scroller's local z toward minus setDistance and reactivates
 * the hidable player object.
 */
using System.Collections;
using UnityEngine;

public class MCScroll : MonoBehaviour
{
	public bool enableWheelScrolling = true;

	public bool enableCameraCollision;

	public float mouseSpeed = 0.5f;

	public float scrollSpeed = 1f;

	public float LimitInner;

	public float LimitOuter = 15f;

	public MeshHiding meshHiding = new MeshHiding();

	public ToggleDistance toggleDistance = new ToggleDistance();

	public float moveCamFactor = 356f;

	public float moveCamFactor_LimitUpper = 356f;

	public float moveCamFactor_LimitDowner = 346f;

	public float moveCamFactor_MoveAmount = 0.5f;

	/// <summary>
	/// Target camera distance; CheckCameraCollision writes it and LateUpdate eases toward it.
	/// </summary>
	private float setDistance;

	private MasterCamera mc;

	private Component[] rends;

	public GameObject camPlayerMain_SubObject;

	private GameObject objectToHide;

	private void Awake()
	{
		mc = GetComponent<MasterCamera>();
		StartCoroutine(FindPlayer());
	}

	/// <summary>
	/// Waits one frame at a time until MasterCamera has a player, then looks up
	/// PlayerHidableObjects; if there is none, objectToHide stays null and DisplayPlayerMeshObjects
	/// does nothing.
	/// </summary>
	private IEnumerator FindPlayer()
	{
		while (mc.player == null)
		{
			yield return null;
		}
		if (GameObject.Find("PlayerHidableObjects") != null)
		{
			objectToHide = GameObject.Find("PlayerHidableObjects");
		}
	}

	/// <summary>
	/// Applies the same stepping as the mouse wheel for a pinch: true zooms in, false zooms out.
	/// The collision check runs even while scrolling is disabled.
	/// </summary>
	public void Pinch(bool pinchIn)
	{
		if (enableWheelScrolling)
		{
			if (pinchIn && mc.preferredDistance >= LimitInner)
			{
				mc.preferredDistance -= mouseSpeed;
				moveCamFactor += moveCamFactor_MoveAmount;
				// A step that passes its bound is undone, which keeps moveCamFactor between 346
				// and 356 with the defaults.
				if (moveCamFactor > moveCamFactor_LimitUpper)
				{
					moveCamFactor -= moveCamFactor_MoveAmount;
				}
			}
			else if (!pinchIn && mc.preferredDistance < LimitOuter)
			{
				moveCamFactor -= moveCamFactor_MoveAmount;
				if (moveCamFactor < moveCamFactor_LimitDowner)
				{
					moveCamFactor += moveCamFactor_MoveAmount;
				}
				mc.preferredDistance += mouseSpeed;
			}
			// Zooming in is allowed at or above LimitInner, so a step can undershoot; for example
			// 0.3 minus 0.5 gives -0.2, which is clamped back to LimitInner 0.
			if (mc.preferredDistance < LimitInner)
			{
				mc.preferredDistance = LimitInner;
			}
		}
		CheckCameraCollision();
	}

	private void LateUpdate()
	{
		if (enableWheelScrolling)
		{
			if (Input.GetAxis("Mouse ScrollWheel") > 0f && mc.preferredDistance >= LimitInner)
			{
				mc.preferredDistance -= mouseSpeed;
				moveCamFactor += moveCamFactor_MoveAmount;
				if (moveCamFactor > moveCamFactor_LimitUpper)
				{
					moveCamFactor -= moveCamFactor_MoveAmount;
				}
			}
			else if (Input.GetAxis("Mouse ScrollWheel") < 0f && mc.preferredDistance < LimitOuter)
			{
				moveCamFactor -= moveCamFactor_MoveAmount;
				if (moveCamFactor < moveCamFactor_LimitDowner)
				{
					moveCamFactor += moveCamFactor_MoveAmount;
				}
				mc.preferredDistance += mouseSpeed;
			}
			if (mc.preferredDistance < LimitInner)
			{
				mc.preferredDistance = LimitInner;
			}
		}
		CheckCameraCollision();
		Vector3 localPosition = Vector3.zero;
		// Mathf.Lerp clamps scrollSpeed to 0..1. At the default of 1 the camera jumps straight to
		// setDistance; with 0.5, moving from z -10 toward 4 gives z -7.
		localPosition = new Vector3(mc.scroller.transform.localPosition.x, mc.scroller.transform.localPosition.y, Mathf.Lerp(Mathf.Abs(mc.scroller.transform.localPosition.z), setDistance, scrollSpeed) * -1f);
		mc.vertical.minimumAngle = -45f;
		mc.locationAdjustment.transform.localPosition = new Vector3(0f, 0f, 0f);
		DisplayPlayerMeshObjects(true);
		mc.scroller.transform.localPosition = localPosition;
	}

	private void DisplayPlayerMeshObjects(bool state)
	{
		if (objectToHide != null)
		{
			objectToHide.SetActive(state);
		}
	}

	private void CheckCameraCollision()
	{
		if (enableCameraCollision)
		{
			bool hitSomething = false;
			float nearestHit = LimitOuter;
			for (int i = 0; i < mc.cameraColliders.Count; i++)
			{
				Vector3 direction = mc.cameraColliders[i].transform.position - mc.rotationObject.transform.position;
				Debug.DrawRay(mc.rotationObject.transform.position, direction, Color.red);
				RaycastHit hitInfo;
				// Rays start at the pivot and reach at most LimitOuter; only the nearest hit
				// across all colliders is kept.
				if (Physics.Raycast(mc.rotationObject.transform.position, direction, out hitInfo, LimitOuter, mc.collisionLayerMask))
				{
					if (nearestHit > hitInfo.distance)
					{
						nearestHit = hitInfo.distance;
					}
					hitSomething = true;
				}
			}
			// A hit can only shorten the distance: with a preferred distance of 10, a hit at 4
			// gives 4, while a hit at 12 leaves 10.
			if (hitSomething && nearestHit < mc.preferredDistance)
			{
				setDistance = nearestHit;
			}
			else
			{
				setDistance = mc.preferredDistance;
			}
		}
		else
		{
			setDistance = mc.preferredDistance;
		}
	}
}
