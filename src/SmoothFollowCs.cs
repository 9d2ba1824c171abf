/*
 * Holds only the static flag savePoint1 and has no methods.
 */
using UnityEngine;

public class SmoothFollowCs : MonoBehaviour
{
	public static bool savePoint1;
}
