/*
 * Drives the game from text commands. Main fixes the culture, registers the scenes, then hands
 * each line of input to Run until input ends. Run dispatches on the first word: it sets Screen,
 * Input, PlayerPrefs or object state, steps Engine.Frame, or prints the state through Show.
 * Missing arguments, parse failures and missing objects all end as exceptions, which Run prints.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The console host: registers the scenes, then reads commands from standard input, one a line,
/// and plays them through the game's scripts. README.md lists the commands.
/// </summary>
public static class Session
{
	public static void Main ()
	{
		// Show builds text partly through string concatenation, which formats by the current
		// culture; the invariant culture keeps decimal points as dots.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	/// <summary>One command; a wrong one prints an error line and the session goes on.</summary>
	public static void Run (string line)
	{
		// Everything after # is dropped, and null separators split on any whitespace. For example,
		// "tap 100 200 # go" gives tap, 100, 200.
		string[] w = line.Split ('#') [0].Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// Missing arguments throw IndexOutOfRangeException, and the catch below reports it.
		try {
			switch (w [0]) {
			case "screen":
				Screen.width = int.Parse (w [1]);
				Screen.height = int.Parse (w [2]);
				break;
			case "pref":
				int number;
				// "pref Score 12" is stored as an int and "pref name x" as a string.
				// PlayerPrefs.GetInt returns 0 for a value stored as a string, so the stored type
				// matters.
				if (int.TryParse (w [2], out number))
					PlayerPrefs.SetInt (w [1], number);
				else
					PlayerPrefs.SetString (w [1], w [2]);
				break;
			case "load":
				Engine.Load (w [1]);
				// One frame runs Start for the new scene's scripts.
				Engine.Frame ();
				break;
			case "frames":
				Frames (int.Parse (w [1]));
				break;
			case "tap":
			case "hold":
				// A tap takes two frames. The first frame sees the press edge (OnMouseDown,
				// GUI.Button true), and the second frame sees the release (OnMouseUp). A hold of N
				// frames takes N+1 frames, and only its first frame sees the press.
				Input.mousePosition = new Vector3 (Number (w [1]), Number (w [2]), 0);
				Input.SetMouseButton (true);
				Frames (w [0] == "tap" ? 1 : int.Parse (w [3]));
				Input.SetMouseButton (false);
				Frames (1);
				break;
			case "key":
				if (w [2] != "down" && w [2] != "up")
					throw new ArgumentException ("say down or up");
				// Enum.Parse is case-sensitive. The new key state shows in GetKeyDown from the
				// next frame.
				Input.SetKey ((KeyCode)Enum.Parse (typeof (KeyCode), w [1]), w [2] == "down");
				break;
			case "axis":
				Input.SetAxis (w [1], Number (w [2]));
				break;
			case "tilt":
				Input.acceleration = Vector (w, 1);
				break;
			case "rpm":
				// Only the first WheelCollider on the object is set.
				Find (w [1]).GetComponent<WheelCollider> ().rpm = Number (w [2]);
				break;
			case "velocity":
				Find (w [1]).rigidbody.velocity = Vector (w, 2);
				break;
			case "move":
				Find (w [1]).transform.position = Vector (w, 2);
				break;
			case "enter":
				// The second object must carry a Collider, otherwise the script receives null.
				Engine.Send (Find (w [1]), "OnTriggerEnter", Find (w [2]).GetComponent<Collider> ());
				break;
			case "collide":
				Engine.Send (Find (w [1]), "OnCollisionEnter", new Collision { gameObject = Find (w [2]) });
				break;
			case "show":
				Show ();
				break;
			default:
				throw new ArgumentException ("unknown command");
			}
		} catch (Exception e) {
			Console.WriteLine ("error: " + line.Trim () + ": " + e.Message);
		}
	}

	/// <summary>
	/// A count of zero or less runs no frames.
	/// </summary>
	static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	/// <summary>
	/// Only active objects are found; among several with the same name, the first created wins.
	/// </summary>
	static GameObject Find (string name)
	{
		GameObject go = GameObject.Find (name);
		if (go == null)
			throw new ArgumentException ("no active object " + name);
		return go;
	}

	static float Number (string text)
	{
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static Vector3 Vector (string[] w, int first)
	{
		return new Vector3 (Number (w [first]), Number (w [first + 1]), Number (w [first + 2]));
	}

	static string Text (object value)
	{
		if (value is Vector3) {
			Vector3 v = (Vector3)value;
			return "(" + Text (v.x) + ", " + Text (v.y) + ", " + Text (v.z) + ")";
		}
		if (value is Vector2) {
			Vector2 v = (Vector2)value;
			return "(" + Text (v.x) + ", " + Text (v.y) + ")";
		}
		// For example, 1.23456 prints as 1.235 and 2.0 prints as 2.
		return value is float ? ((float)value).ToString ("0.###", CultureInfo.InvariantCulture) : value + "";
	}

	/// <summary>The scene, time, active objects with what they show, the GUI buttons of the last
	/// frame and the saved preferences.</summary>
	static void Show ()
	{
		Console.WriteLine ("scene " + Application.loadedLevelName + " time " + Text (Time.time) + " timeScale " + Text (Time.timeScale));
		foreach (GameObject go in Engine.Objects) {
			// Objects under an inactive parent are skipped as well.
			if (!go.activeInHierarchy)
				continue;
			string line = go.name + " " + Text (go.transform.position);
			GUITexture texture = go.guiTexture;
			if (texture != null)
				line += " rect " + texture.GetScreenRect () + " alpha " + Text (texture.color.a) + " enabled " + texture.enabled;
			if (go.guiText != null)
				line += " text \"" + go.guiText.text + "\"";
			foreach (WheelCollider wheel in go.GetComponents<WheelCollider> ())
				line += " motorTorque " + Text (wheel.motorTorque) + " brakeTorque " + Text (wheel.brakeTorque);
			Console.WriteLine (line);
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour> ()) {
				line = "  " + script.GetType ().Name;
				foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
					Type type = field.FieldType;
					// Static fields, object references and arrays are left out.
					if (type.IsPrimitive || type == typeof (string) || type == typeof (Vector3) || type == typeof (Vector2))
						line += " " + field.Name + "=" + Text (field.GetValue (script));
				}
				Console.WriteLine (line);
			}
		}
		// This lists the buttons drawn by the last frame's OnGUI, since Frame clears the list
		// before OnGUI runs.
		foreach (Engine.Button button in Engine.Buttons)
			Console.WriteLine ("button \"" + button.label + "\" " + button.style + " " + button.rect);
		// Preferences print in key order, as they are kept in a SortedDictionary.
		foreach (var pref in Engine.Prefs)
			Console.WriteLine ("pref " + pref.Key + " = " + pref.Value);
	}
}
