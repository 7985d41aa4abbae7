/*
 * Builds each of the game's four scenes in code and registers the builders with Engine in build
 * order. Engine.LoadScene clears the old scene and calls a builder. Each GameObject constructed
 * here joins the loaded scene by itself. Scripts get their fields wired before Engine wakes them,
 * because Awake and Start run only after the builder returns. Make, Place and Button are the
 * shared helpers, and HudCamera goes into every scene.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's scenes in build order, each built in code as its scene file would hold it: the
/// scripts attached, their public fields wired, the objects named and tagged as the scripts look
/// them up.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		// The order of these calls fixes each scene's index: MainMenuScene 0, ModeSelection 1,
		// LevelSelection 2, Levels 3. Application.loadedLevel reports this index and
		// LoadLevel(int) looks it up.
		Engine.AddScene ("MainMenuScene", MainMenuScene);
		// The mode screen's own script is not part of this code.
		Engine.AddScene ("ModeSelection", () => HudCamera ());
		Engine.AddScene ("LevelSelection", LevelSelection);
		Engine.AddScene ("Levels", Levels);
	}

	/// <summary>
	/// The parent is set through the transform so that a child counts as inactive while its parent
	/// is, since activeInHierarchy walks up the parents.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject made = new GameObject (name);
		made.tag = tag;
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	static GameObject Place (GameObject placed, float x, float y, float z)
	{
		placed.transform.position = new Vector3 (x, y, z);
		return placed;
	}

	/// <summary>
	/// Engine.Frame delivers a touch only to an object with an enabled BoxCollider, and
	/// DialogButton turns that touch into its click events, so a button needs both.
	/// </summary>
	static GameObject Button (string name, GameObject parent = null)
	{
		GameObject button = Make (name, parent);
		button.AddComponent<BoxCollider> ();
		button.AddComponent<DialogButton> ();
		return button;
	}

	/// <summary>Every scene's HudCamera, with its sounds as named placeholder clips.</summary>
	static void HudCamera ()
	{
		GameObject hud = Make ("HudCamera");
		hud.AddComponent<Camera> ();
		hud.AddComponent<AudioSource> ();
		AudioScript sounds = hud.AddComponent<AudioScript> ();
		sounds.BackgroundMusic = new AudioClip { name = "MenuMusic" };
		sounds.ButtonClick = new AudioClip { name = "Click" };
		// Thirteen clips: index 0 is named Meow, 12 is Bark and the rest are Sound1 to Sound11 (i
		// = 5 gives Sound5). playMusic indexes this array, so an index past 12 falls outside it.
		sounds.Sounds = Enumerable.Range (0, 13).Select (i => new AudioClip { name = i == 0 ? "Meow" : i == 12 ? "Bark" : "Sound" + i }).ToArray ();
	}

	static void MainMenuScene ()
	{
		HudCamera ();
		MainMenuClickListeners menu = Make ("Menu").AddComponent<MainMenuClickListeners> ();
		menu.Sound = Button ("Sound");
		menu.Play = Button ("Play");
		menu.RateUs = Button ("RateUs");
		menu.MoreApps = Button ("MoreApps");
		// Tagged so that a lookup by tag finds it. It starts at (0, 3, -10), 10 units behind the
		// origin where Pivot stays.
		Place (Make ("MainCamera", null, "MainCamera"), 0, 3, -10).AddComponent<Camera> ();
		menu.Pivot = Make ("Pivot");
		menu.Dog = Place (Make ("Dog"), 3, 0, 0);
		menu.Cat = Place (Make ("Cat"), -3, 0, 0);
		menu.Cat2 = Place (Make ("Cat2"), 0, 0, 3);
	}

	static void LevelSelection ()
	{
		HudCamera ();
		LevelClickListeners levels = Make ("LevelMenu").AddComponent<LevelClickListeners> ();
		GameObject bright = Make ("BrightButtons");
		GameObject dark = Make ("DarkButtons");
		for (int level = 1; level <= 15; level++)
		{
			// Fills the public fields Level1 to Level15 by name. A missing field makes GetField
			// return null, and SetValue then throws. Dark1 to Dark15 get no collider, so they take
			// no touches.
			typeof (LevelClickListeners).GetField ("Level" + level).SetValue (levels, Button ("Level" + level, bright));
			Make ("Dark" + level, dark);
		}
		levels.Back = Button ("Back");
	}

	static void Levels ()
	{
		HudCamera ();
		MainScript game = Make ("Game").AddComponent<MainScript> ();
		GameObject courses = Make ("Courses");
		game.Objectives = Enumerable.Range (1, 15).Select (i => Make ("Course" + i, courses)).ToArray ();
		game.Buttons = Make ("Buttons");
		// The HUD's pause button; its script is not part of this code.
		Make ("Pause", game.Buttons);
		game.Bars = Make ("Bars");
		game.TimeText = Make ("TimeText", game.Bars).AddComponent<TextMesh> ();
		game.ObjText = Make ("ObjText", game.Bars).AddComponent<TextMesh> ();
		game.ObjText2 = Make ("ObjText2", game.Bars).AddComponent<TextMesh> ();
		game.Objective = Make ("Objective");

		game.PauseScreen = Make ("PauseScreen");
		PauseMenuButtons pause = game.PauseScreen.AddComponent<PauseMenuButtons> ();
		pause.MainMenuButton = Button ("MainMenu", game.PauseScreen);
		pause.NotNowButton = Button ("NotNow", game.PauseScreen);
		pause.Restart = Button ("Restart", game.PauseScreen);
		pause.PauseObj = game.PauseScreen;
		game.ObjFail = Make ("ObjFail");
		GameFail fail = game.ObjFail.AddComponent<GameFail> ();
		// The pause, fail and success overlays each hold a button named MainMenu. GameObject.Find
		// takes the first active one, so a tap reaches the button in whichever overlay is shown.
		fail.MainMenuButton = Button ("MainMenu", game.ObjFail);
		fail.RetryButton = Button ("Retry", game.ObjFail);
		game.ObjSuccess = Make ("ObjSuccess");
		GameSuccess success = game.ObjSuccess.AddComponent<GameSuccess> ();
		success.NextButton = Button ("Next", game.ObjSuccess);
		success.MainMenuButton = Button ("MainMenu", game.ObjSuccess);
		// Turned off only after wiring. Awake needs an active object, so these scripts wake in the
		// first frame after their overlay is shown.
		game.PauseScreen.SetActive (false);
		game.ObjFail.SetActive (false);
		game.ObjSuccess.SetActive (false);

		game.MainCamera = Place (Make ("MainCamera", null, "MainCamera"), 0, 3, -10);
		game.MainCamera.AddComponent<Camera> ();
		game.SideCamera = Place (Make ("SideCamera", null, "SideCamera"), 8, 2, 0);
		game.SideCamera.AddComponent<Camera> ().enabled = false;
		TextureScript pets = Make ("Pets").AddComponent<TextureScript> ();
		pets.Dogs = Make ("Dogs");
		pets.Cats = Make ("Cats");
		game.Dog = Pet ("Dog", pets.Dogs);
		game.Cat = Pet ("Cat", pets.Cats);
		pets.Cats.SetActive (false);

		GameObject soldier = Make ("Soldier");
		soldier.AddComponent<Animation> ();
		SoldierMovement patrol = soldier.AddComponent<SoldierMovement> ();
		patrol.WayPoints = new[] { Place (Make ("WayPoint0"), 0, 0, 10), Place (Make ("WayPoint1"), 6, 0, 10), Place (Make ("WayPoint2"), 6, 0, 16) }.Select (o => o.transform).ToArray ();
	}

	/// <summary>The pet model, the first child of its group.</summary>
	static GameObject Pet (string name, GameObject group)
	{
		// Tagged Player. The Renderer's material is where the pet's texture is set, and the
		// Animation plays its clips.
		GameObject pet = Make (name, group, "Player");
		pet.AddComponent<Renderer> ();
		pet.AddComponent<Animation> ();
		return pet;
	}
}
