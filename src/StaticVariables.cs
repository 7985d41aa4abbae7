/*
 * Holds global state shared across scripts and scenes: level, mode and pet choice, round outcome
 * flags and UI button flags.
 */
using UnityEngine;

public class StaticVariables {

	public static bool isHorseMoving;

	public static int MaxLevels = 15;
	public static int LevelCounter;
	public static int HurdleCross = 0;
	public static bool GameSuccess = false;
	public static bool GameFail = false;
	public static bool ExitNow = false;
	public static bool game_Pause = false;
	public static bool isHorseAnimatingJumporRearUp = false;
	public static bool isStandAnimRunning = false;	
	public static bool NoSideRotate = false;
	public static int ChartAlter;
	public static bool pause = false;
	public static bool resume = false;
	public static bool restart = false;
	public static bool home = false;
	public static bool ok = false;
	public static bool next = false;
	public static bool Jump = false;
	public static bool soundsEnabled = true;
	public static bool sound = false;
	public static int DogId = 1;
	public static int ModeCounter = 1;
	public static bool ForModeScene = false;

	/// <summary>
	/// Clears only the round outcome and animation flags. LevelCounter, ModeCounter, DogId and the
	/// button flags keep their values, so choices made before a level loads survive
	/// MainScript.Start.
	/// </summary>
	public static void reset()
	{
		HurdleCross = 0;
		GameSuccess = false;
		isHorseMoving = false;
		isHorseAnimatingJumporRearUp = false;
		isStandAnimRunning = false;
		ExitNow = false;
		NoSideRotate = false;
		GameFail = false;
		ForModeScene = false;
	}
}
