// Stands in for the NGUI Joystick: the host sets JoystickAxis; while it is off centre the stick reports holding every frame, and once when it returns.
using System;
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public static event Action<Joystick> On_JoystickHolding;
	public static event Action<Joystick> On_JoystickMoveEnd;

	public UISprite thumb;
	public Vector2 JoystickAxis;

	bool mHeld;

	void Update()
	{
		if (JoystickAxis != Vector2.zero)
		{
			mHeld = true;
			if (On_JoystickHolding != null) On_JoystickHolding(this);
		}
		else if (mHeld)
		{
			mHeld = false;
			if (On_JoystickMoveEnd != null) On_JoystickMoveEnd(this);
		}
	}
}
