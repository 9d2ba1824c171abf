using UnityEngine;

/// <summary>
/// The tilt-right button: bikemove turns the truck while it is held.
/// </summary>
public class tiltrigth : MonoBehaviour
{
	public static bool rightrot;

	void OnMouseDown ()
	{
		rightrot = true;
	}

	void OnMouseUp ()
	{
		rightrot = false;
	}
}
