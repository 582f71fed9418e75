// Stand-in for the on-screen joystick asset (EasyJoystick): a component that turns a touch inside
// its area into an axis and raises the asset's static events; MoveEnd when the touch ends.
using UnityEngine;

public class MovingJoystick
{
	public string joystickName;
	public Vector2 joystickAxis;
}

public class EasyJoystick : MonoBehaviour
{
	public delegate void JoystickMoveHandler(MovingJoystick move);
	public static event JoystickMoveHandler On_JoystickMove;
	public static event JoystickMoveHandler On_JoystickMoveEnd;

	public string joystickName = "Move_Turn_Joystick";
	/// <summary>The touch area in screen pixels; the axis is the offset from its centre over half its size.</summary>
	public Rect area = new Rect(0, 0, 400, 400);
	bool held;

	void Update()
	{
		Touch[] touches = Input.touches;
		foreach (Touch t in touches)
		{
			if (!held && (t.phase != TouchPhase.Began || !area.Contains(t.position))) continue;
			MovingJoystick move = new MovingJoystick { joystickName = joystickName };
			if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
			{
				held = false;
				if (On_JoystickMoveEnd != null) On_JoystickMoveEnd(move);
				return;
			}
			held = true;
			Vector2 axis = new Vector2((t.position.x - area.x - area.width / 2) / (area.width / 2), (t.position.y - area.y - area.height / 2) / (area.height / 2));
			move.joystickAxis = axis.magnitude > 1 ? axis / axis.magnitude : axis;
			if (On_JoystickMove != null) On_JoystickMove(move);
			return;
		}
	}
}
