/*
 * Serializable distance-toggle settings, bound to the "g" key by default.
 */
using System;
using UnityEngine;

[Serializable]
public class ToggleDistance
{
	public bool enableToggleDistance = true;

	public bool lockDistanceWhenToggled;

	public string FPSKeyInput = "g";

	public float FPSDistance;
}
