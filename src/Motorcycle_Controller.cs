using UnityEngine;

/// <summary>
/// Sits on the truck's body. Reads the player's throttle each frame and hands it on to bikemove,
/// whose static flag is set by other scripts; the camera reads it through mee.
/// </summary>
public class Motorcycle_Controller : MonoBehaviour
{
	public static int CurrentLevel;
	public static Motorcycle_Controller mee;
	public bool accelerate;

	void Awake ()
	{
		mee = this;
	}

	void Update ()
	{
		accelerate = Input.GetAxis ("Vertical") > 0;
		bikemove.accelarate = accelerate;
	}
}
