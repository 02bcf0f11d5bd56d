/*
 * Tumbles this object: on about one frame in sixteen it turns by a fixed X angle and by a Y step
 * scaled by frame time.
 */
using UnityEngine;

[AddComponentMenu("Lurk/Constantly Rotate an Object")]
public class RotateLurk : MonoBehaviour
{
	public bool rotateMe;

	public bool zeroAngle;

	private float angle;

	public float rotSpeed = 30f;

	private void Awake()
	{
		if (zeroAngle)
		{
			angle = 0f;
		}
		else
		{
			// Chosen once; 0 with zeroAngle, otherwise 5 to 10 degrees per step.
			angle = Random.Range(5f, 10f);
		}
	}

	private void Update()
	{
		if (rotateMe)
		{
			Rotate();
		}
	}

	public void Rotate()
	{
		// Integer range 0 to 15, so one value in sixteen passes; the X step is not scaled by time.
		if (Random.Range(0, 16) < 1)
		{
			base.transform.Rotate(angle, rotSpeed * Time.deltaTime, 0f);
		}
	}
}
