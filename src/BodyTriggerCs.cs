using UnityEngine;

/// <summary>
/// Sits on the truck's "body". Remembers the last save point passed, where camer respawns the
/// truck after a Reset, and the last camera trigger, which picks camer's view.
/// </summary>
public class BodyTriggerCs : MonoBehaviour
{
	public static Vector3 SavedPos;
	public static string cameraName;

	void OnTriggerEnter (Collider col)
	{
		string triggerName = col.gameObject.name;
		if (triggerName == "SavePoint1" || triggerName == "SavePoint2") {
			SavedPos = col.transform.position;
		}
		if (triggerName == "cam1" || triggerName == "cam2") {
			cameraName = triggerName;
		}
	}
}
