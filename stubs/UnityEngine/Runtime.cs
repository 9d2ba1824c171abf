// Stand-in for the Unity engine (not the engine itself): screen, time, input, saved preferences,
// resources, scene loading, GUI buttons and box raycasts, written from the game's scripts. The host
// (example/, the tests) sets the screen size and the input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	/// <summary>A frame lasts 1/30 s of unscaled time.</summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		static bool mouseHeld;
		static bool mouseWasHeld;
		static bool mouseDown;
		internal static bool mouseUp;
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static HashSet<KeyCode> keysBefore = new HashSet<KeyCode> ();
		static HashSet<KeyCode> keysLastFrame = new HashSet<KeyCode> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static bool GetMouseButton (int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown (KeyCode key) { return keysLastFrame.Contains (key) && !keysBefore.Contains (key); }
		public static bool GetKeyUp (KeyCode key) { return !keysLastFrame.Contains (key) && keysBefore.Contains (key); }

		public static float GetAxis (string axisName)
		{
			float value;
			return axes.TryGetValue (axisName, out value) ? value : 0;
		}

		// What the host holds down; the frame that follows sees the change.
		public static void SetMouseButton (bool held) { mouseHeld = held; }
		public static void SetAxis (string axisName, float value) { axes [axisName] = value; }

		public static void SetKey (KeyCode key, bool held)
		{
			if (held)
				keys.Add (key);
			else
				keys.Remove (key);
		}

		internal static void NextFrame ()
		{
			mouseDown = mouseHeld && !mouseWasHeld;
			mouseUp = !mouseHeld && mouseWasHeld;
			mouseWasHeld = mouseHeld;
			keysBefore = keysLastFrame;
			keysLastFrame = new HashSet<KeyCode> (keys);
		}

		internal static void Reset ()
		{
			mouseHeld = mouseWasHeld = mouseDown = mouseUp = false;
			mousePosition = acceleration = new Vector3 ();
			keys.Clear ();
			keysBefore.Clear ();
			keysLastFrame.Clear ();
			axes.Clear ();
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> ();

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void SetString (string key, string value) { values [key] = value; }

		public static int GetInt (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key)
		{
			object value;
			return values.TryGetValue (key, out value) && value is string ? (string)value : "";
		}

		public static void DeleteAll () { values.Clear (); }
	}

	public static class Resources
	{
		/// <summary>A new prefab from the builder the host registered under that name, else null.</summary>
		public static Object Load (string path)
		{
			Func<GameObject> build;
			if (!Engine.prefabs.TryGetValue (path, out build))
				return null;
			GameObject prefab = build ();
			Engine.Detach (prefab);
			return prefab;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Takes effect at the end of the frame; the last call of a frame wins.</summary>
		public static void LoadLevel (string name)
		{
			int index = Engine.scenes.FindIndex (scene => scene.Key == name);
			if (index < 0)
				Console.WriteLine ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				Engine.pendingLevel = index;
		}

		public static void LoadLevel (int index)
		{
			if (index < 0 || index >= Engine.scenes.Count)
				Console.WriteLine ("Level " + index + " couldn't be loaded because it has not been added to the build settings.");
			else
				Engine.pendingLevel = index;
		}

		public static float GetStreamProgressForLevel (string levelName)
		{
			return Engine.scenes.Exists (scene => scene.Key == levelName) ? 1 : 0;
		}

		/// <summary>There is no web page to run it in, so it is printed.</summary>
		public static void ExternalEval (string script)
		{
			Console.WriteLine ("ExternalEval: " + script);
		}
	}

	public static class GUI
	{
		public static bool Button (Rect position, string text)
		{
			return Button (position, text, null);
		}

		/// <summary>The rect is measured from the top left. True in the frame mouse button 0 goes
		/// down inside it.</summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Engine.buttons.Add (new Engine.Button (text, style == null ? "" : style.name, position));
			Vector3 mouse = Input.mousePosition;
			return Input.GetMouseButtonDown (0) && position.Contains (new Vector2 (mouse.x, Screen.height - mouse.y));
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);

		public static bool Raycast (Ray ray, out RaycastHit hitInfo)
		{
			return Raycast (ray, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest active collider box that the ray crosses within maxDistance.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			float nearest = maxDistance;
			foreach (GameObject go in Engine.objects) {
				if (!go.activeInHierarchy)
					continue;
				foreach (Collider box in go.GetComponents<Collider> ()) {
					float enter = 0;
					float exit = nearest;
					Vector3 centre = go.transform.position;
					for (int axis = 0; axis < 3 && enter <= exit; axis++) {
						float low = centre [axis] - box.size [axis] / 2 - ray.origin [axis];
						float high = centre [axis] + box.size [axis] / 2 - ray.origin [axis];
						float d = ray.direction [axis];
						if (d == 0) {
							if (low > 0 || high < 0)
								exit = -1;
							continue;
						}
						enter = Math.Max (enter, Math.Min (low / d, high / d));
						exit = Math.Min (exit, Math.Max (low / d, high / d));
					}
					if (enter <= exit) {
						nearest = enter;
						hitInfo.transform = go.transform;
					}
				}
			}
			return hitInfo.transform != null;
		}
	}
}
