// Stand-in for EasyTouch's gesture and joystick events. The touch screen is a device: the host raises them.
using System;
using UnityEngine;

public class Gesture
{
	public int fingerCount;
	public float deltaPinch;
}

public static class EasyTouch
{
	public static event Action<Gesture> On_PinchIn;
	public static event Action<Gesture> On_PinchOut;

	public static void RaisePinchIn(Gesture gesture)
	{
		if (On_PinchIn != null)
			On_PinchIn(gesture);
	}

	public static void RaisePinchOut(Gesture gesture)
	{
		if (On_PinchOut != null)
			On_PinchOut(gesture);
	}
}

public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
	public Vector2 joystickValue;
}

public static class EasyJoystick
{
	public static event Action<MovingJoystick> On_JoystickMove;

	public static void RaiseJoystickMove(MovingJoystick move)
	{
		if (On_JoystickMove != null)
			On_JoystickMove(move);
	}
}
