using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep their state in statics.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine with the start's scenes registered, and drives them with
/// the typed commands of the start.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset ();
		Scenes.Register ();
		Levels.levelname = null;
		Loading.levelName = "";
		VehSelection.selectedbike = "truck1";
		VehSelection.fromvehicle = false;
		camer.camDelay = 2;
		camer.savePoint1 = camer.savePoint2 = camer.gamePause = false;
		camer.gameActive = 0;
		bikemove.levecompletecheck = bikemove_3.levecompletecheck = 1;
		BodyTriggerCs.cameraName = null;
		camTrigger.iscirclepoint = false;
	}

	protected static string Scene { get { return Application.loadedLevelName; } }

	protected static void Run (params string[] lines)
	{
		foreach (string line in lines)
			Session.Run (line);
	}

	/// <summary>What the lines print.</summary>
	protected static string Output (params string[] lines)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			Run (lines);
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	protected static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	/// <summary>Active or not.</summary>
	protected static GameObject Any (string name)
	{
		return Engine.Objects.Find (go => go.name == name);
	}

	/// <summary>A tap in the middle of a GUITexture.</summary>
	protected static string At (string texture)
	{
		Rect r = Find (texture).guiTexture.GetScreenRect ();
		return Tap (r.x + r.width / 2, r.y + r.height / 2);
	}

	/// <summary>A tap in the middle of a GUI button of the last frame, by label or style.</summary>
	protected static string Button (string labelOrStyle)
	{
		Rect r = Engine.Buttons.Find (b => b.label == labelOrStyle || b.style == labelOrStyle).rect;
		return Tap (r.x + r.width / 2, Screen.height - r.y - r.height / 2);
	}

	protected static bool Shown (string label)
	{
		return Engine.Buttons.Exists (b => b.label == label || b.style == label);
	}

	protected static string Tap (float x, float y)
	{
		return FormattableString.Invariant ($"tap {x} {y}");
	}

	protected static string Pref (string key, int value)
	{
		return "pref " + key + " " + value;
	}
}
