/*
 * Builds every scene and truck prefab from code and registers each builder with Engine under a
 * name; the order of AddScene calls fixes the build indices. Each builder creates GameObjects
 * through Make, which join whichever scene is loading. Box gives them colliders that
 * Physics.Raycast and mouse taps can hit. Texture places GUITextures by viewport fraction, and
 * MainCamera supplies the camera the raycasts start from. Register has to run before any scene is
 * loaded by name.
 */
using System;
using UnityEngine;

/// <summary>
/// The host's part that a Unity scene file would play: the build list, each scene's objects with
/// the scripts attached and their Inspector fields set, and the truck prefabs. Art is absent.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		// The build indices come out as Menu 0, SelectLevel 1, setting 2, vehicleselection 3,
		// LoadingScene 4 and Level1 to Level10 at 5 to 14.
		Engine.AddScene ("Menu", Menu);
		Engine.AddScene ("SelectLevel", SelectLevel);
		// Loading this scene clears every object and builds nothing in their place.
		Engine.AddScene ("setting", () => { });
		Engine.AddScene ("vehicleselection", VehicleSelection);
		Engine.AddScene ("LoadingScene", () => Texture ("Loading", 0, 0, 1280, 720).gameObject.AddComponent<Loading> ());
		// All ten levels share one builder, so they differ only in name and index.
		for (int i = 1; i <= 10; i++)
			Engine.AddScene ("Level" + i, Level);
		Engine.AddPrefab ("monsterbike", () => Truck ("monsterbike", false));
		// The name is declared inside the loop body so each closure keeps its own value; capturing
		// i would give 6 to every builder when it is called.
		for (int i = 2; i <= 5; i++) {
			string name = "monsterbike_truck" + i;
			bool variant = i == 5;
			Engine.AddPrefab (name, () => Truck (name, variant));
		}
	}

	static void Menu ()
	{
		Texture ("MenuBg", 0, 0, 1280, 720);
		Texture ("dummymenu", 0, 0, 1280, 480);
		Texture ("Title_2", 0, 0, 512, 256);
		foreach (string button in new[] { "PlayBtn", "SettingsBtn", "MGames", "store" })
			Texture (button, 0, 0, 200, 80);
		// Find succeeds because Texture has just created the active MGames object.
		GameObject.Find ("MGames").AddComponent<webmoregames> ();
		Texture ("LBoard", 0, 0, 100, 100);
		Texture ("Achivements", 0, 0, 100, 100);
		new GameObject ("MSMenu").AddComponent<MSMenu> ();
	}

	/// <summary>Tiles 8 units apart on a row at y 2; the camera sees x -2.7 to 18.7.</summary>
	static void SelectLevel ()
	{
		// With orthographicSize 6 at 1280 by 720 the view is 21.3 units wide. Tiles sit at x 0, 8,
		// 16, …, 72, so only Level1 to Level3 are in view.
		MainCamera (8, 0, -10);
		Levels levels = new GameObject ("LevelPicker").AddComponent<Levels> ();
		levels.prev = new GUIStyle { name = "prev" };
		levels.next = new GUIStyle { name = "next" };
		Texture ("home", 0.02f, 0.85f, 128, 128);
		GameObject row = Make ("Levels", null, 0, 2, 0);
		for (int i = 1; i <= 10; i++) {
			// The lock child has no collider, so a ray from the camera still reaches the tile's
			// own box.
			GameObject tile = Box (Make ("Level" + i, row, 8 * (i - 1), 0, 0), 4);
			if (i > 1)
				Make ("lock" + i, tile, 0, 0, -1);
		}
	}

	/// <summary>Trucks 30 units apart, truck1 in view; the buttons are boxes around it.</summary>
	static void VehicleSelection ()
	{
		// At 1280 by 720 the view spans x −10.7 to 10.7, so truck2 at x 30 is out of view.
		MainCamera (0, 0, -20);
		VehSelection menu = new GameObject ("VehSelection").AddComponent<VehSelection> ();
		menu.LockBtn = Make ("LockBtn", null, 0, 0, -5);
		menu.LevelLockInfo = Make ("LevelLockInfo", null, 0.5f, 0.2f, 0).AddComponent<GUIText> ();
		menu.Bikes = Make ("Bikes", null, 0, 0, 0);
		for (int i = 1; i <= 5; i++)
			Box (Make ("truck" + i, menu.Bikes, 30 * (i - 1), 0, 0), 6);
		// Tapping the centre of btn_prev means screen pixel x (−8/21.33+0.5)·1280 = 160 and y
		// (−3/12+0.5)·720 = 180. This button and btn_next also carry a GUITexture with its inset
		// left at the default.
		Box (Make ("btn_prev", null, -8, -3, 0), 2).AddComponent<GUITexture> ();
		Box (Make ("btn_next", null, 8, -3, 0), 2).AddComponent<GUITexture> ();
		Box (Make ("btn_home", null, -8, 4, 0), 2);
		Box (Make ("btn_play", null, 8, 4, 0), 2);
		// The tag lets FindWithTag locate this object.
		Make ("bikeround", null, 0, -4, 0).tag = "bikeround";
	}

	/// <summary>The camera starts right of playerPoint; the triggers lie along the track.</summary>
	static void Level ()
	{
		Make ("playerPoint", null, 0, 2, 0);
		camer view = MainCamera (100, 12, -35).AddComponent<camer> ();
		view.isLevelStart = true;
		view.CameraPos = Make ("CameraPos", null, 10, 12, -35).transform;
		view.pauseStyle = new GUIStyle { name = "pause" };
		view.SkipStyle = new GUIStyle { name = "skip" };
		// A width and height of 0 leave these insets empty. Only helpClose gets a real rect: at
		// 1280 by 720 it covers x 1088 to 1152 and y 540 to 604.
		Texture ("pauseScreen", 0.25f, 0.25f, 0, 0);
		// These scripts sit on GUITexture objects, so Engine's mouse lookup delivers OnMouseDown
		// and OnMouseUp to them.
		Texture ("Acceleration", 0.85f, 0.05f, 0, 0).gameObject.AddComponent<accelarate> ();
		Texture ("back", 0.7f, 0.05f, 0, 0);
		Texture ("tiltleft", 0.02f, 0.05f, 0, 0).gameObject.AddComponent<tiltleft> ();
		Texture ("tiltright", 0.15f, 0.05f, 0, 0).gameObject.AddComponent<tiltrigth> ();
		Texture ("helpScreen", 0.08f, 0.1f, 0, 0);
		Texture ("helpClose", 0.85f, 0.75f, 64, 64);
		Texture ("savePointText", 0.8f, 0.6f, 0, 0);
		Make ("Time", null, 0.05f, 0.95f, 0).AddComponent<GUIText> ();
		Make ("speed", null, 0.05f, 0.9f, 0).AddComponent<GUIText> ();
		string[] triggers = { "cam1", "SavePoint1", "circle", "SavePoint2", "cam2", "Finish" };
		for (int i = 0; i < triggers.Length; i++)
			Box (Make (triggers [i], null, 50 * (i + 1), 0, 0), 4);
		TrackFill fill = Box (Make ("TrackFill", null, 120, 0, 0), 4).AddComponent<TrackFill> ();
		fill.axisToMove = "y";
		// section1 starts 10 units below marker1 on y, the axis set above. section2 likewise
		// starts 10 units from marker2 on x.
		fill.objectToMove = Make ("section1", null, 130, -10, 0);
		fill.refObject = Make ("marker1", null, 130, 0, 0);
		TrackFill2 fill2 = Box (Make ("TrackFill2", null, 220, 0, 0), 4).AddComponent<TrackFill2> ();
		fill2.axisToMove = "x";
		fill2.objectToMove = Make ("section2", null, 225, 0, 0);
		fill2.refObject = Make ("marker2", null, 235, 0, 0);
	}

	/// <summary>The body carries the drive script: bikemove_3 for truck5, else bikemove.</summary>
	static GameObject Truck (string name, bool variant)
	{
		GameObject root = new GameObject (name);
		GameObject body = Make ("body", root, 0, 0, 0);
		// Setting the mass replaces the default of 1.
		body.AddComponent<Rigidbody> ().mass = 1000;
		body.AddComponent<Motorcycle_Controller> ();
		// With dynamic, the field assignments below are bound by name at run time. Both bikemove
		// and bikemove_3 must therefore declare frontwheel, rearwheel and gearratio.
		dynamic drive = variant ? (MonoBehaviour)body.AddComponent<bikemove_3> () : body.AddComponent<bikemove> ();
		drive.frontwheel = Make ("frontwheel", body, 1.5f, -1, 0).AddComponent<WheelCollider> ();
		drive.rearwheel = Make ("rearwheel", body, -1.5f, -1, 0).AddComponent<WheelCollider> ();
		drive.gearratio = new float[] { 4, 3, 2.5f, 2, 1.5f, 1 };
		body.AddComponent<camTrigger> ();
		body.AddComponent<BodyTriggerCs> ();
		return root;
	}

	/// <summary>At (x, y, z) local to parent, or in the world without one.</summary>
	static GameObject Make (string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject (name);
		// The parent is set before localPosition. The parent setter keeps the world position, so
		// setting the coordinates first would turn them into world coordinates.
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	static GameObject Box (GameObject go, float size)
	{
		// The box is centred on the object with equal sides; Physics.Raycast tests against it.
		go.AddComponent<Collider> ().size = new Vector3 (size, size, size);
		return go;
	}

	/// <summary>At viewport (x, y), authored width by height pixels.</summary>
	static GUITexture Texture (string name, float x, float y, float width, float height)
	{
		// For example, home at (0.02, 0.85) starts at pixel (25.6, 612) on a 1280 by 720 screen.
		GUITexture texture = Make (name, null, x, y, 0).AddComponent<GUITexture> ();
		texture.pixelInset = new Rect (0, 0, width, height);
		return texture;
	}

	static GameObject MainCamera (float x, float y, float z)
	{
		GameObject go = Make ("Main Camera", null, x, y, z);
		go.tag = "MainCamera";
		// The view is 12 units high and 12 × Screen.width / Screen.height wide.
		go.AddComponent<Camera> ().orthographicSize = 6;
		return go;
	}
}
