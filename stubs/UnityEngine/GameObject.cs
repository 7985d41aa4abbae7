// Stand-in for the Unity engine's scene objects, which are the host's and not rebuilt here:
// GameObject, its components, MonoBehaviour, Transform and Vector3, with only what the game calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		/// <summary>
		/// Any string is accepted here. Unity throws when a tag not defined in the project is set.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		/// <summary>A new object in the loaded scene.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// Only sets the flag here. Unity also runs OnEnable or OnDisable on the object's
			// scripts right away.
			active = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>Calls the method of that name on each script of the object.</summary>
		public void SendMessage (string methodName)
		{
			// A method that no script has is silently skipped here. Unity logs an error for that
			// by default.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToArray ())
				Engine.Call (behaviour, methodName);
		}

		public static GameObject Find (string name)
		{
			return Engine.Objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.Objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}

		/// <summary>The name and what the object shows.</summary>
		public override string ToString ()
		{
			return name + " " + string.Join (" ", components.Select (c => c.ToString ()).Where (s => s != ""));
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public override string ToString ()
		{
			return "";
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public bool isActiveAndEnabled
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}

		public void Invoke (string methodName, float time)
		{
			Engine.Schedule (this, methodName, time);
		}

		public static void Destroy (Component component)
		{
			// Removes the component at once, while Unity destroys it at the end of the current
			// frame.
			component.gameObject.components.Remove (component);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		/// <summary>The way the object faces.</summary>
		public Vector3 forward = new Vector3 (0, 0, 1);
		readonly List<Transform> children = new List<Transform> ();
		Transform mParent;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				mParent?.children.Remove (this);
				mParent = value;
				mParent?.children.Add (this);
			}
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		/// <summary>Turns the position about point, and the facing with it, by angle degrees about axis.</summary>
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			position = point + Rotate (position - point, axis.normalized, angle * Math.PI / 180);
			forward = Rotate (forward, axis.normalized, angle * Math.PI / 180);
		}

		static Vector3 Rotate (Vector3 v, Vector3 k, double radians)
		{
			float cos = (float)Math.Cos (radians), sin = (float)Math.Sin (radians);
			return v * cos + Vector3.Cross (k, v) * sin + k * (Vector3.Dot (k, v) * (1 - cos));
		}

		public override string ToString ()
		{
			return position.ToString ();
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up
		{
			get { return new Vector3 (0, 1, 0); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt (x * x + y * y + z * z); }
		}

		public Vector3 normalized
		{
			get { return magnitude > 0 ? this * (1 / magnitude) : this; }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static float Dot (Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}
}
