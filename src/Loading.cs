using UnityEngine;

/// <summary>
/// Waits until the scene named in the static levelName is fully streamed, then loads it. The field
/// must be set before this scene starts.
/// </summary>
public class Loading : MonoBehaviour
{
	private GUITexture loadTexture;	
	
	public static string levelName = "";
	// Use this for initialization
	void Start () {
		
		loadTexture = GameObject.Find("Loading").guiTexture;
		
		loadTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

	}
	
	// Update is called once per frame
	void Update () {
		
		// A progress of exactly 1 means every asset of that scene is available. LoadLevel is then
		// called on each frame until the switch takes place.
		if(Application.GetStreamProgressForLevel(levelName) == 1)
		{
			Application.LoadLevel (levelName);
		}
	
	}
}
