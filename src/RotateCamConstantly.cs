/*
 * Spins this object around its Y axis at rotSpeed degrees per second while the game is unpaused,
 * and picks a new speed between rotSpeedMin and rotSpeedMax every timeBetweenRotationSpeedChanges
 * seconds.
 */
using System.Collections;
using UnityEngine;

public class RotateCamConstantly : MonoBehaviour
{
	private float angle;

	/// <summary>
	/// Stays at 1 degree per second until the first change, ten seconds in with the defaults.
	/// </summary>
	private float rotSpeed = 1f;

	public float rotSpeedMin = 5f;

	public float rotSpeedMax = 15f;

	public bool enableCamRotation = true;

	public float timeBetweenRotationSpeedChanges = 10f;

	private bool canChangeRotSpeed = true;

	private void Update()
	{
		if (!GM.GetPauseHandler().IsGamePaused())
		{
			Rotate();
			// The flag keeps a single speed-change coroutine running at a time; it is set again
			// when that coroutine finishes.
			if (canChangeRotSpeed)
			{
				canChangeRotSpeed = false;
				StartCoroutine(ChangeRotationSpeed());
			}
		}
	}

	private IEnumerator ChangeRotationSpeed()
	{
		yield return new WaitForSeconds(timeBetweenRotationSpeedChanges);
		rotSpeed = Random.Range(rotSpeedMin, rotSpeedMax);
		canChangeRotSpeed = true;
	}

	public void Rotate()
	{
		if (enableCamRotation)
		{
			base.transform.Rotate(0f, rotSpeed * Time.deltaTime, 0f);
		}
	}
}
