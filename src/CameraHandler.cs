/*
 * Unity component that holds an array of cameras and has no behavior of its own.
 */
using UnityEngine;

public class CameraHandler : MonoBehaviour {

	/// <summary>
	/// Public, so Unity serializes it and shows it for editing in the Inspector.
	/// </summary>
	public Camera[] sceneCams;
}
