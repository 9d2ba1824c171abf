/*
 * Holds only the static flag ispoint and has no methods.
 */
using UnityEngine;

public class JControlledCar : MonoBehaviour
{
	public static bool ispoint;
}
