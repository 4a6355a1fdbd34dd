// Stand-in of the EasyMobileJoystick package: a joystick whose position the host sets.
using UnityEngine;

public class EasyMobileJoystick : MonoBehaviour
{
	public Vector2 position;
}
