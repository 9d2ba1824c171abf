// Replacement for the iTween tweening library (not the library itself), written from the game's
// calls: MoveTo, FadeTo and ScaleTo with "time" and "delay" in scaled seconds. "easetype" is
// accepted and not modelled: every tween is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from;
	Vector3 to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	/// <summary>World position; keys x, y and z are each optional.</summary>
	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }

	/// <summary>Alpha of the object's GUITexture colour.</summary>
	public static void FadeTo (GameObject target, Hashtable args) { Launch (target, "fade", args); }

	/// <summary>localScale; keys x, y and z are each optional.</summary>
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }

	/// <summary>A new tween replaces a running one of the same kind on that object.</summary>
	static void Launch (GameObject target, string kind, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween> ())
			if (running.kind == kind)
				Destroy (running);
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
	}

	float Number (string key, float fallback)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : fallback;
	}

	Vector3 Value {
		get {
			if (kind == "move")
				return transform.position;
			if (kind == "scale")
				return transform.localScale;
			return new Vector3 (guiTexture.color.a, 0, 0);
		}
		set {
			if (kind == "move")
				transform.position = value;
			else if (kind == "scale")
				transform.localScale = value;
			else
				guiTexture.color = new Color (guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, value.x);
		}
	}

	/// <summary>Once the delay is over, moves the value from where it is then to the target over
	/// the time, and removes itself at the end.</summary>
	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Number ("delay", 0);
		if (elapsed < delay)
			return;
		if (!begun) {
			begun = true;
			from = Value;
			to = kind == "fade" ? new Vector3 (Number ("alpha", 0), 0, 0) : new Vector3 (Number ("x", from.x), Number ("y", from.y), Number ("z", from.z));
		}
		float time = Number ("time", 1);
		float t = time > 0 ? (elapsed - delay) / time : 1;
		Value = Vector3.Lerp (from, to, t);
		if (t >= 1)
			Destroy (this);
	}
}
