using System;
using UnityEngine;

public class camer : MonoBehaviour
{
    public Transform player;					// Reference to the player's transform
    public Vector3 relCameraPos;				// The relative position of the camera from the player.

    private float relCameraPosMag;				// The distance of the camera from the player.
    private Vector3 newPos;						// The position the camera is trying to be in.
    private string camview;
    public Vector3 camview2;
    public Vector3 camview1;
    private bool circlepoint;
    private bool point;
    private string bikeToLoad;
    public static bool isnotReset = true;
    private GameObject playerPoint;
    GUITexture helpPop;
    GUITexture helpClose;
    public bool isLevelStart = false;
    int helpCount = 0;
    GUITexture front;
    GUITexture back;
    GUITexture left;
    GUITexture right;
    public static bool savePoint1 = false;
    public static bool savePoint2 = false;

    GameObject savePointObj1;
    GameObject savePointObj2;
    public bool noSavePoints = false;

    public static int camDelay = 2;
    private static bool helpDisplayed = false;

    GUITexture pauseBg;
    public static int gameActive = 0;
    public Transform CameraPos;		//this is used to get the starting position of the camera
    private float tempZoom;
    private float panX;
    private Vector3 relPlayerPosition;

    private void Awake()
    {

        pauseBg = GameObject.Find("pauseScreen").guiTexture;
        // Sized from the screen: on 1920x1080 the pause panel is 1010.5x540.
        pauseBg.pixelInset = new Rect(0, 0, Screen.width / 1.9f, Screen.height / 2f);
        pauseBg.gameObject.SetActive(false);


        front = GameObject.Find("Acceleration").guiTexture;
        back = GameObject.Find("back").guiTexture;
        left = GameObject.Find("tiltleft").guiTexture;
        right = GameObject.Find("tiltright").guiTexture;
        // Control buttons are square and sized from screen height only: 1080/4.5 gives 240x240.
        front.pixelInset = new Rect(0, 0, Screen.height / 4.5f, Screen.height / 4.5f);
        back.pixelInset = new Rect(0, 0, Screen.height / 4.5f, Screen.height / 4.5f);
        left.pixelInset = new Rect(0, 0, Screen.height / 4.5f, Screen.height / 4.5f);
        right.pixelInset = new Rect(0, 0, Screen.height / 4.5f, Screen.height / 4.5f);
        front.enabled = false;
        back.enabled = false;
        left.enabled = false;
        right.enabled = false;
		

        if (Motorcycle_Controller.CurrentLevel == 1)
        {
            Motorcycle_Controller.CurrentLevel = 0;
        }

        print(helpDisplayed + " :: in levelStart: "+VehSelection.fromvehicle);

        // The help screen appears only on Level1 when arriving from vehicle selection, and
        // timeScale 0 freezes play until it is closed.
        if (isLevelStart && Application.loadedLevelName == "Level1" && VehSelection.fromvehicle)
        {
			helpDisplayed=false;
			Time.timeScale = 0;
            helpPop = GameObject.Find("helpScreen").guiTexture;
            // On 1920x1080 the help panel is 1600x864.
            helpPop.pixelInset = new Rect(0f, 0f, Screen.width / 1.2f, Screen.height / 1.25f);
            helpClose = GameObject.Find("helpClose").guiTexture;
            print("in levelStart: " + Motorcycle_Controller.CurrentLevel);
        }else
        {
            //otherwise hide the help screen and run the game
            print("in levelStart2 " + Motorcycle_Controller.CurrentLevel);
            Time.timeScale = 1;
            helpDisplayed=true;
            // Clearing fromvehicle keeps a later reload of Level1 from showing help again.
            VehSelection.fromvehicle=false;
            helpPop = GameObject.Find("helpScreen").guiTexture;
            helpPop.gameObject.SetActive(false);
        }

        if (helpDisplayed && Application.loadedLevelName == "MR3DLevel-1")
        {
            Time.timeScale = 1;
            helpPop.gameObject.SetActive(false);
        }
        camview2 = new Vector3(10, 10, -35);			//left camera initial pos
        camview1 = new Vector3(-3, 3, -10);			//right camera initial pos

        //Made this method by which we will be able to use previous truck as well until unlocking the new trucks
        if (VehSelection.selectedbike == "truck1")
        {
            bikeToLoad = "monsterbike";
        }
        else if (VehSelection.selectedbike == "truck2")
        {
            bikeToLoad = "monsterbike_truck2";
        }
        else if (VehSelection.selectedbike == "truck3")
        {
            bikeToLoad = "monsterbike_truck3";
        }
        else if (VehSelection.selectedbike == "truck4")
        {
            bikeToLoad = "monsterbike_truck4";
        }
        else if (VehSelection.selectedbike == "truck5")
        {
            bikeToLoad = "monsterbike_truck5";
        }else if(bikeToLoad== null || bikeToLoad.Equals(String.Empty))
        {
        	bikeToLoad = "monsterbike";
        }

        playerPoint = GameObject.Find("playerPoint");
        // The name must match a prefab in a Resources folder.
        GameObject truck = Instantiate(Resources.Load(bikeToLoad)) as GameObject;
        // A save point holds only for the level where it was passed; LevelName still names the
        // level loaded before this one.
        if (LevelName != Application.loadedLevelName)
        {
            savePoint1 = false;
            savePoint2 = false;
        }
        if (!savePoint1 && !savePoint2)
        {
            truck.transform.position = playerPoint.transform.position;

        }


        // Kept apart from the flags, which are cleared below, so the camera can follow the truck.
        bool atSavePoint = !noSavePoints && (savePoint1 || savePoint2);
        if (atSavePoint)
        {
            
            truck.transform.position = BodyTriggerCs.SavedPos;
            print("position " + BodyTriggerCs.SavedPos);
            // Clearing the flags makes the next load start at playerPoint again.
            savePoint1 = false;
            savePoint2 = false;
        }


        // This runs after Instantiate so that the spawned truck's "body" object exists to be
        // found.
        player = GameObject.Find("body").transform;
        LevelName = Application.loadedLevelName;
        print(camDelay + " savePoint1" + savePoint1);
        print("savePoint2" + savePoint2);
        // camDelay is static and keeps its value across level loads; above 500 the intro pan has
        // already run, so the camera is placed directly.
        if (camDelay > 500)
        {
            print(BodyTriggerCs.SavedPos + " save point " + atSavePoint);
            if (atSavePoint)
            {
                transform.position = BodyTriggerCs.SavedPos;
            }
            else
            {
                transform.position = CameraPos.transform.position;
            }
        }
    }

    // Use this for initialization
    void Start () 
	{
		
	}
	
	void LateUpdate () 
	{
		
		camview = BodyTriggerCs.cameraName;
		circlepoint = camTrigger.iscirclepoint;
		point = JControlledCar.ispoint;

		// Lerp the camera's relative position towards the set camera position.
		if (camview == "cam1")
			relCameraPos = Vector3.Lerp(relCameraPos,camview1, Time.deltaTime*6);
		else
			relCameraPos = Vector3.Lerp(relCameraPos, camview2 , Time.deltaTime*1);

		//if touch is done view closer
		if (Motorcycle_Controller.mee.accelerate) {
			// While accelerating, the near view backs off 0.1 per frame down to -18; on release it
			// returns 0.2 per frame to -10, so 80 frames out and 40 back.
			if (camview1.z > -18)
				camview1.z -= 0.1f;
		} else {
			if (camview1.z < -10)
				camview1.z += 0.2f;
		}
		

		// Create a postion the camera may be in; it is the transform of the player, plus the (localised) relative position of the camera.
		Vector3 standardPos = player.position + relCameraPos;

		// Create another position the camera may be in, it is directly behind the player at the relative distance from the player.
		Vector3 abovePos = player.position + Vector3.up * relCameraPosMag;

		// An array of Vectors, all the positions to try to set the camera to.
		Vector3[] checkPoints = {standardPos, Vector3.Lerp (standardPos, abovePos, 0.25f), Vector3.Lerp(standardPos,abovePos, 0.5f), Vector3.Lerp(standardPos, abovePos, 0.75f), abovePos};

		// Cycle through the array and check if the camera can be set to the corresponding position.
		// Break from the loop if the best case is found early.
		for (int i = 0; i < checkPoints.Length; i++)
		{
			// ViewingPosCheck always returns true, so newPos is always standardPos.
			if(ViewingPosCheck(checkPoints[i]))
				break;
		}

        //once the help screen is closed, run the intro camera move and then follow the player
        if (helpDisplayed)
        {
            // camDelay counts frames up to 700: below 400 is the intro pan, 400-599 is a slow
            // follow, and 600 or more is a faster follow.
            if (camDelay < 700)
            {
                camDelay++;
            }
            if (camDelay < 400)
            {

                // The intro pan slides the camera 2 units left per frame while it is still right
                // of the target.
                panX = transform.position.x;
                panX -= 2;
                if (transform.position.x > newPos.x)
                {
                    transform.position = new Vector3(panX, transform.position.y, transform.position.z);
                }
                // Resetting every intro frame keeps the level timer at zero until the pan ends,
                // and gameActive 0 hides the pause button.
                ResetTimer();
                gameActive = 0;
            }
            else
            {
                if (camDelay < 600)
                {
                    smooth = 1f;
                }else
                {
                    smooth = 3f;
                }
                // Lerp the camera's position between it's current position and it's new position.
                transform.position = Vector3.Lerp(transform.position, newPos, smooth * Time.deltaTime);

                // Make sure the camera is looking at the player.
                SmoothLookAt();
                gameActive = 1;
            }



        }
	}

    private float smooth = 4f;
    void Update()
    {
        if (isLevelStart && Input.GetMouseButton(0))
        {
            MovementControl(Input.mousePosition);
        }
        
        //for knowing the game Active or not
        if (gameActive == 1)
        {
            // Both 1 and 2 pass the active check in OnGUI.
            gameActive = 2;
        }
    }

    void MovementControl(Vector2 position)
    {
        // A tap anywhere on the visible help panel closes it and restores time, so the intro pan
        // starts on the next LateUpdate.
        if (helpPop.GetScreenRect().Contains(position))
        {
            if (helpPop.gameObject.activeInHierarchy)
            {
				helpPop.gameObject.SetActive(false);
				Time.timeScale = 1;
				helpDisplayed=true;
                VehSelection.fromvehicle=false;
                gamePause = false;
            }
        }
    }

    //~ Set the new position of the camera to be checkPos
	bool ViewingPosCheck(Vector3 checkPos)
	{
		newPos = checkPos;
		return true;
	}
	
	//~ Smoothly turn the camera to face the player.
	void SmoothLookAt ()
	{
		// The look target is offset 5 units on x, on the side that matches the view, so the player
		// sits off-centre.
		if (camview == "cam1")
						relPlayerPosition = new Vector3 (player.position.x + 5, player.position.y, player.position.z) - transform.position;
				else
						relPlayerPosition = new Vector3 (player.position.x - 5, player.position.y, player.position.z) - transform.position;
		Quaternion lookAtRotation = Quaternion.LookRotation( relPlayerPosition, Vector3.up);
		transform.rotation = Quaternion.Lerp( transform.rotation, lookAtRotation, smooth * Time.deltaTime);
	}

    public GUIStyle pauseStyle;
    public GUIStyle SkipStyle;

    public Font myFont;

    void OnGUI()
    {
        GUIStyle myLabelStyle = new GUIStyle();

        myLabelStyle.font = myFont;

        myLabelStyle.normal.textColor = Color.black;  //choose color you want

        myLabelStyle.fontSize = 20; //choose size you want

        if (gameActive >= 1)
        {
            if (!gamePause)
                if (GUI.Button(new Rect(Screen.width - 80, 20, 50, 50),string.Empty,pauseStyle))
                {
                    // Time.time stops advancing while timeScale is 0, so paused time is not added
                    // to the level timer.
                    Time.timeScale = 0;
                    pauseBg.gameObject.SetActive(true);
                    gamePause = true;
                    print(gamePause + ":dev: pauseee");
                }
        }
        else
        {
            if (helpDisplayed)
            {
                // Skip shows only after help is dismissed and before play starts.
                if (GUI.Button(new Rect(Screen.width/1.5f, Screen.height/10f, Screen.height/3f, Screen.height/6f),string.Empty, SkipStyle))
                {
                    gameActive = 1;
                    // 500 jumps past the intro pan straight into the slow follow.
                    camDelay = 500;
                }
            }
        }

        GUIStyle myLabelStyle2 = new GUIStyle();

        myLabelStyle2.font = myFont;

        myLabelStyle2.normal.textColor = Color.black;  //choose color you want

        myLabelStyle2.fontSize = 25; //choose size you want
        float countertime = (Time.time - startTime);  //start time is here
        restSeconds = countDownSeconds - countertime;
        roundedRestSeconds = Mathf.CeilToInt(restSeconds);
        // With countDownSeconds at 0, restSeconds is minus the elapsed time and Abs makes the
        // clock count up: 75.3s gives -75, -75%60 is -15 and -75/60 is -1, shown as "01:15".
        displaySeconds = Math.Abs(roundedRestSeconds % 60);
        displayMinutes = Math.Abs(roundedRestSeconds / 60);

        text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);

    }

    public static float startTime;	//to store the timee spend in the game time.
    public static float restSeconds;
    public static int roundedRestSeconds;
    public static int displaySeconds;
    public static int displayMinutes;
    public static void ResetTimer()
    {
        startTime = Time.time;
    }
    public static string LevelName;
	public static bool gamePause = false;
	private int countDownSeconds  = 0;
	private string text;
}
