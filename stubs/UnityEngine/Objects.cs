// Stand-in for the Unity engine (not the engine itself): objects and components, written from the
// game's scripts. No physics simulation and no rendering: the host sets what those would report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		/// <summary>Puts a prefab from Resources.Load into the scene and wakes its scripts at once.</summary>
		public static Object Instantiate (Object original)
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject prefab = (GameObject)original;
			prefab.name += "(Clone)";
			Engine.Attach (prefab);
			return prefab;
		}

		public static void Destroy (Object obj)
		{
			Component component = obj as Component;
			if (component != null)
				component.gameObject.components.Remove (component);
			else
				Engine.Detach ((GameObject)obj);
			obj.destroyed = true;
		}
	}

	public class Font : Object
	{
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		/// <summary>A new object joins the loaded scene, as in Unity.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component component in components)
				if (component is T)
					return component as T;
			return null;
		}

		public List<T> GetComponents<T> () where T : class
		{
			List<T> found = new List<T> ();
			foreach (Component component in components)
				if (component is T)
					found.Add (component as T);
			return found;
		}

		/// <summary>The first active object of that name in the scene, else null.</summary>
		public static GameObject Find (string name)
		{
			return Engine.objects.Find (go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.objects.Find (go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine> ();

		/// <summary>Runs the routine up to its first yield now; the player loop resumes it.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine (routine);
			coroutines.Add (coroutine);
			coroutine.Step (this);
		}

		public void StartCoroutine (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine ((IEnumerator)method.Invoke (this, null));
		}

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>A started routine and when it may go on.</summary>
	public class Coroutine
	{
		readonly IEnumerator routine;
		int resumeFrame;
		float resumeTime;

		internal Coroutine (IEnumerator routine)
		{
			this.routine = routine;
		}

		internal bool Ready { get { return Engine.frameCount >= resumeFrame && Time.time >= resumeTime; } }

		internal void Step (MonoBehaviour owner)
		{
			if (!routine.MoveNext ()) {
				owner.coroutines.Remove (this);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeFrame = Engine.frameCount + 1;
			resumeTime = wait == null ? 0 : Time.time + wait.seconds;
		}
	}

	/// <summary>World position is the parent's position plus the local one; parent rotation and
	/// scale are not applied.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>Keeps the world position, as Unity does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		/// <summary>Turns the transform about a world axis through its own position.</summary>
		public void RotateAround (Vector3 axis, float angle)
		{
			rotation = Quaternion.AngleAxis (angle, axis) * rotation;
		}
	}

	/// <summary>A screen image placed by its viewport position plus a pixel inset.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>In pixels, y from the bottom as Input.mousePosition.</summary>
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
		public int fontSize;
	}

	/// <summary>Orthographic, looking along +z; its rotation is not applied.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject found = GameObject.FindWithTag ("MainCamera");
				return found == null ? null : found.GetComponent<Camera> ();
			}
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 cam = transform.position;
			Vector3 origin = new Vector3 (
				cam.x + (position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				cam.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize,
				cam.z);
			return new Ray (origin, new Vector3 (0, 0, 1));
		}
	}

	/// <summary>A box of the given size centred on the object.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	/// <summary>rpm is what the host says the wheel turns at; the torques are read by the host.</summary>
	public class WheelCollider : Collider
	{
		public float rpm;
		public float motorTorque;
		public float brakeTorque;
	}

	/// <summary>velocity and angularVelocity are set by the host; the forces and torques added in
	/// a frame are summed for the host to read.</summary>
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 force;
		public Vector3 relativeTorque;

		public void AddForce (Vector3 force)
		{
			this.force = this.force + force;
		}

		public void AddRelativeTorque (float x, float y, float z)
		{
			relativeTorque = relativeTorque + new Vector3 (x, y, z);
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}
}
