/*
 * Plays the registered scenes through Program.Execute with the console's own commands. It then
 * checks objects, saved values, statics and printed output. Everything the stubs print goes to a
 * fresh StringWriter per test. Engine's scene, PlayerPrefs and StaticVariables are shared across
 * tests, so tests run one at a time and the constructor resets that state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the scenes that the start builds through its own commands, as a player would. The tests
/// share the statics, the saved values and the scene, so they run one at a time and each starts clean.
/// </summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter ();

	/// <summary>
	/// Runs once, so each scene is registered a single time however many test instances are made.
	/// </summary>
	static GameTests ()
	{
		Scenes.Register ();
	}

	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		StaticVariables.reset ();
		StaticVariables.LevelCounter = StaticVariables.DogId = 1;
		StaticVariables.soundsEnabled = true;
		StaticVariables.home = StaticVariables.restart = StaticVariables.resume = StaticVariables.next = false;
		Console.SetOut (output);
	}

	static void Load (string scene, params string[] commands)
	{
		Engine.LoadScene (scene);
		Play (commands);
	}

	static void Play (params string[] commands)
	{
		foreach (string command in commands)
			Program.Execute (command);
	}

	/// <summary>
	/// Unlike GameObject.Find, this also matches inactive objects, so hidden overlays and dark
	/// covers can be checked.
	/// </summary>
	static GameObject Get (string name)
	{
		return Engine.Objects.Find (o => o.name == name);
	}

	static string Scene ()
	{
		return new[] { "MainMenuScene", "ModeSelection", "LevelSelection", "Levels" } [Application.loadedLevel];
	}

	[Fact]
	public void MainMenu_PlaysMusicAndCirclesThePivot ()
	{
		// Starting at 0 checks that the menu scene sets Time.timeScale back to 1.
		Time.timeScale = 0;
		Load ("MainMenuScene", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("music MenuMusic", output.ToString ());
		Vector3 camera = Get ("MainCamera").transform.position, dog = Get ("Dog").transform.position;
		// These are the positions RotateAround about Vector3.up gives after 30 frames. The camera
		// starts at (0, 3, -10) and turns 20 degrees about the origin. The dog starts at (3, 0, 0)
		// and turns 50 degrees, keeping its distance of 3.
		Assert.Equal (-10 * Math.Sin (20 * Math.PI / 180), camera.x, 2);
		Assert.Equal (-10 * Math.Cos (20 * Math.PI / 180), camera.z, 2);
		Assert.Equal (3 * Math.Cos (50 * Math.PI / 180), dog.x, 2);
		Assert.Equal (-3 * Math.Sin (50 * Math.PI / 180), dog.z, 2);
		Assert.Equal (3, dog.magnitude, 3);
	}

	[Fact]
	public void MainMenu_ButtonsOpenPagesToggleSoundAndPlay ()
	{
		Load ("MainMenuScene", "tap RateUs", "tap MoreApps");
		Assert.Contains ("sound Click\nopen https://play.google.com/store/apps/details?id=", output.ToString ());
		Assert.Contains ("sound Click\nopen https://play.google.com/store/apps/developer?id=", output.ToString ());
		AudioSource music = Get ("HudCamera").GetComponent<AudioSource> ();
		Play ("tap Sound");
		Assert.False (StaticVariables.soundsEnabled);
		Assert.False (music.isPlaying);
		Assert.EndsWith ("music stopped\n", output.ToString ());
		Play ("tap Sound");
		Assert.True (music.isPlaying);
		Assert.EndsWith ("music stopped\nmusic MenuMusic\n", output.ToString ());
		Play ("tap Play");
		// LoadLevel only marks the scene, and Engine.Frame builds it at the end of the tap's
		// frame, so the new scene is already loaded here.
		Assert.Equal ("ModeSelection", Scene ());
	}

	[Fact]
	public void LevelSelection_OpensUnlockedLevelsOnly ()
	{
		// With 3 unlocked, Level1 to Level3 keep their colliders and lose their dark covers.
		// Level4's collider is off, so its tap is dropped and the scene stays.
		PlayerPrefs.SetInt ("UnlockedLevels", 3);
		int visits = StaticVariables.ChartAlter;
		Load ("LevelSelection");
		Assert.Equal (visits + 1, StaticVariables.ChartAlter);
		Assert.False (Get ("Dark3").activeSelf);
		Assert.True (Get ("Dark4").activeSelf);
		Assert.True (Get ("Level3").GetComponent<BoxCollider> ().enabled);
		Assert.False (Get ("Level4").GetComponent<BoxCollider> ().enabled);
		Play ("tap Level4");
		Assert.Equal ("LevelSelection", Scene ());
		Play ("tap Level3");
		Assert.Equal ("Levels", Scene ());
		Assert.Equal (3, StaticVariables.LevelCounter);
		Assert.Equal (3, PlayerPrefs.GetInt ("SelectedLevel"));
	}

	[Fact]
	public void LevelSelection_FirstLaunchUnlocksLevelOneAndBackGoesToModes ()
	{
		Load ("LevelSelection", "tap Back");
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevels"));
		Assert.Equal ("ModeSelection", Scene ());
		Load ("LevelSelection", "key Escape");
		Assert.Equal ("ModeSelection", Scene ());
	}

	[Fact]
	public void Pet_DogIdPicksThePetAndItsTexture ()
	{
		// A value set after a load takes effect at the next load, so the first check still sees
		// DogId 1. Resources.Load gives a texture only when a file of that name is in the
		// Resources folder beside the program, so DogTexture1 and CatTexture3 must be there.
		Load ("Levels", "set DogId 6");
		Assert.Equal ("DogTexture1", Get ("Dog").GetComponent<Renderer> ().material.mainTexture.name);
		Load ("Levels");
		Assert.False (Get ("Dogs").activeSelf);
		Assert.True (Get ("Cats").activeSelf);
		Assert.Equal ("CatTexture3", Get ("Cat").GetComponent<Renderer> ().material.mainTexture.name);
		Load ("Levels", "set DogId 9");
		Load ("Levels");
		Assert.True (Get ("Dogs").activeSelf);
		Assert.False (Get ("Cats").activeSelf);
		Assert.Null (Get ("Dog").GetComponent<Renderer> ().material.mainTexture);
	}

	[Fact]
	public void Level_ShowsItsObjectiveAndCountsDownWhileNoOverlayIsUp ()
	{
		StaticVariables.LevelCounter = 2;
		StaticVariables.GameFail = true;
		Load ("Levels", "wait 1");
		Assert.Equal (new[] { 2 }, Enumerable.Range (1, 15).Where (i => Get ("Course" + i).activeSelf));
		Assert.Equal ("Pick the Football into Goal !! 02:00", Get ("ObjText").GetComponent<TextMesh> ().text + " " + Get ("ObjText2").GetComponent<TextMesh> ().text + " " + Get ("TimeText").GetComponent<TextMesh> ().text);
		Assert.True (StaticVariables.ExitNow);
		Assert.False (Get ("Buttons").activeSelf);
		// The timer did not run during the second under the objective. 2.9 s later it reads 01:57,
		// with 117.1 s left. The 2 s under the pause screen are not counted either, so one more
		// second gives 01:56.
		Play ("hide Objective", "wait 2.9");
		Assert.Equal ("01:57", Get ("TimeText").GetComponent<TextMesh> ().text);
		Assert.False (StaticVariables.ExitNow);
		Assert.True (Get ("Bars").activeSelf);
		Play ("show PauseScreen", "wait 2", "hide PauseScreen", "wait 1");
		Assert.Equal ("01:56", Get ("TimeText").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void Level_WinUnlocksTheNextLevelThenShowsSuccessAndWinsOverFail ()
	{
		PlayerPrefs.SetInt ("SelectedLevel", 2);
		PlayerPrefs.SetInt ("UnlockedLevels", 2);
		// Both flags are set. At 57 frames (1.9 s) the next level is unlocked but the main camera
		// is still on. By 2.1 s the side camera and the dog's win clip have taken over. The
		// success overlay comes before 3.6 s, and the fail overlay never does.
		Load ("Levels", "hide Objective", "set GameSuccess true", "set GameFail true", "wait 1.9");
		Assert.Equal (3, PlayerPrefs.GetInt ("UnlockedLevels"));
		Assert.True (Get ("MainCamera").activeSelf);
		Play ("wait 0.2");
		Assert.False (Get ("MainCamera").activeSelf);
		Assert.True (Get ("SideCamera").GetComponent<Camera> ().enabled);
		Assert.True (Get ("Dog").GetComponent<Animation> ().IsPlaying ("A_play"));
		Assert.EndsWith ("sound Bark\nDog plays A_play\n", output.ToString ());
		Assert.True (StaticVariables.ExitNow);
		Assert.False (Get ("ObjSuccess").activeSelf);
		Play ("wait 1.5");
		Assert.True (Get ("ObjSuccess").activeSelf);
		Assert.False (Get ("ObjFail").activeSelf);
	}

	[Fact]
	public void Level_UnlockingNeverLowersNorPassesFifteen ()
	{
		PlayerPrefs.SetInt ("SelectedLevel", 2);
		PlayerPrefs.SetInt ("UnlockedLevels", 9);
		// Winning raises UnlockedLevels to SelectedLevel + 1 only when that is higher. With level
		// 2 won, 3 leaves 9 unchanged, and at level 15 the count stays 15.
		Load ("Levels", "set GameSuccess true", "wait 0.1");
		Assert.Equal (9, PlayerPrefs.GetInt ("UnlockedLevels"));
		PlayerPrefs.SetInt ("SelectedLevel", 15);
		PlayerPrefs.SetInt ("UnlockedLevels", 15);
		Load ("Levels", "set GameSuccess true", "wait 0.1");
		Assert.Equal (15, PlayerPrefs.GetInt ("UnlockedLevels"));
	}

	[Fact]
	public void Level_TimeOutStopsAtZeroThenFails ()
	{
		StaticVariables.DogId = 2;
		// With DogId 2 the cat is the pet. The timer stops at 00:00 rather than going lower. The
		// fail sound, clip and overlay follow over the next 2.5 s.
		Load ("Levels", "hide Objective", "wait 60.1");
		Assert.Equal ("00:00", Get ("TimeText").GetComponent<TextMesh> ().text);
		Play ("wait 1");
		Assert.True (Get ("Cat").GetComponent<Animation> ().IsPlaying ("D_chodai"));
		Assert.EndsWith ("sound Meow\nCat plays D_chodai\n", output.ToString ());
		Play ("wait 1.5");
		Assert.True (Get ("ObjFail").activeSelf);
		Assert.Equal ("00:00", Get ("TimeText").GetComponent<TextMesh> ().text);
	}

	[Fact]
	public void PauseDialog_NotNowRestartAndMainMenu ()
	{
		Load ("Levels", "hide Objective", "show PauseScreen");
		Time.timeScale = 0;
		Play ("tap NotNow");
		Assert.Equal (1, Time.timeScale);
		Assert.False (Get ("PauseScreen").activeSelf);
		Play ("show PauseScreen", "tap Restart");
		Assert.Equal ("Levels", Scene ());
		Assert.True (Get ("Objective").activeSelf);
		Play ("show PauseScreen", "tap MainMenu");
		Assert.Equal ("MainMenuScene", Scene ());
	}

	[Fact]
	public void PauseDialog_HandlesOneFlagAFrameInOrder ()
	{
		// wait 0.03 rounds to one frame (0.03 / (1/30) = 0.9). Each frame handles one flag: resume
		// first, then home, and restart last. Restart reloads Levels, so its objective shows
		// again.
		Load ("Levels", "show PauseScreen", "set restart true", "set home true", "set resume true", "wait 0.03");
		Assert.False (Get ("PauseScreen").activeSelf);
		Assert.True (StaticVariables.home && StaticVariables.restart);
		Play ("show PauseScreen", "wait 0.03");
		Assert.Equal ("MainMenuScene", Scene ());
		Assert.True (StaticVariables.restart);
		Load ("Levels", "hide Objective", "show PauseScreen", "wait 0.03");
		Assert.False (StaticVariables.restart);
		Assert.True (Get ("Objective").activeSelf);
	}

	[Fact]
	public void FailDialog_RetryAndMainMenuWithHomeFirst ()
	{
		Load ("Levels", "show ObjFail", "tap Retry");
		Assert.False (Get ("ObjFail").activeSelf);
		Play ("show ObjFail", "tap MainMenu");
		Assert.Equal ("MainMenuScene", Scene ());
		Load ("Levels", "show ObjFail", "set restart true", "set home true", "wait 0.03");
		Assert.Equal ("MainMenuScene", Scene ());
		Assert.True (StaticVariables.restart);
	}

	[Fact]
	public void SuccessDialog_NextOpensLevelSelectionWithTheNextLevelOpen ()
	{
		PlayerPrefs.SetInt ("SelectedLevel", 1);
		// wait 4 lets the success overlay appear. Next then opens the selection, where Level2,
		// unlocked by winning level 1, takes touches.
		Load ("Levels", "hide Objective", "set GameSuccess true", "wait 4", "tap Next");
		Assert.Equal ("LevelSelection", Scene ());
		Assert.True (Get ("Level2").GetComponent<BoxCollider> ().enabled);
		Load ("Levels", "show ObjSuccess", "tap MainMenu");
		Assert.Equal ("MainMenuScene", Scene ());
		Load ("Levels", "show ObjSuccess", "set next true", "set home true", "wait 0.03");
		Assert.Equal ("MainMenuScene", Scene ());
		Assert.True (StaticVariables.next);
	}

	[Fact]
	public void Patrol_WalksTheWayPointsInTurnThenBackToTheSecond ()
	{
		Load ("Levels");
		Transform soldier = Get ("Soldier").transform;
		List<string> reached = new List<string> ();
		// 300 frames of 1/30 s make ten seconds. A waypoint is counted when the soldier is within
		// 0.001 of it, once per arrival.
		for (int frame = 0; frame < 300; frame++)
		{
			GameObject at = Engine.Objects.Find (o => o.name.StartsWith ("WayPoint") && (o.transform.position - soldier.position).magnitude < 0.001f);
			if (at != null && at.name != reached.LastOrDefault ())
				reached.Add (at.name);
			if (at != null && reached.Count == 2)
				Assert.Equal (1, soldier.forward.x, 3);
			Engine.Frame (1 / 30f);
		}
		// After the third waypoint the patrol turns back to the second and keeps going between
		// WayPoint1 and WayPoint2.
		Assert.Equal (new[] { "WayPoint0", "WayPoint1", "WayPoint2", "WayPoint1", "WayPoint2" }, reached);
		Assert.True (Get ("Soldier").GetComponent<Animation> ().IsPlaying ("Run"));
	}
}
