/*
 * On each collision, moves objectToMove along the axis named by axisToMove to refObject's
 * coordinate on that axis; other strings do nothing.
 */
using UnityEngine;
public class TrackFill2 : MonoBehaviour {
	void Start () {
	}
	public string axisToMove;
	public GameObject objectToMove;
	public GameObject refObject;
	public float timeTravel = 1f;
	void OnCollisionEnter (Collision col) {
	  switch(axisToMove) {
	  	case "x":
			// No easetype key is passed, so iTween's default easing applies.
			iTween.MoveTo(objectToMove, iTween.Hash("x",refObject.transform.position.x,"time",timeTravel,"delay",0));
			break;
	  	case "y":
			iTween.MoveTo(objectToMove, iTween.Hash("y",refObject.transform.position.y,"time",timeTravel,"delay",0));
			break;
	  	case "z":
			iTween.MoveTo(objectToMove, iTween.Hash("z",refObject.transform.position.z,"time",timeTravel,"delay",0));
			break;
		}
	}
}
