/*
 * Serializable set of four cast-location GameObjects; building one logs a line to the Unity
 * console.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraColliders
{
	public GameObject castUpLocation;

	public GameObject castDownLocation;

	public GameObject castLeftLocation;

	public GameObject castRightLocation;

	public CameraColliders()
	{
		Debug.Log("class: CameraColliders");
	}
}
