/*
 * Turns and moves the player from joystick input. It subscribes to the move event only while
 * enabled and ignores input while the game is paused.
 */
using UnityEngine;

public class MoveCharacterToJoysDirection : MonoBehaviour 
{	
	private void OnEnable()
	{
		EasyJoystick.On_JoystickMove += On_JoystickMove;
	}
	
	private void OnDisable()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
	}
	
	// Doesn't seem to require an OnDestroy but do it anyway to be safe
	void OnDestroy()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
	}
	
	void On_JoystickMove(MovingJoystick move)
	{
		if (!GM.GetPauseHandler().IsGamePaused())
		{
			if (move.joystickName == "yourjoystickname")
			{
				// Atan2(x, y) measures the angle from the forward axis, so a push of (1, 0) gives
				// 90 degrees and turns the player toward +x before the local forward step.
				float _angle = Mathf.Atan2(move.joystickAxis.x, move.joystickAxis.y) * Mathf.Rad2Deg + 0;
				
				GM.GetPlayer().transform.rotation = Quaternion.Euler(new Vector3(0,_angle,0));
				GM.GetPlayer().transform.Translate(Vector3.forward * move.joystickValue.magnitude * Time.deltaTime);
			}
		}
	}
}
