/*
 * Drives a save-point banner and a timed flag from trigger hits. Start hides the banner, a
 * SavePoint trigger fades it in and slides it, and savePWait later fades it out. Entering circle
 * raises iscirclepoint for three seconds.
 */
using UnityEngine;
using System.Collections;
public class camTrigger : MonoBehaviour
{

		GameObject savePoint;
		GUITexture savePointText;

		// Use this for initialization
		void Start ()
		{
				savePoint = GameObject.Find ("savePointText");
				savePointText = savePoint.guiTexture;
				// Both sides come from screen width: 1000 px wide gives a 250 by 125 px banner.
				savePointText.pixelInset = new Rect (0,0, Screen.width / 4, Screen.width / 8);
				iTween.FadeTo (savePoint.gameObject, iTween.Hash ("alpha", 0, "time", .1, "delay", 0, "easetype", "easeOutQuint"));
		}
		
		
		void OnTriggerEnter (Collider col)
		{
				
				if (col.gameObject.name == "circle") {
			
						StartCoroutine (wait (3));
				}
				if (col.gameObject.name == "SavePoint1") {

						// These static flags are read elsewhere; VehSelection resets both.
						camer.savePoint1 = true;
						iTween.FadeTo (savePointText.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", 1, "easetype", "easeOutQuint"));	
						// The banner shows one second after entry and finishes arriving at two
						// seconds.
						iTween.MoveTo (savePointText.gameObject, iTween.Hash ("x", 0.4f, "time", 1, "delay", 1.0f, "easetype", "easeOutQuint"));	
						StartCoroutine (savePWait ());

				} else if (col.gameObject.name == "SavePoint2") {

						camer.savePoint2 = true;
			
						iTween.FadeTo (savePointText.gameObject, iTween.Hash ("alpha", 1, "time", 1, "delay", 1, "easetype", "easeOutQuint"));	
						iTween.MoveTo (savePointText.gameObject, iTween.Hash ("x", 0.5f, "time", 1, "delay", 1.0f, "easetype", "easeOutQuint"));	
						StartCoroutine (savePWait ());
				}
		
		}
	
		IEnumerator savePWait(){
					yield return new WaitForSeconds (2f);
					// With the two-second wait and this delay, the fade-out starts three seconds
					// after entry, once the fade-in is done, and slides the banner to x 0.8.
					iTween.FadeTo (savePointText.gameObject, iTween.Hash ("alpha", 0, "time", 1.5, "delay", 1, "easetype", "easeOutSine"));		
					iTween.MoveTo (savePointText.gameObject, iTween.Hash ("x", .8f, "time", 1.5, "delay", 1, "easetype", "easeOutSine"));		
		}
		
		public static bool iscirclepoint;
		/// <summary>
		/// Each circle entry starts its own timer, and whichever timer ends first clears the flag,
		/// even while a later one is still running.
		/// </summary>
		IEnumerator wait (float seconds)
	{
		
		iscirclepoint = true;
		yield return new WaitForSeconds(seconds);

		iscirclepoint = false;
		
	}
}
