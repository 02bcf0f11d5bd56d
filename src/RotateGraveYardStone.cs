/*
 * Each enable turns the stone by the next of six 60-degree segments about Z and wraps after the
 * sixth; Update eases the Z angle across that segment while Y stays at rotAngle.
 */
using UnityEngine;

public class RotateGraveYardStone : MonoBehaviour
{
	public GameObject rollingStone;

	public int rotNumber;

	private bool isRotating;

	private float startTime;

	/// <summary>
	/// Left at 0, so the segment bounds are 0, 60, 120, 180, 240 and 300 degrees.
	/// </summary>
	private float rot1;

	private float minAngle;

	public float rotAngle = 90f;

	public float speed = 0.2f;

	private float rot2 = 60f;

	private float rot3 = 120f;

	private float rot4 = 180f;

	private float rot5 = 240f;

	private float rot6 = 300f;

	private float maxAngle = 60f;

	private void OnEnable()
	{
		startTime = Time.time;
		// rotNumber holds the segment to run next: 0 runs 0 to 60 and leaves 1, and 5 runs 300 to
		// 0 and leaves 0; any other value keeps the previous angles.
		switch (rotNumber)
		{
		case 0:
			rotNumber = 1;
			minAngle = rot1;
			maxAngle = rot2;
			break;
		case 1:
			rotNumber = 2;
			minAngle = rot2;
			maxAngle = rot3;
			break;
		case 2:
			rotNumber = 3;
			minAngle = rot3;
			maxAngle = rot4;
			break;
		case 3:
			rotNumber = 4;
			minAngle = rot4;
			maxAngle = rot5;
			break;
		case 4:
			rotNumber = 5;
			minAngle = rot5;
			maxAngle = rot6;
			break;
		case 5:
			rotNumber = 0;
			minAngle = rot6;
			maxAngle = rot1;
			break;
		}
		isRotating = true;
	}

	private void Update()
	{
		if (isRotating)
		{
			// LerpAngle clamps t to 0..1 and takes the shorter way, so 300 to 0 passes through
			// 360; at speed 0.2 a segment takes 5 seconds.
			float z = Mathf.LerpAngle(minAngle, maxAngle, (Time.time - startTime) * speed);
			rollingStone.transform.eulerAngles = new Vector3(0f, rotAngle, z);
		}
		if (rollingStone.transform.eulerAngles.z == maxAngle)
		{
			isRotating = false;
		}
	}
}
