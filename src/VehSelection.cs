/*
 * Runs the truck selection screen, where a static slot index from 0 to 4 picks which of five
 * trucks is in view. Each tap is read by a raycast from the main camera, and the name of the
 * object hit decides the action. The prev and next buttons step the slot, slide the Bikes row and
 * spin the truck for that slot. Any truck after the first works only when the saved LevelsUnlocked
 * count is above its threshold; otherwise LockBtn and a hint text show. Picking a truck stores its
 * name in PlayerPrefs and selectedbike, then goToOtherLevel loads the next scene.
 */
using System;

using UnityEngine;

public class VehSelection : MonoBehaviour
{
	GameObject btn_prev;
	GameObject btn_next;
	GameObject car;
	/// <summary>
	/// Shown over a locked slot and hidden at slot 0 or once the saved count is above the slot's
	/// threshold; while it is hidden, Update blanks LevelLockInfo every frame.
	/// </summary>
	public GameObject LockBtn;
	private Vector3 btn_nextpos = new Vector3(0.86f, 0.34f, 1);
	private Vector3 btn_prevpos = new Vector3(0.04f, 0.34f, 1);
	public GUIText LevelLockInfo;


	GUITexture bg;
	MonoBehaviour[] scripts;
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	GameObject truck1;
	GameObject truck2;
	GameObject truck3;
	GameObject truck4;
	GameObject truck5;


	int totalnoofcars = 4;
	int maxclicks = 3;
	public static int currentSelectedCar = 1;
	/// <summary>
	/// Static, so it keeps the last pick across scene loads; Start does not reset it.
	/// </summary>
	public static string selectedbike = "truck1";
	Suspension2D MyLight;
	GameObject[] allChildren;
	GameObject Module;
	Suspension2D childStats;
	/// <summary>
	/// Slot of the truck in view, 0 to 4 for truck1 to truck5. Prev and next only move it inside
	/// that range, and Start sets it back to 0.
	/// </summary>
	public static int clickCount;
	/// <summary>
	/// Cleared in Start and set true on every Update, so it reads true once this screen has run a
	/// frame.
	/// </summary>
	public static bool fromvehicle;
	/// <summary>
	/// When set, goToOtherLevel goes straight to the next numbered level and then clears it.
	/// </summary>
	public static bool cameFromLevelCompeter;
	/// <summary>
	/// The truck that spins; each slot change sets it so the spin matches clickCount.
	/// </summary>
	GameObject rotobj;
	public GameObject Bikes;
	int totalBikes = 5;
	/// <summary>
	/// Spacing along x between slots; the row moves to clickCount * -increase.
	/// </summary>
	int increase = 30;






	/// <summary>
	/// Resets the static slot, camera delay and save-point flags so a return here starts at truck1,
	/// and looks up buttons and trucks by name; each must exist in the scene.
	/// </summary>
	void Start ()
	{


		btn_prev = GameObject.Find ("btn_prev");
		btn_next = GameObject.Find ("btn_next");
		camer.camDelay = 0;
		fromvehicle = false;
		clickCount = 0;
		camer.savePoint1 = false;
		camer.savePoint2 = false;
		SmoothFollowCs.savePoint1 = false;
		truck1 = GameObject.Find ("truck1");
		truck2 = GameObject.Find ("truck2");
		truck3 = GameObject.Find ("truck3");
		truck4 = GameObject.Find ("truck4");
		truck5 = GameObject.Find ("truck5");
		rotobj = truck1;
		LockBtn.SetActive (false);




	
		

		// Sizes follow the screen: 1000 x 800 gives font size 20 and offset (66, -10).
		int textSize = Screen.width/50;
		print(Screen.width / 50 + " a  : " + textSize);
		LevelLockInfo.pixelOffset = new Vector2 (Screen.width/15, -Screen.height/80f);
		LevelLockInfo.fontSize = textSize;
		LevelLockInfo.text = string.Empty;
		// Dims prev at slot 0, where there is no earlier truck.
		iTween.FadeTo (btn_prev.gameObject, iTween.Hash ("alpha", .2, "time", .5, "delay", .5));



	}
	
	void Update ()
	{
		fromvehicle = true;

		// Needs an object tagged bikeround; both turns are a fixed step per frame, so spin speed
		// follows frame rate.
		GameObject rotate = GameObject.FindWithTag ("bikeround");
		rotate.transform.RotateAround (new Vector3 (0, 1, 0), .005f);
		rotobj.transform.RotateAround (new Vector3 (0, 1, 0), .005f);

		if (!LockBtn.activeSelf) {
			LevelLockInfo.text = string.Empty;
		}
		// Only the frame the button goes down counts; a hit farther than 300 units is ignored.
		if (Input.GetMouseButtonDown (0)) {

			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 300f)) {
				

				// truck1 needs no unlock; later trucks need LevelsUnlocked above 2, 4, 6 or 8. A
				// fresh save reads 0, so only truck1 works; with 5 saved, truck3 passes (5 > 4)
				// but truck4 does not.
				if (hit.transform.name == "truck1") {
					PlayerPrefs.SetString (GameEnums.SelctedC_VehName, "truck1");					
					selectedbike = PlayerPrefs.GetString (GameEnums.SelctedC_VehName);
					goToOtherLevel ();

				}
				if (hit.transform.name == "truck2" && PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 2) {					
					PlayerPrefs.SetString (GameEnums.SelctedC_VehName, "truck2");					
					selectedbike = PlayerPrefs.GetString (GameEnums.SelctedC_VehName);
					goToOtherLevel ();
				}
				if (hit.transform.name == "truck3" && PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 4) {					
					PlayerPrefs.SetString (GameEnums.SelctedC_VehName, "truck3");					
					selectedbike = PlayerPrefs.GetString (GameEnums.SelctedC_VehName);
					goToOtherLevel ();
				}
				if (hit.transform.name == "truck4" && PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 6) {					
					PlayerPrefs.SetString (GameEnums.SelctedC_VehName, "truck4");			
					selectedbike = PlayerPrefs.GetString (GameEnums.SelctedC_VehName);
					goToOtherLevel ();
				}
				if (hit.transform.name == "truck5" && PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 8) {					
					PlayerPrefs.SetString (GameEnums.SelctedC_VehName, "truck5");			
					selectedbike = PlayerPrefs.GetString (GameEnums.SelctedC_VehName);
					goToOtherLevel ();
				}

				// Stops the slot going below 0. Each branch sets the spun truck and the lock state
				// for the new slot, with the same thresholds as the truck taps.
				if (hit.transform.name == "btn_prev" && clickCount > 0) {
					clickCount--;

					
		




					if (clickCount == 4) {
						rotobj = truck5;
						

						if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 8) {								
							LockBtn.SetActive (false);
						}
						else {
							LockBtn.SetActive (true);
							LevelLockInfo.text = "Complete 8th Level to Unlock";
						}
					}
					else if (clickCount == 3) {
						rotobj = truck4;
						print (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) + " :a: vehicle 4  :: " + PlayerPrefs.GetString (GameEnums.Bike4UnLocked));
						if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 6){
							LockBtn.SetActive (false);

						}
						else {
							LockBtn.SetActive (true);
							LevelLockInfo.text = "Complete 6th Level to Unlock";
						}
						// Leaving slot 4 brings next back to half alpha.
						iTween.FadeTo (btn_next.gameObject, iTween.Hash ("alpha", .5, "time", .5, "delay", .5));
					
					}
					else if (clickCount == 2) {
						rotobj = truck3;
						print (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) + " :: vehicle 3  :: " + PlayerPrefs.GetString (GameEnums.Bike3UnLocked));


						if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 4){
							LockBtn.SetActive (false);
						}
						else {
							LockBtn.SetActive (true);
							LevelLockInfo.text = "Complete 4th Level to Unlock";
						}
					}
					else if (clickCount == 1) {
						rotobj = truck2;
						if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 2) {								
							LockBtn.SetActive (false);
						}
						else {
							LockBtn.SetActive (true);
							LevelLockInfo.text = "Complete 2nd Level to Unlock";
						}
					}
					else if (clickCount == 0) {
						iTween.FadeTo (btn_prev.gameObject, iTween.Hash ("alpha", .1, "time", .5, "delay", .5));

						rotobj = truck1;
						LockBtn.SetActive (false);
					}
					// Absolute target, as for next, so a tap during a slide still ends on the slot,
					// e.g. slot 1 moves to x -30 and slot 0 to x 0.
					iTween.MoveTo (Bikes, iTween.Hash ("x", clickCount * -increase, "time", .5f));


				}


				// Stops at slot 4, the last of five trucks.
				if (hit.transform.name == "btn_next" && clickCount < 4) {
					clickCount++;



					if (clickCount == 0) {
						rotobj = truck1;					
						LockBtn.SetActive (false);
					}
					else if (clickCount == 1) {
						rotobj = truck2;					
						print (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) + " :: vehicle 2  :: " + PlayerPrefs.GetString (GameEnums.Bike2UnLocked));
						if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 2){
							LockBtn.SetActive (false);
						}
						else {
							LockBtn.SetActive (true);
							LevelLockInfo.text = "Complete 2nd Level to Unlock";
						}
						// Leaving slot 0 brings prev back to half alpha.
						iTween.FadeTo (btn_prev.gameObject, iTween.Hash ("alpha", .5, "time", .5, "delay", .5));

					}
					else if (clickCount == 2) {
						rotobj = truck3;
						print (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) + " :a3a: vehicle 3  :: " + PlayerPrefs.GetString (GameEnums.Bike3UnLocked));
						if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 4){
							LockBtn.SetActive (false);
						}
						else {
							LockBtn.SetActive (true);
							LevelLockInfo.text = "Complete 4th Level to Unlock";
						}
						print (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) + " :aa: vehicle 3  :: " + PlayerPrefs.GetString (GameEnums.Bike3UnLocked));

					}
					else if (clickCount == 3) {
						rotobj = truck4;
						print (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) + " :: vehicle 4  :: " + PlayerPrefs.GetString (GameEnums.Bike4UnLocked));
						if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 6){
							LockBtn.SetActive (false);
						}
						else {
							LockBtn.SetActive (true);
							LevelLockInfo.text = "Complete 6th Level to Unlock";
						}
					}
					else if (clickCount == 4) {
						rotobj = truck5;

						if (PlayerPrefs.GetInt (GameEnums.LevelsUnlocked) > 8){								
							LockBtn.SetActive (false);
						}
						else {
							LockBtn.SetActive (true);
							LevelLockInfo.text = "Complete 8th Level to Unlock";
						}
						print ("make false here");

						iTween.FadeTo (btn_next.gameObject, iTween.Hash ("alpha", .2, "time", .5, "delay", .5));
					}
					// Slots 0 to 4 put the row at x 0, -30, -60, -90 and -120.
					iTween.MoveTo (Bikes, iTween.Hash ("x", clickCount*-increase, "time", .5f));



				}		

				if (hit.transform.name == "btn_home") {
					Application.LoadLevel ("Menu");
				}

				// Plays with whatever truck was last stored, without a new truck tap.
				if (hit.transform.name == "btn_play") {

					print (selectedbike);
					goToOtherLevel ();

				}





			}
			
		}

	}

	/// <summary>
	/// Either raises Motorcycle_Controller.CurrentLevel and loads that level (3 becomes Level4), or
	/// passes Levels.levelname to Loading and opens LoadingScene; with an empty levelname nothing
	/// loads.
	/// </summary>
	void goToOtherLevel(){
		if (cameFromLevelCompeter) {
			print ("in looopp");
			Motorcycle_Controller.CurrentLevel++;
			Application.LoadLevel ("Level" + Motorcycle_Controller.CurrentLevel);
			cameFromLevelCompeter = false;
		}
		else {
			print ("in :::" + Levels.levelname);
			if (Levels.levelname != string.Empty) {
				Loading.levelName = Levels.levelname;
				Application.LoadLevel ("LoadingScene");
			}
		}

	}
	void loadonclick (Vector2 position)
	{
		
		
		if (btn_prev.guiTexture.GetScreenRect ().Contains (position)) {
		}
		if (btn_next.guiTexture.GetScreenRect ().Contains (position)) {
		}

		
		
		if (bg.GetScreenRect ().Contains (position)) {
		}
		
		
		
	}
	

}
