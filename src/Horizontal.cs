/*
 * Serializable mouse sensitivity plus an angle range that defaults to -360 through 360.
 */
using System;

[Serializable]
public class Horizontal
{
	public float mouseSensitivity = 15f;

	public float minimumAngle = -360f;

	public float maximumAngle = 360f;
}
