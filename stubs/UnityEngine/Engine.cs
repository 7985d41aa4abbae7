// Stand-in for the Unity engine, which is a host and not rebuilt here: the player loop that keeps the
// loaded scene's objects, builds scenes from the list that the start registers in build order, runs
// frames (Awake, Start, touches and keys, Update, Invoke) and prints what a player sees and hears;
// and the engine's static classes that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The loaded scene's objects, in the order they were made.</summary>
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		internal static readonly List<string> sceneNames = new List<string> ();
		static readonly List<Action> sceneBuilders = new List<Action> ();
		static readonly List<Invocation> invocations = new List<Invocation> ();
		static readonly List<GameObject> touches = new List<GameObject> ();
		internal static KeyCode? keyDown;
		internal static string pendingScene;
		internal static int loadedLevel = -1;

		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		public static void AddScene (string name, Action build)
		{
			sceneNames.Add (name);
			sceneBuilders.Add (build);
		}

		/// <summary>Drops the loaded scene's objects, then builds the named one and wakes it.</summary>
		public static void LoadScene (string name)
		{
			int index = sceneNames.IndexOf (name);
			if (index < 0)
			{
				Console.WriteLine ("no scene " + name + " in the build");
				return;
			}
			Objects.Clear ();
			invocations.Clear ();
			touches.Clear ();
			loadedLevel = index;
			Console.WriteLine ("scene " + name);
			sceneBuilders [index] ();
			Wake ();
		}

		/// <summary>A touch down and up on the object, delivered in the next frame.</summary>
		public static void Touch (GameObject touched)
		{
			touches.Add (touched);
		}

		/// <summary>A key that goes down in the next frame.</summary>
		public static void PressKey (KeyCode key)
		{
			keyDown = key;
		}

		/// <summary>One frame of the given length, scaled by Time.timeScale; a level loaded in it is built at its end.</summary>
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Wake ();
			foreach (GameObject touched in touches.ToArray ())
			{
				BoxCollider collider = touched.GetComponent<BoxCollider> ();
				if (touched.activeInHierarchy && collider != null && collider.enabled)
				{
					touched.SendMessage ("OnMouseDown");
					touched.SendMessage ("OnMouseUpAsButton");
				}
			}
			touches.Clear ();
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (behaviour.started && behaviour.isActiveAndEnabled)
					Call (behaviour, "Update");
			keyDown = null;
			foreach (Invocation invocation in invocations.ToArray ())
			{
				invocation.time -= Time.deltaTime;
				if (invocation.time <= 0)
				{
					invocations.Remove (invocation);
					Call (invocation.target, invocation.method);
				}
			}
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene (name);
			}
		}

		internal static void Schedule (MonoBehaviour target, string method, float time)
		{
			invocations.Add (new Invocation { target = target, method = method, time = time });
		}

		/// <summary>Awake for each behaviour first active, then Start for each not yet started.</summary>
		static void Wake ()
		{
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (!behaviour.awake && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.awake = true;
					Call (behaviour, "Awake");
				}
			foreach (MonoBehaviour behaviour in Behaviours ())
				if (behaviour.awake && !behaviour.started && behaviour.isActiveAndEnabled)
				{
					behaviour.started = true;
					Call (behaviour, "Start");
				}
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return Objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		/// <summary>Calls a script's method by name, private ones included, as the engine does.</summary>
		internal static void Call (object target, string method)
		{
			MethodInfo info = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			info?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keyDown == key;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	/// <summary>Saved values, kept for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			values.TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Application
	{
		public static int loadedLevel
		{
			get { return Engine.loadedLevel; }
		}

		public static void LoadLevel (string name)
		{
			Engine.pendingScene = name;
		}

		public static void LoadLevel (int index)
		{
			Engine.pendingScene = Engine.sceneNames [index];
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open " + url);
		}
	}

	public static class Resources
	{
		/// <summary>A file of that name in the Resources folder beside the program, or null.</summary>
		public static object Load (string path, Type systemTypeInstance)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			if (Directory.Exists (folder) && Directory.GetFiles (folder, path + ".*").Length > 0)
				return new Texture { name = path };
			return null;
		}
	}
}
