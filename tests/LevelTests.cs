/*
 * Drives loaded levels with typed commands (load, frames, axis, key, rpm, velocity, move, enter,
 * collide, tap) and checks the help and pause screens, camera, both drive scripts, save points and
 * track fill through the objects, GUI buttons and prefs the scene leaves behind. Each test relies
 * on GameTest's constructor to reset the engine and the game's statics, such as camer.camDelay and
 * Levels.levelname, so no state carries over between tests. The commands in one Run call take
 * effect in the order given.
 */
using UnityEngine;
using Xunit;

/// <summary>The jobs inside a level: camera and help, the two drive scripts, save points and
/// track fill.</summary>
public class LevelTests : GameTest
{
	/// <summary>
	/// GameObject.Find only sees active objects, so a wheel that is missing or inactive makes
	/// GetComponent throw a NullReferenceException here instead of returning null.
	/// </summary>
	static WheelCollider Wheel (string name)
	{
		return Find (name).GetComponent<WheelCollider> ();
	}

	[Fact]
	public void LevelStartShowsHelpThenPansPausesAndFollowsTheThrottle ()
	{
		Levels.levelname = "Level1";
		// Five unlocked levels open truck3, since a truck n opens at 2(n-1)+1 levels, which is 5
		// for n = 3. The two taps at (1120, 180) page from truck1 to truck3, with 15 frames after
		// each for the row to settle. The tap at (640, 360) then starts Level1, the level set just
		// above.
		Run (Pref (GameEnums.LevelsUnlocked, 5), "load vehicleselection", Tap (1120, 180), "frames 15", Tap (1120, 180), "frames 15", Tap (640, 360), "frames 2");
		Assert.Equal ("Level1", Scene);
		// Time stays stopped while the help screen is up. The truck spawns on playerPoint.
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (Find ("playerPoint").transform.position, Find ("monsterbike_truck3(Clone)").transform.position);
		Transform view = Find ("Main Camera").transform;
		float start = view.position.x;

		// Tapping the help screen both restarts time and removes that screen, after which the
		// camera pans toward lower x.
		Run (At ("helpScreen"));
		Assert.Equal (1, Time.timeScale);
		Assert.Null (Find ("helpScreen"));
		Run ("frames 5");
		Assert.True (view.position.x < start);
		Run (Button ("skip"), "frames 2");
		// The range check, rather than an exact value, allows for the two frames that run after
		// the skip tap.
		Assert.InRange (camer.camDelay, 500, 510);
		Run (Button ("pause"));
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (Find ("pauseScreen"));

		camer camera = view.GetComponent<camer> ();
		// Holding the throttle pulls camview1.z back over time. It reads -14 after 40 frames and
		// -18 after 60 more, each checked to one decimal place.
		Run ("axis Vertical 1", "frames 40");
		Assert.Equal (-14, camera.camview1.z, 1);
		Run ("frames 60");
		Assert.Equal (-18, camera.camview1.z, 1);
	}

	[Fact]
	public void TruckDrivesShiftsFallsAndFinishes ()
	{
		Run ("load Level3", "axis Vertical 1", "frames 1");
		// At the start, the default truck1 puts 150 torque on both wheels. A front wheel rpm of
		// 1000 selects gear 2, which raises the rear wheel to 240.
		Assert.Equal (150, Wheel ("frontwheel").motorTorque);
		Assert.Equal (150, Wheel ("rearwheel").motorTorque);
		bikemove drive = Find ("body").GetComponent<bikemove> ();
		Run ("rpm frontwheel 1000", "frames 1");
		Assert.Equal (2, drive.currentgear);
		Assert.Equal (240, Wheel ("rearwheel").motorTorque);
		// A velocity of (3, 4, 0) has magnitude 5 m/s, and 5 × 3.6 gives the 18.0 km/h shown on
		// the speed text.
		Run ("rpm frontwheel 300", "velocity body 3 4 0", "frames 1");
		Assert.Equal (0, drive.currentgear);
		Assert.Equal ("SPEED ::18.0km/h", Find ("speed").guiText.text);
		Assert.Equal ("TIME :: 0.1", Find ("Time").guiText.text);

		Assert.False (Shown ("Reset"));
		// Dropping the body to y -20 counts as a fall and brings up the Reset button. Reset
		// reloads Level3 with the body back at y 2.
		Run ("move body 0 -20 0", "frames 1");
		Run (Button ("Reset"));
		Assert.Equal ("Level3", Scene);
		Assert.Equal (2, Find ("body").transform.position.y);

		Run ("enter body Finish", "frames 1");
		Assert.Equal (4, PlayerPrefs.GetInt (GameEnums.LevelsUnlocked));
		Run (Button ("NEXT LEVEL"));
		Assert.Equal ("Level4", Scene);
		// HOME and LEVELS from a finish or a fall, where time stands still, lead to working menus.
		Run ("enter body Finish", "frames 1");
		// The 70 frames let the menu finish sliding its buttons in before the fixed tap at (253,
		// 277), which has to land on a button that opens SelectLevel.
		Run (Button ("HOME"), "frames 70", Tap (253, 277));
		Assert.Equal ("SelectLevel", Scene);
		Run ("load Level1", "move body 0 -20 0", "frames 1");
		Run (Button ("LEVELS"));
		// Paging the picker once brings Level4 into view at x 17.5, checked to three decimal
		// places.
		Run (Button ("next"), "frames 20");
		Assert.Equal (17.5f, Find ("Level4").transform.position.x, 3);
	}

	[Fact]
	public void Truck5DrivesOnSpaceAndBrakesWhileCoasting ()
	{
		VehSelection.selectedbike = "truck5";
		Run ("load Level1", "key Space down", "frames 2");
		Assert.NotNull (Find ("body").GetComponent<bikemove_3> ());
		Assert.Equal (150, Wheel ("frontwheel").motorTorque);
		Assert.Equal (0, Wheel ("rearwheel").brakeTorque);
		Assert.True (Shown ("Reset"));

		// Releasing Space cuts the motor torque. After that, the rear brake grows by 0.1 each
		// frame, checked to four decimal places.
		Run ("key Space up", "frames 2");
		float brake = Wheel ("rearwheel").brakeTorque;
		Assert.Equal (0, Wheel ("frontwheel").motorTorque);
		Run ("frames 1");
		Assert.Equal (brake + 0.1f, Wheel ("rearwheel").brakeTorque, 4);
		Run (Button ("HOME"));
		Assert.Equal ("Menu", Scene);
	}

	[Fact]
	public void SavePointsShowTheirTextAndRespawnTheTruck ()
	{
		// The save point text has faded in (alpha above 0.9) after 70 frames, and it is fully gone
		// 80 frames later.
		Run ("load Level1", "frames 5", "enter body SavePoint1", "frames 70");
		GUITexture text = Find ("savePointText").guiTexture;
		Assert.True (text.color.a > 0.9f);
		Run ("frames 80");
		Assert.Equal (0, text.color.a);

		Run (Button ("skip"));
		Run ("move body 0 -20 0", "frames 1");
		Run (Button ("Reset"));
		// After a fall, Reset respawns the truck on the last save point. The camera lands at
		// exactly x 100.
		Assert.Equal (Find ("SavePoint1").transform.position, Find ("monsterbike(Clone)").transform.position);
		Assert.Equal (100, Find ("Main Camera").transform.position.x, 0);

		// The circle flag is still set 85 frames after the trigger and has cleared 10 frames
		// later.
		Run ("enter body circle", "frames 85");
		Assert.True (camTrigger.iscirclepoint);
		Run ("frames 10");
		Assert.False (camTrigger.iscirclepoint);

		camer camera = Find ("Main Camera").GetComponent<camer> ();
		// Within 60 frames of the cam1 trigger, relCameraPos has reached camview1 in x and y, to
		// two decimal places.
		Run ("enter body cam1", "frames 60");
		Assert.Equal (camera.camview1.x, camera.relCameraPos.x, 2);
		Assert.Equal (camera.camview1.y, camera.relCameraPos.y, 2);

		Run ("enter body SavePoint2", "move body 0 -20 0", "frames 1");
		Run (Button ("Reset"));
		Assert.Equal (Find ("SavePoint2").transform.position, Find ("monsterbike(Clone)").transform.position);
		// Entering SavePoint1 after SavePoint2 and then finishing still starts Level2 on
		// playerPoint. This shows that save points do not carry into the next level.
		Run ("enter body SavePoint1", "enter body Finish", "frames 1");
		Run (Button ("NEXT LEVEL"));
		Assert.Equal ("Level2", Scene);
		Assert.Equal (Find ("playerPoint").transform.position, Find ("monsterbike(Clone)").transform.position);
	}

	[Fact]
	public void TrackFillMovesItsSectionToTheMarkerOnItsAxis ()
	{
		// Fifteen frames after the collision, section1 is partway along, with y between -6 and -4.
		// By 35 frames it sits exactly at (130, 0, 0).
		Run ("load Level1", "collide TrackFill body", "frames 15");
		Transform section = Find ("section1").transform;
		Assert.InRange (section.position.y, -6, -4);
		Run ("frames 20");
		Assert.Equal (new Vector3 (130, 0, 0), section.position);

		Run ("collide TrackFill2 body", "frames 35");
		Assert.Equal (new Vector3 (235, 0, 0), Find ("section2").transform.position);

		// Reloading gives a fresh TrackFill to change. With axisToMove set to "Y", section1 ends
		// at y -10 instead of 0.
		Run ("load Level1");
		Find ("TrackFill").GetComponent<TrackFill> ().axisToMove = "Y";
		Run ("collide TrackFill body", "frames 35");
		Assert.Equal (-10, Find ("section1").transform.position.y);
	}
}
