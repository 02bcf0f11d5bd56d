/*
 * Serializable mouse sensitivity plus an angle range that defaults to -60 through 60.
 */
using System;

[Serializable]
public class Vertical
{
	public float mouseSensitivity = 15f;

	public float minimumAngle = -60f;

	public float maximumAngle = 60f;
}
