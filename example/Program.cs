using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does the engine's part. It loads MainMenuScene, or the scene named as its argument,
/// then plays the commands read from standard input, one a line.
/// </summary>
public static class Program
{
	const float FrameTime = 1 / 30f;

	static void Main (string[] args)
	{
		Scenes.Register ();
		Engine.LoadScene (args.Length > 0 ? args [0] : "MainMenuScene");
		string line;
		while ((line = Console.ReadLine ()) != null)
			Execute (line);
	}

	public static void Execute (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words [0] : "";
		string name = words.Length > 1 ? words [1] : "";
		string value = words.Length > 2 ? words [2] : "";
		GameObject placed = Engine.Objects.FirstOrDefault (o => o.name == name);
		FieldInfo flag = typeof (StaticVariables).GetField (name, BindingFlags.Public | BindingFlags.Static);
		switch (command)
		{
			case "tap" when GameObject.Find (name) is GameObject touched:
				Engine.Touch (touched);
				Engine.Frame (FrameTime);
				break;
			case "key" when Enum.TryParse (name, out KeyCode key):
				Engine.PressKey (key);
				Engine.Frame (FrameTime);
				break;
			case "wait" when float.TryParse (name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
				for (int frame = 0; frame < Math.Round (seconds / FrameTime); frame++)
					Engine.Frame (FrameTime);
				break;
			// What this code's missing screens do: the objective's OK, the HUD's pause button.
			case "show" when placed != null:
				placed.SetActive (true);
				break;
			case "hide" when placed != null:
				placed.SetActive (false);
				break;
			// What the gameplay outside this code sets.
			case "set" when flag != null:
				try
				{
					flag.SetValue (null, Convert.ChangeType (value, flag.FieldType, CultureInfo.InvariantCulture));
				}
				catch (FormatException)
				{
					Console.WriteLine ("unknown value: " + line);
				}
				break;
			case "load" when name != "":
				Engine.LoadScene (name);
				break;
			case "look":
				foreach (GameObject shown in Engine.Objects.Where (o => o.activeInHierarchy))
					Console.WriteLine ("  " + shown);
				break;
			default:
				Console.WriteLine ("unknown command or name: " + line);
				break;
		}
	}
}
