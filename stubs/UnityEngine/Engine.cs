// Stand-in for the Unity engine (not the engine itself): the player loop. The host registers the
// scenes of the build list and the prefabs, loads a scene and runs frames; it can send the messages
// that physics would send.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>A GUI.Button drawn in the last frame.</summary>
		public class Button
		{
			public readonly string label;
			public readonly string style;
			public readonly Rect rect;

			public Button (string label, string style, Rect rect)
			{
				this.label = label;
				this.style = style;
				this.rect = rect;
			}
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>> ();
		internal static readonly List<Button> buttons = new List<Button> ();
		internal static int pendingLevel = -1;
		internal static int frameCount;
		static GameObject pressed;

		public static List<GameObject> Objects { get { return new List<GameObject> (objects); } }
		public static List<Button> Buttons { get { return new List<Button> (buttons); } }
		public static SortedDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

		/// <summary>Scenes take build indices in the order they are added.</summary>
		public static void AddScene (string name, Action build)
		{
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		public static void AddPrefab (string name, Func<GameObject> build)
		{
			prefabs [name] = build;
		}

		/// <summary>No scenes, objects, preferences or input; time at 0.</summary>
		public static void Reset ()
		{
			objects.Clear ();
			scenes.Clear ();
			prefabs.Clear ();
			buttons.Clear ();
			PlayerPrefs.DeleteAll ();
			Input.Reset ();
			pendingLevel = -1;
			frameCount = 0;
			pressed = null;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Screen.width = 1280;
			Screen.height = 720;
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
		}

		/// <summary>Application.LoadLevel, carried out now rather than at the end of a frame.</summary>
		public static void Load (string name)
		{
			Application.LoadLevel (name);
			LoadPending ();
		}

		/// <summary>One frame: mouse messages, Start, Update, coroutines, LateUpdate, OnGUI, then a
		/// pending scene load.</summary>
		public static void Frame ()
		{
			frameCount++;
			Time.deltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			Input.NextFrame ();
			foreach (GameObject go in objects)
				foreach (Rigidbody body in go.GetComponents<Rigidbody> ())
					body.force = body.relativeTorque = new Vector3 ();
			if (Input.GetMouseButtonDown (0)) {
				pressed = UnderMouse ();
				Send (pressed, "OnMouseDown", null);
			}
			if (Input.mouseUp) {
				Send (pressed, "OnMouseUp", null);
				pressed = null;
			}
			foreach (MonoBehaviour script in Scripts ())
				if (!script.started && Live (script)) {
					script.started = true;
					Call (script, "Start", null);
				}
			Broadcast ("Update");
			foreach (MonoBehaviour script in Scripts ())
				foreach (Coroutine coroutine in script.coroutines.ToArray ())
					if (coroutine.Ready && Live (script))
						coroutine.Step (script);
			Broadcast ("LateUpdate");
			buttons.Clear ();
			Broadcast ("OnGUI");
			LoadPending ();
		}

		/// <summary>What a physics engine would send (OnTriggerEnter, OnCollisionEnter) to the
		/// scripts of one object.</summary>
		public static void Send (GameObject target, string message, object argument)
		{
			if (target == null)
				return;
			foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour> ())
				if (Live (script))
					Call (script, message, argument);
		}

		internal static void Attach (GameObject root)
		{
			List<GameObject> tree = Tree (root);
			objects.AddRange (tree);
			Awake (tree);
		}

		internal static void Detach (GameObject root)
		{
			foreach (GameObject go in Tree (root))
				objects.Remove (go);
		}

		static void LoadPending ()
		{
			if (pendingLevel < 0)
				return;
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear ();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes [index].Key;
			Console.WriteLine ("loaded " + scenes [index].Key);
			scenes [index].Value ();
			Awake (new List<GameObject> (objects));
		}

		static void Awake (List<GameObject> scene)
		{
			foreach (GameObject go in scene)
				foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour> ())
					if (!script.awoken && go.activeInHierarchy) {
						script.awoken = true;
						Call (script, "Awake", null);
					}
		}

		static List<GameObject> Tree (GameObject root)
		{
			List<GameObject> tree = new List<GameObject> { root };
			foreach (Transform child in root.transform.children)
				tree.AddRange (Tree (child.gameObject));
			return tree;
		}

		static List<MonoBehaviour> Scripts ()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject go in objects)
				scripts.AddRange (go.GetComponents<MonoBehaviour> ());
			return scripts;
		}

		static bool Live (MonoBehaviour script)
		{
			return !script.destroyed && !script.gameObject.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		static void Broadcast (string message)
		{
			foreach (MonoBehaviour script in Scripts ())
				if (script.started && Live (script))
					Call (script, message, null);
		}

		/// <summary>An enabled GUITexture under the mouse (the nearest by z), else the collider
		/// under the ray from the main camera.</summary>
		static GameObject UnderMouse ()
		{
			GameObject found = null;
			foreach (GameObject go in objects) {
				GUITexture texture = go.guiTexture;
				if (texture != null && texture.enabled && go.activeInHierarchy && texture.GetScreenRect ().Contains (Input.mousePosition)
					&& (found == null || go.transform.position.z > found.transform.position.z))
					found = go;
			}
			RaycastHit hit;
			if (found == null && Camera.main != null && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit))
				found = hit.transform.gameObject;
			return found;
		}

		/// <summary>Finds the message by name on the script, private ones included. An exception
		/// is printed and play goes on, as in Unity's console.</summary>
		static void Call (MonoBehaviour script, string message, object argument)
		{
			MethodInfo method = script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (script, method.GetParameters ().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
			}
		}
	}
}
