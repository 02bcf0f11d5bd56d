/*
 * Serializable location and rotation smoothing values, defaulting to 15 and 5.
 */
using System;

[Serializable]
public class Smooth
{
	public float Location = 15f;

	public float Rotation = 5f;
}
