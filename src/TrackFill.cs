using UnityEngine;
public class TrackFill : MonoBehaviour {
	void Start () {
	}
	public string axisToMove;
	public GameObject objectToMove;
	public GameObject refObject;
	public float timeTravel = 1f;
	/// <summary>
	/// Runs on every collision, whatever col holds; the other object is never checked.
	/// </summary>
	void OnCollisionEnter (Collision col) {
	  // Only the lowercase strings "x", "y" and "z" start a move; any other value does nothing.
	  switch(axisToMove) {
	  	case "x":
			// Moves one coordinate over timeTravel seconds toward refObject's position read at
			// collision time.
			iTween.MoveTo(objectToMove, iTween.Hash("x",refObject.transform.position.x,"time",timeTravel,"delay",0,"easetype","spring"));
			break;
	  	case "y":
			iTween.MoveTo(objectToMove, iTween.Hash("y",refObject.transform.position.y,"time",timeTravel,"delay",0,"easetype","spring"));
			break;
	  	case "z":
			iTween.MoveTo(objectToMove, iTween.Hash("z",refObject.transform.position.z,"time",timeTravel,"delay",0,"easetype","spring"));
			break;
		}
	}
}
