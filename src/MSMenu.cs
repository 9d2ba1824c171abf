/*
 * Runs the main menu. Start writes defaults for any PlayerPrefs keys that are missing, then sizes
 * each menu texture through guiControl. It parks the buttons off screen and tweens the title and
 * buttons into place on a staggered schedule. While the mouse is held, Update passes the pointer
 * to loadonclick, which tests it against each button's current screen rect and loads the settings
 * or level select scene. Each size is read back from guiControl's static results before the next
 * texture is measured.
 */
using UnityEngine;

public class MSMenu : MonoBehaviour
{
	private GUITexture menuBg;
	private GUITexture title1;
	private GUITexture title2;
	private GUITexture title3;
	private GUITexture playBtn;
	private GUITexture settingsBtn;
	private GUITexture mGamesBtn;
	private GUITexture storebtn;
	private GUITexture google;
	private GUITexture lBoard;
	private GUITexture achivements;
	private GUITexture rateUs;
	private GUITexture dummymenu;

	
//=============================================

	private Vector3 _playPos = new Vector3 (0.12f, 0.33f, 1f);
	private Vector3 _titlePos = new Vector3 (0.08f, 0.79f, 2f);
	private Vector3 _titlePos1 =  new Vector3 (0.04f, 0.47f, 2f);
	private Vector3 _titlePos2 =  new Vector3 (0.01f, 0.47f, 1.15f);

	/// <summary>
	/// Resting spots that the Start tweens move to. x and y are viewport fractions, with 0 to 1 on
	/// screen, and z sets draw order among GUITextures.
	/// </summary>
	private Vector3 _settingsPos = new Vector3 (0.065f, 0.145f, 5f);
	private Vector3 _mGamesPos = new Vector3 (0.23f, 0.145f, 5f);
	private Vector3 _Storepos =  new Vector3(0.15f, 0.24f, 4f);
	private Vector3 _lBoardpos = new Vector3(0.91f, 0.9f, 4f);
	private Vector3 _achivementspos = new Vector3(0.78f, 0.9f, 4f);
	private Vector3 _googlepos = new Vector3(0.8f, 0.885f, 4f);
	
	//In menu
	
	private Vector3 _intitlePos = new Vector3 (0.08f, 0.79f, 2f);
	private Vector3 _intitlePos1 =  new Vector3 (0.04f, 0.65f, 2f);
	private Vector3 _intitlePos2 =  new Vector3 (0.01f, 0.47f, 1.15f);
	private Vector3 _inmenupos =  new Vector3(0f, 0f, 1f);
	
	/// <summary>
	/// Starting spots past the right edge for the leaderboard and achievements buttons.
	/// </summary>
	private Vector3 _inlBoardpos =  new Vector3(1.91f, 0.79f, 4f);
	private Vector3 _inachivementspos =  new Vector3(1.83f, 0.79f, 4f);
	
	/// <summary>
	/// Starting spots left of the screen, each button further out than the one tweened before it.
	/// </summary>
	private Vector3 _inplayPos = new Vector3(-2f, 0.33f, 1f);
	private Vector3 _inStorepos =  new Vector3(-2.5f, 0.24f, 4f);
	private Vector3 _insettingsPos = new Vector3 (-3f, 0.145f, 5f);
	private Vector3 _inmGamesPos = new Vector3 (-3.5f, 0.145f, 5f);
	
	
	
//=============================================

	
	
		
	void Start()
	{
		// A finish, a fall or the pause button stops time, and HOME keeps it stopped; the button
		// tweens below need it running.
		Time.timeScale = 1;
		// Defaults are written only when a key is absent, so saved progress survives.
		// LevelsUnlocked 1 leaves only Level1 playable on the level select screen.
		if (!PlayerPrefs.HasKey (GameEnums.LevelsUnlocked)) {
		
			PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 1);
		}

		// Bike unlock flags are kept as the strings "false" rather than as ints.
		if (!PlayerPrefs.HasKey (GameEnums.Bike2UnLocked)) {
		
			PlayerPrefs.SetString(GameEnums.Bike2UnLocked, "false");
		}
		
		if (!PlayerPrefs.HasKey (GameEnums.Bike3UnLocked)) {
		
			PlayerPrefs.SetString(GameEnums.Bike3UnLocked, "false");
		}
		
		if (!PlayerPrefs.HasKey (GameEnums.Bike4UnLocked)) {
		
			PlayerPrefs.SetString(GameEnums.Bike4UnLocked, "false");
		}
		
		if (!PlayerPrefs.HasKey (GameEnums.Bike5UnLocked)) {
		
			PlayerPrefs.SetString(GameEnums.Bike5UnLocked, "false");
		}
		if (!PlayerPrefs.HasKey (GameEnums.NoAdsDone)) {
		
			PlayerPrefs.SetString(GameEnums.NoAdsDone, "false");
		}
		if (!PlayerPrefs.HasKey (GameEnums.TotalUnlockedLevs)) {
		
			PlayerPrefs.SetInt(GameEnums.TotalUnlockedLevs, 1);
		}
		

		if(!PlayerPrefs.HasKey(GameEnums.Score))
		{
			
			PlayerPrefs.SetInt(GameEnums.Score, 0);
		}
		
		if(!PlayerPrefs.HasKey(GameEnums.TotalSCore))
		{		
			PlayerPrefs.SetInt(GameEnums.TotalSCore, 0);
		}	
		
		if(!PlayerPrefs.HasKey(GameEnums.SelctedC_VehName))
		{		
			// Default selected vehicle name for a fresh install.
			PlayerPrefs.SetString(GameEnums.SelctedC_VehName, "truck1");
		}
		
		if (!PlayerPrefs.HasKey (GameEnums.LevelsUnlocked)) {
		
			PlayerPrefs.SetInt(GameEnums.LevelsUnlocked, 1);
		}
		
		if (!PlayerPrefs.HasKey (GameEnums.Bike2UnLocked)) {
		
			PlayerPrefs.SetString(GameEnums.Bike2UnLocked, "false");
		}
		
		if (!PlayerPrefs.HasKey (GameEnums.Bike3UnLocked)) {
		
			PlayerPrefs.SetString(GameEnums.Bike3UnLocked, "false");
		}
		
		if (!PlayerPrefs.HasKey (GameEnums.Bike4UnLocked)) {
		
			PlayerPrefs.SetString(GameEnums.Bike4UnLocked, "false");
		}
		
		if (!PlayerPrefs.HasKey (GameEnums.Bike5UnLocked)) {
		
			PlayerPrefs.SetString(GameEnums.Bike5UnLocked, "false");			
		}
		
		
		
		menuBg = GameObject.Find("MenuBg").guiTexture;
		// Stretches the background over the whole screen in pixels.
		menuBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	
		
		dummymenu = GameObject.Find("dummymenu").guiTexture;
		// Placed at the viewport origin; with an inset origin of 0,0 the transform position marks
		// the bottom-left corner.
		dummymenu.transform.position = _inmenupos;
		
		// Each call overwrites guiControl's static ydashval and zval, so every texture's inset is
		// set straight after its own call.
		guiControl.buttoncalculations(dummymenu.gameObject.guiTexture.pixelInset.width, dummymenu.gameObject.guiTexture.pixelInset.height, 1280, 480);
		dummymenu.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		
		title2 = GameObject.Find("Title_2").guiTexture;
		// Starts at _titlePos2; the tweens below move it on to _titlePos1.
		title2.transform.position = _titlePos2;
		
		guiControl.buttoncalculations(title2.gameObject.guiTexture.pixelInset.width, title2.gameObject.guiTexture.pixelInset.height, 1280, 480);
		title2.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		playBtn = GameObject.Find("PlayBtn").guiTexture;
		// Buttons start off screen, so they cannot be hit until their tweens bring them into view.
		playBtn.transform.position = _inplayPos;
		
		guiControl.buttoncalculations(playBtn.gameObject.guiTexture.pixelInset.width, playBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		playBtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		settingsBtn = GameObject.Find("SettingsBtn").guiTexture;
		settingsBtn.transform.position = _insettingsPos;
		
		guiControl.buttoncalculations(settingsBtn.gameObject.guiTexture.pixelInset.width, settingsBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		settingsBtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		mGamesBtn = GameObject.Find("MGames").guiTexture;
		mGamesBtn.transform.position = _inmGamesPos;
		
		guiControl.buttoncalculations(mGamesBtn.gameObject.guiTexture.pixelInset.width, mGamesBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		mGamesBtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		storebtn = GameObject.Find("store").guiTexture;
		storebtn.transform.position = _inStorepos;
		
		guiControl.buttoncalculations(storebtn.gameObject.guiTexture.pixelInset.width, storebtn.gameObject.guiTexture.pixelInset.height, 1280, 480);
		storebtn.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		lBoard = GameObject.Find("LBoard").guiTexture;
		lBoard.transform.position = _inlBoardpos;
		
		guiControl.buttoncalculations(lBoard.gameObject.guiTexture.pixelInset.width, lBoard.gameObject.guiTexture.pixelInset.height, 1280, 480);
		lBoard.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		achivements = GameObject.Find("Achivements").guiTexture;
		achivements.transform.position = _inachivementspos;
		
		guiControl.buttoncalculations(achivements.gameObject.guiTexture.pixelInset.width, achivements.gameObject.guiTexture.pixelInset.height, 1280, 480);
		achivements.pixelInset = new Rect(0, 0, Screen.width/guiControl.ydashval, Screen.width/guiControl.zval);
		
		
//=============================================

		iTween.FadeTo(title2.gameObject, iTween.Hash ("alpha", 1, "time", 0.3, "delay", 0.6));
		
		// The title fades in from 0.6 s. From 0.5 s it shrinks its transform scale to 0 with an
		// elastic ease, and from 0.7 s it slides to _titlePos1.
		iTween.ScaleTo(title2.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", 0.5, "delay", 0.5, "easetype", "EaseInOutElastic"));
		
		iTween.MoveTo(title2.gameObject, iTween.Hash ("x", _titlePos1.x, "y", _titlePos1.y, "z", _titlePos1.z, "time", 0.5, "delay", 0.7));
		
		// Buttons arrive in turn: play at 1.5 s, store at 2, settings at 2.2, MGames at 2.5, then
		// leaderboard and achievements together at 2.8. Each move lasts 0.5 s, so all settle by
		// 3.3 s.
		iTween.MoveTo(playBtn.gameObject, iTween.Hash ("x", _playPos.x, "y", _playPos.y, "z", _playPos.z, "time", 0.5, "delay", 1.5));
		
		iTween.MoveTo(storebtn.gameObject, iTween.Hash ("x", _Storepos.x, "y", _Storepos.y, "z", _Storepos.z, "time", 0.5, "delay", 2));
		
		iTween.MoveTo(settingsBtn.gameObject, iTween.Hash ("x", _settingsPos.x, "y", _settingsPos.y, "z", _settingsPos.z, "time", 0.5, "delay", 2.2));
		
		iTween.MoveTo(mGamesBtn.gameObject, iTween.Hash ("x", _mGamesPos.x, "y", _mGamesPos.y, "z", _mGamesPos.z, "time", 0.5, "delay", 2.5));
		
		iTween.MoveTo(lBoard.gameObject, iTween.Hash ("x", _lBoardpos.x, "y", _lBoardpos.y, "z", _lBoardpos.z, "time", 0.5, "delay", 2.8));
		
		iTween.MoveTo(achivements.gameObject, iTween.Hash ("x", _achivementspos.x, "y", _achivementspos.y, "z", _achivementspos.z, "time", 0.5, "delay", 2.8));
	}
		

	// Update is called once per frame
	void Update()
	{
		// Held presses repeat the tests on every frame.
		if(Input.GetMouseButton (0) ) {
			
			loadonclick (Input.mousePosition);
		} 
	}
	
	/// <summary>
	/// Input.mousePosition and GetScreenRect both use screen pixels with the origin at the bottom
	/// left. Each rect follows the button's position right now, even mid-tween.
	/// </summary>
	void loadonclick(Vector2 position)
	{

		if(settingsBtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("setting");
			
		}
		
		if(playBtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("SelectLevel");
			
		}
		
		if(storebtn.GetScreenRect().Contains(position))
		{
			
		}
		
	}

	

}
