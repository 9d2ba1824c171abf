using UnityEngine;

/// <summary>
/// The tilt-left button: bikemove turns the truck while it is held.
/// </summary>
public class tiltleft : MonoBehaviour
{
	public static bool leftrot;

	void OnMouseDown ()
	{
		leftrot = true;
	}

	void OnMouseUp ()
	{
		leftrot = false;
	}
}
