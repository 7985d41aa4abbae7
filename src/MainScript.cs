/*
 * Runs a timed level. Start clears the shared round state in StaticVariables, turns on the current
 * level's objective and picks its instruction text and time limit. Each frame, Update hides the
 * controls while an overlay or end animation is up, counts the timer down while no overlay is
 * shown, and watches StaticVariables.GameSuccess, GameFail and the expired timer. On success it
 * saves the next unlocked level to PlayerPrefs. Either outcome schedules, through Invoke, a camera
 * switch and pet animation, then the success or fail screen.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {


	/// <summary>
	/// One objective object per level, indexed by LevelCounter minus one; its length also caps the
	/// level a win can unlock.
	/// </summary>
	public GameObject[] Objectives;
	public GameObject Buttons;
	public GameObject Bars;
	public GameObject PauseScreen;
	public GameObject ObjFail;
	public GameObject ObjSuccess;
	public GameObject Objective;
	public GameObject MainCamera;
	public GameObject SideCamera;
	public GameObject Cat;
	public GameObject Dog;
	/// <summary>
	/// Seconds left on the level clock: set by InitializeLevel, counted down in Update and clamped
	/// at zero there.
	/// </summary>
	private float targetTime;
	private AudioScript mAudioScript;
	public TextMesh TimeText;
	public TextMesh ObjText;
	public TextMesh ObjText2;
	/// <summary>
	/// Latches the end sequence so Update schedules the win or fail animation only once per scene
	/// load, even though the end flags stay set on later frames.
	/// </summary>
	private bool oneTimeAd = true;

	void Start () 
	{
			// Update's countdown uses Time.deltaTime, which is zero while timeScale is zero, so
			// the clock needs normal speed here.
			Time.timeScale = 1;
			StaticVariables.reset ();
			InitializeLevel ();
			mAudioScript = GameObject.Find ("HudCamera").GetComponent <AudioScript> ();
	}

	void InitializeLevel()
	{		
		for (int i=0; i<Objectives.Length; i++) 
		{
			// Only the current level's objective stays active; a LevelCounter of 0 or above the
			// array length leaves every one inactive.
			if(i==(StaticVariables.LevelCounter-1))
			{
				Objectives[i].SetActive(true);
			}
			else
			{
				Objectives[i].SetActive(false);
			}
		}


		// Texts and times are set only in mode 1; in any other mode, or for a level outside 1 to
		// 15, targetTime stays 0 and the first Update takes the fail path.
		if(StaticVariables.ModeCounter == 1)
		{
			if(StaticVariables.LevelCounter==1)
			{
				ObjText.text = "Jump and Cross";
				ObjText2.text = "2 Hurdles !!";
				targetTime = 60f;
			}
			if(StaticVariables.LevelCounter==2)
			{
				ObjText.text = "Pick the Football";
				ObjText2.text = "into Goal !!";		
				targetTime = 120f;
			}

			if(StaticVariables.LevelCounter==3)
			{
				ObjText.text = "Jump and Cross";
				ObjText2.text = "3 Hurdles !!";		
				targetTime = 60f;
			}
			if(StaticVariables.LevelCounter==4)
			{
				ObjText.text = "Pick the Football";
				ObjText2.text = "into Goal !!";		
				targetTime = 60f;
			}

			if(StaticVariables.LevelCounter==5)
			{
				ObjText.text = "Jump Over Hurdles!!";
				ObjText2.text = "Without Touching Net!!";				
				targetTime = 60f;
			}
			if(StaticVariables.LevelCounter==6)
			{
				ObjText.text = "Pick the Football";
				ObjText2.text = "into Goal !!";
				targetTime = 90f;
			}

			if(StaticVariables.LevelCounter==7)
			{
				ObjText.text = "Jump Over Hurdles!!";
				ObjText2.text = "Without Touching Net!!";
				targetTime = 60f;
			}
			if(StaticVariables.LevelCounter==8)
			{
				ObjText.text = "Jump Over Hurdles";
				ObjText2.text = "Without Touching Net!!";				
				targetTime = 60f;
			}
			if(StaticVariables.LevelCounter==9)
			{
				ObjText.text = "Jump and Cross";		
				ObjText2.text = "5 Hurdles !!";		
				targetTime = 60f;	
			}
			if(StaticVariables.LevelCounter==10)
			{
				ObjText.text = "Pick the Football";		
				ObjText2.text = "into Goal !!";
				targetTime = 90f;
			}
			if(StaticVariables.LevelCounter==11)
			{
				ObjText.text = "Jump Over Hurdles!!";			
				ObjText2.text = "Without Touching Net!!";				
				targetTime = 90f;
			}
			if(StaticVariables.LevelCounter==12)
			{
				ObjText.text = "Jump Over Hurdles!!";
				ObjText2.text = "Without Touching Net!!";				
				targetTime = 90f;
			}
			if(StaticVariables.LevelCounter==13)
			{
				ObjText.text = "Jump Over Wall Hurdles!!";
				ObjText2.text = "Without Touching Ground!!";
				targetTime = 120f;
			}
			if(StaticVariables.LevelCounter==14)
			{
				ObjText.text = "Pick the Football";
				ObjText2.text = "into Goal!!";			
				targetTime = 120f;
			}
			if(StaticVariables.LevelCounter==15)
			{
				ObjText.text = "Jump Over Wall Hurdles!!";
				ObjText2.text = "Without Touching Ground!!";			
				targetTime = 120f;
			}
		}
	}

	void Update()
	{
		// Any overlay screen, or either end clip on the Player-tagged object, hides the controls
		// and sets ExitNow; the lookup runs every frame and needs a tagged object with an
		// Animation component.
		if(ObjSuccess.activeInHierarchy || PauseScreen.activeInHierarchy || ObjFail.activeInHierarchy || Objective.activeInHierarchy 
		   || GameObject.FindWithTag ("Player").GetComponent<Animation> ().IsPlaying ("A_play") || GameObject.FindWithTag ("Player").GetComponent<Animation> ().IsPlaying ("D_chodai"))
		{
			StaticVariables.ExitNow = true;
			Buttons.SetActive(false);
			Bars.SetActive(false);
		}

		else if (!ObjSuccess.activeInHierarchy || !PauseScreen.activeInHierarchy || !ObjFail.activeInHierarchy || !Objective.activeInHierarchy) 
		{
			StaticVariables.ExitNow = false;
			Buttons.SetActive(true);	
			Bars.SetActive(true);
		}


		/// <summary>
		/// Timer
		/// </summary>
		if(!PauseScreen.activeInHierarchy && !Objective.activeInHierarchy && !ObjSuccess.activeInHierarchy && !ObjFail.activeInHierarchy) 
		{
			targetTime -= Time.deltaTime;
		}

		// The text is built before the clamp below, so a small negative value still reads 00:00,
		// because both parts truncate to zero.
		TimeText.text = ToHourseMinutesSeconds (targetTime);

		if (targetTime <= 0.0f)
		{
			targetTime = 0.0f;
		}


			/// <summary>
			/// Game end Scripts
			/// </summary>
			if (StaticVariables.GameSuccess) 
			{
				// Unlocks the next level only if it exists and is above saved progress:
				// SelectedLevel 3 gives level 4, written when UnlockedLevels is 3 and Objectives
				// has at least 4 entries.
				int level = PlayerPrefs.GetInt("SelectedLevel") + 1; 
				int curLevel = PlayerPrefs.GetInt("UnlockedLevels"); 
				if(level  <= Objectives.Length && curLevel < level)    
					PlayerPrefs.SetInt("UnlockedLevels", level);
				if(oneTimeAd)
				{
					oneTimeAd = false;
					Invoke ("WinAnimPlay", 2f);
				}
			} 
			else if (StaticVariables.GameFail || targetTime<=0.0f) 
			{
				if(oneTimeAd)
				{
					oneTimeAd = false;
					Invoke ("FailAnimPlay", 1.0f);
				}
			}


	}

	/// <summary>
	/// Switches to the side camera, plays the active pet's clip and sound, then shows the success
	/// screen 1.5 s later, which is 3.5 s after success was seen.
	/// </summary>
	void WinAnimPlay()
	{
		MainCamera.SetActive (false);
		GameObject.FindWithTag ("SideCamera").GetComponent <Camera> ().enabled = true;				

		StaticVariables.isHorseAnimatingJumporRearUp = true;
		StaticVariables.isStandAnimRunning = true;
		if(Cat.activeInHierarchy)
		{
			mAudioScript.playMusic (0);
			Cat.GetComponent <Animation>().Play ("A_play");

		}
		if(Dog.activeInHierarchy)
		{
			mAudioScript.playMusic (12);	
			Dog.GetComponent <Animation>().Play ("A_play");
		}
		Invoke("WaitObjSuccess",1.5f);
	}

	/// <summary>
	/// Same sequence as WinAnimPlay with the D_chodai clip; the fail screen appears 2.5 s after
	/// failure was seen.
	/// </summary>
	void FailAnimPlay()
	{
		MainCamera.SetActive (false);
		GameObject.FindWithTag ("SideCamera").GetComponent <Camera> ().enabled = true;				
		StaticVariables.isHorseAnimatingJumporRearUp = true;
		StaticVariables.isStandAnimRunning = true;	
		if(Cat.activeInHierarchy)
		{
			mAudioScript.playMusic (0);
			Cat.GetComponent <Animation>().Play ("D_chodai");	
		}
		if(Dog.activeInHierarchy)
		{
			mAudioScript.playMusic (12);
			Dog.GetComponent <Animation>().Play ("D_chodai");	
		}
		Invoke("WaitForFail",1.5f);
	}
	/// <summary>
	/// Invoked by its string name from WinAnimPlay, so the name must match that string.
	/// </summary>
	void WaitObjSuccess()
	{
	   ObjSuccess.SetActive(true);
	}
	/// <summary>
	/// Invoked by its string name from FailAnimPlay, so the name must match that string.
	/// </summary>
	void WaitForFail()
	{
		ObjFail.SetActive(true);
	}

	/// <summary>
	/// Whole minutes come from the truncated total and seconds from the remainder: 125.7 gives 2
	/// minutes and 5.7 seconds, shown as 02:05.
	/// </summary>
	string ToHourseMinutesSeconds(float seconds) 
	{
	    float s = seconds % 60;

	    int mins = (int)seconds / 60;

	    return ToDualDigit (mins) + ":" + ToDualDigit ( (int) s );
	}


	/// <summary>
	/// Drops the seconds when they are zero: 125 gives 02Min, 05Sec and 120 gives 02Minutes.
	/// </summary>
	string ToMinutesSeconds(float seconds) 
	{
	    float s = seconds % 60;

	    int mins = (int)seconds / 60;
		
		if(!ToDualDigit ((int) s).Equals("00"))
		{ 
			return ToDualDigit (mins)+ "Min, " + ToDualDigit ((int) s)+ "Sec" ;
		}
		return ToDualDigit (mins)+ "Minutes" ;



	}

	/// <summary>
	/// Pads single digits with a leading zero, so 7 becomes 07 while 42 stays 42.
	/// </summary>
	string ToDualDigit(int value) 
	{
		if (value < 10) 
		{ 
			return "0" + value; 
		}
		
		return string.Empty + value;
	}
}
