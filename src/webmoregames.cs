using System;
using KGFUtils.Settings;
using UnityEngine;

public class webmoregames : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (Input.GetMouseButtonDown(0))
	    {
	        // Clicks count only while the button is visible; a fully transparent texture ignores
	        // them.
	        if (guiTexture.color.a>0)
	        if (guiTexture.GetScreenRect().Contains(Input.mousePosition))
	        {
	            Application.ExternalEval("window.open('http://www.moregames.example/','_self')");

	        }
	    }
	}
}
