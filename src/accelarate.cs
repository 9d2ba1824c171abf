using UnityEngine;

/// <summary>
/// Every method body is empty, so attaching this changes no behaviour.
/// </summary>
public class accelarate : MonoBehaviour {
	

	// Use this for initialization
	void Start () 
	{



		
	}
	
	// Update is called once per frame
	void Update () 
	{


		
	}
	
	void OnMouseDown()
	{
		
	}
	
	
	void OnMouseUp()
	{
		
	}
	
	
}
