using UnityEngine;

/// <summary>
/// Shared button sizing. buttoncalculations measures a button authored buttonwidth by buttonheight
/// against a pageres-wide reference and keeps the result in ydashval and zval, so that
/// Screen.width / ydashval by Screen.width / zval is the button scaled to the screen width.
/// </summary>
public class guiControl : MonoBehaviour
{
	public static float ydashval;
	public static float zval;

	public static void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		float xval = buttonwidth / buttonheight;
		float xdashval = buttonwidth * minscreen / pageres;
		ydashval = minscreen / xdashval;
		zval = xval * ydashval;
	}
}
