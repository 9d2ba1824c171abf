/*
 * Runs the level select screen. Start finds ten level objects by name and hides the padlocks for
 * levels that the saved LevelsUnlocked count reaches. OnGUI then pages through the levels three at
 * a time by tweening the Levels parent sideways. While the mouse is held, each frame casts a ray
 * from the main camera: an unlocked level stores its name in the static levelname and opens
 * vehicleselection, and the home texture returns to Menu. Start must run before the first OnGUI
 * pass, because OnGUI deactivates level objects that GameObject.Find could no longer find.
 */
using UnityEngine;
using System.Collections;

public class Levels : MonoBehaviour
{
	public static int currentlevel = 1;
	private float zval;
	private float xval;
	private float xdashval;
	private float ydashval;
	private float buttonwidth;
	private float buttonheight;
	private float pageres;
	private float minscreen;
	public bool unlock;
	private GUITexture title;
	private int levelcompletecheck1;
	private GUITexture backBtn;
	private GUITexture bg;
	private GUITexture innerbg;
	private GameObject levels;
	private GUITexture homebtn;
	private GameObject levelnames;
	private GameObject level1;
	private GameObject level2;
	private GameObject level3;
	private GameObject level4;
	private GameObject level5;
	private GameObject level6;
	private GameObject level7;
	private GameObject level8;
	private GameObject level9;
	private GameObject level10;
	private GameObject levelname1;
	private GameObject levelname2;
	private GameObject levelname3;
	private GameObject levelname4;
	private GameObject levelname5;
	private GameObject levelname6;
	private GameObject levelname7;
	private GameObject levelname8;
	private GameObject levelname9;
	private GameObject levelname10;
	/// <summary>
	/// Start fills this in name order, so index i holds Level(i+1); OnGUI switches entries on and
	/// off by index.
	/// </summary>
	private GameObject[] golevels = new GameObject[10];
	private GameObject[] levelnames1 = new GameObject[10];
	private GameObject[] starAchieved = new GameObject[10];
	/// <summary>
	/// World units the Levels parent moves per page step; next aims at x = clickCount * -8 + 1.5,
	/// so page 1 sits at -6.5 and page 3 at -22.5.
	/// </summary>
	private float increase = 8f;
	private RaycastHit hit = new RaycastHit ();
	private Ray ray = new Ray ();
	
	/// <summary>
	/// Index in golevels of the leftmost visible level; OnGUI keeps that entry and the next two
	/// active.
	/// </summary>
	int clickCount = 0;
	public string selectedCar;
	/// <summary>
	/// Set by loadGame; being static, it keeps its value across the load of vehicleselection.
	/// </summary>
	public static string levelname;
	/// <summary>
	/// With 9 here, the next button and the visibility loop run only while clickCount is below 8.
	/// </summary>
	private int totallevels = 9;

	private float currentClickCount = -1;
	private bool clickable = true;
	
	
	public Color selectedOverColor;
	
	public GUIStyle prev;
	
	public GUIStyle next;
	private float[] num = new float[4];
	private int[] numbers = new int[] {
		1000,
		2000,
		3000,
		4000,
		5000,
		6000,
		7000,
		8000,
		9000,
		10000,
		12000,
		15000,
		20000
	};

	void xfun (float buttonwidth, float buttonheight)
	{
	
		xval = buttonwidth / buttonheight;	
	}

	void xdashfun (float buttonwidth, float pageres, float minscreen)
	{
	
		xdashval = buttonwidth * minscreen / pageres;
	}

	void ydashfun (float minscreen, float xdashval)
	{
		ydashval = minscreen / xdashval;	
	}

	void zfun ()
	{
		zval = xval * ydashval;	
	}

	/// <summary>
	/// Chains the helpers so that ydashval = pageres / buttonwidth and zval = pageres /
	/// buttonheight, with minscreen cancelling out; a 200x100 texture with 1280 and 480 gives xval
	/// 2, xdashval 75, ydashval 6.4 and zval 12.8.
	/// </summary>
	void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		xfun (buttonwidth, buttonheight);
		xdashfun (buttonwidth, pageres, minscreen);
		ydashfun (minscreen, xdashval);
	
		zfun ();
	}

	void Start ()
	{
		// A finish, a fall or the pause button stops time, and LEVELS keeps it stopped; the paging
		// tween and makebuttonWork need it running.
		Time.timeScale = 1;
	
		homebtn = GameObject.Find ("home").guiTexture;
		
		// guiControl's results are static fields, so they are read straight after this call,
		// before any other texture is measured.
		guiControl.buttoncalculations (homebtn.gameObject.guiTexture.pixelInset.width, homebtn.gameObject.guiTexture.pixelInset.height, 1280, 480);

		homebtn.pixelInset = new Rect (0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);	
		
		levels = GameObject.Find ("Levels");
		for (int i=1; i<11; i++) {
			
			// This local shadows the static levelname, so the search leaves the chosen level
			// untouched.
			string levelname = "Level" + i;
			print (levelname);
			golevels [i - 1] = GameObject.Find (levelname);
		}
		
		checklocks ();
	}
	
	void Update ()
	{
		// GetMouseButton stays true on every frame the button is held, so holding it repeats the
		// hit tests each frame.
		if(Input.GetMouseButton (0)) {
			
			print ("unity don't click on any thing");			

			MovementControl (Input.mousePosition);
		}
	}
	
	void loadGame (string levelName)
	{

		levelname = levelName;
		
		Application.LoadLevel ("vehicleselection");

	}


	//
	// MOVEMENT
	//


		
	void MovementControl (Vector2 position)
	{

		ray = Camera.main.ScreenPointToRay (Input.mousePosition);				
		
		if (Physics.Raycast (ray, out hit)) {
			
			print ("::::" + hit.transform.name);
			// Level1 needs no unlock; LevelN loads only when the saved LevelsUnlocked value is at
			// least N, matching the padlocks that checklocks hides.
			if (hit.transform.name == "Level1") {
				
				loadGame ("Level1");				
			}
			
			if (hit.transform.name == "Level2" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 2) {		
				
				loadGame ("Level2");
				
			}
			if (hit.transform.name == "Level3"  && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 3) {
				
				loadGame ("Level3");
			}
			if (hit.transform.name == "Level4"  && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 4) {
				
				loadGame ("Level4");
			}
			if (hit.transform.name == "Level5" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 5) {
				
				loadGame ("Level5");
			}
			if (hit.transform.name == "Level6" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 6) {
				
				loadGame ("Level6");
			}
			if (hit.transform.name == "Level7" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 7) {
				
				loadGame ("Level7");
			}
			if (hit.transform.name == "Level8" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 8) {
				
				loadGame ("Level8");
			}
			if (hit.transform.name == "Level9" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 9) {
				
				loadGame ("Level9");
			}
			if (hit.transform.name == "Level10" && PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 10) {
				
				loadGame ("Level10");
			}
	
		}
		// Checked apart from the raycast, in screen pixels, against the rect the home texture has
		// right now.
		if (homebtn.GetScreenRect().Contains(position)) {
			print("menu");
			Application.LoadLevel("Menu");
			
		}
	}
	
	/// <summary>
	/// Level1 has no padlock. GetInt returns 0 for a missing key, so every padlock stays; with
	/// LevelsUnlocked 4, lock2 to lock4 are hidden. Find returns only active objects, so each lockN
	/// that must be hidden has to be active at start.
	/// </summary>
	void checklocks()
	{
	
		GameObject lock2 = GameObject.Find ("lock2");
		GameObject lock3 = GameObject.Find ("lock3");
		GameObject lock4 = GameObject.Find ("lock4");
		GameObject lock5 = GameObject.Find ("lock5");
		GameObject lock6 = GameObject.Find ("lock6");
		GameObject lock7 = GameObject.Find ("lock7");
		GameObject lock8 = GameObject.Find ("lock8");
		GameObject lock9 = GameObject.Find ("lock9");
		GameObject lock10 = GameObject.Find ("lock10");
		print(PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) + " leveeee");
		if (PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 2) {
			lock2.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 3) {
			lock3.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 4) {
			lock4.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 5) {
			lock5.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 6) {
			lock6.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 7) {
			lock7.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 8) {
			lock8.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 9) {
			lock9.gameObject.SetActive(false);
		}
		if (PlayerPrefs.GetInt(GameEnums.LevelsUnlocked) >= 10) {
			lock10.gameObject.SetActive(false);
		}
	
	}

	void OnGUI () {
		if (clickCount < totallevels - 1) {

			for(int i=0;i<10;i++)
			{
			// With clickCount 2, indices 2 to 4 (Level3 to Level5) stay active and the rest are
			// hidden.
			if( i != clickCount && i != clickCount+1 && i != clickCount+2)
			{
				golevels[i].gameObject.SetActive(false);
			}
			else{
				golevels[i].gameObject.SetActive(true);
			}
					}
			// GUI.Button is evaluated before clickable, so the button is drawn and takes the click
			// even while paging is locked.
			if (GUI.Button(new Rect(Screen.width / 1.2f, Screen.height / 1.85f, Screen.width / 9, Screen.width / 9), string.Empty, next) && clickable) {
				if(clickCount < 7)
				clickCount++;
				
				print ("clickCount" + clickCount);
				// While the parent still sits at x 0, the first step is forced to clickCount 1,
				// which gives the target -6.5.
				if(levels.transform.position.x == 0)
				{
					clickCount = 1;
				}
				if(levels.transform.position.x != -300)
				   iTween.MoveTo(levels,iTween.Hash("x", ((clickCount*-increase) +(1.5f)),"time",0.2));
				// The 0.5 second lock outlasts the 0.2 second tween, so the next press sees the
				// finished move.
				clickable = false;
				StartCoroutine ("makebuttonWork");
			}
		}
		if (clickCount > 0) {
			if(clickCount == 1)
			{
				
			}
			if (GUI.Button(new Rect(Screen.width / 25f, Screen.height / 1.85f, Screen.width / 9, Screen.width / 9), string.Empty, prev) && clickable) {
				if(levels.transform.position.x != 0)
				{
					clickCount--;
					// Stepping back to clickCount 0 snaps the parent to x 0. Higher counts move 8
					// units right, for example from -22.5 to -14.5, which equals the next button's
					// target at clickCount 2.
					if(clickCount<1)
						iTween.MoveTo(levels,iTween.Hash("x", (clickCount*increase),"time",0.2));
					else
						iTween.MoveTo(levels,iTween.Hash("x", (levels.transform.position.x + increase),"time",0.2));
					clickable = false;
					StartCoroutine ("makebuttonWork");
				}
			}
		}

	}
	
	IEnumerator makebuttonWork () {
		yield return new WaitForSeconds (0.5f);
		clickable = true;
	}
}
