/*
 * Drives the level-select screen. On start it reads the saved count of unlocked levels, hides that
 * many dark buttons, gives colliders only to the unlocked bright buttons, and subscribes a pair of
 * handlers to each of the fifteen level buttons and the back button. Touch-down handlers play the
 * click sound, and touch-up handlers do the work. A level's touch-up handler checks the saved
 * count again, then stores the chosen number both in StaticVariables.LevelCounter and under the
 * SelectedLevel preference before loading the Levels scene. Escape and the back button both return
 * to ModeSelection.
 */
using UnityEngine;

public class LevelClickListeners : MonoBehaviour {

	/// <summary>
	/// Assigned in the Inspector. Each must carry a DialogButton, because Start subscribes to its
	/// events without a null check, and LevelN is wired to the handlers for level N.
	/// </summary>
	public GameObject Level1,Level2,Level3,Level4,Level5,Level6,Level7,Level8,
	Level9,Level10,Level11,Level12,Level13,Level14,Level15,Back;

	/// <summary>
	/// Fetched from HudCamera in Start, and every handler below calls it, so the handlers depend on
	/// Start having run first.
	/// </summary>
	private AudioScript mAudioScript;

	// Use this for initialization
	void Start () 
	{
		
		// Restores normal time flow in case a previous scene left timeScale changed when this one
		// was loaded.
		Time.timeScale = 1;
	
		// Counts how many times this screen has started. The field is static, so the count carries
		// over between scene loads for as long as the app runs.
		StaticVariables.ChartAlter++;
        
		// PlayerPrefs.GetInt returns 0 when the key was never saved, which is how the first run is
		// detected below.
		int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
		
		// On the first run level 1 is unlocked and written back, so from here on the count is at
		// least 1 and the first button is always usable.
		if (UnlockedLevels == 0)
		{
			UnlockedLevels = 1;
            PlayerPrefs.SetInt ("UnlockedLevels", UnlockedLevels);
		}
		
		
		GameObject DarkButtons = GameObject.Find ("DarkButtons");
		// Deactivates the first UnlockedLevels children of DarkButtons, so those children must be
		// ordered by level, and GetChild throws if the count exceeds the number of children. With
		// UnlockedLevels 3, children 0, 1 and 2 are deactivated.
		for (int i = 0; i < UnlockedLevels; i ++)
		{
			GameObject DBtn = DarkButtons.transform.GetChild (i).gameObject;
			
			if (i < UnlockedLevels)
			{
				DBtn.SetActive (false);
			}
			
		} 
		
		GameObject BrightButtons = GameObject.Find ("BrightButtons");
		// Walks all StaticVariables.MaxLevels bright buttons, so BrightButtons needs at least that
		// many children. With 3 unlocked and MaxLevels 15, indices 0 to 2 get an enabled
		// BoxCollider and indices 3 to 14 a disabled one.
		for (int i = 0; i < StaticVariables.MaxLevels; i ++)
		{
			GameObject DBtn = BrightButtons.transform.GetChild (i).gameObject;
			
			if (i < UnlockedLevels)
			{
				DBtn.GetComponent<BoxCollider>().enabled = true;
			}
			
			else
			{
				DBtn.GetComponent<BoxCollider>().enabled = false;
			}
			
		} 
		
		// Looked up by name, so the scene must contain a HudCamera object with an AudioScript, or
		// this line throws.
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript>();
		
		
        // Each button gets a down handler for the sound and an up handler for the action. The +=
        // operator adds to any existing subscribers, so running Start twice would register every
        // handler twice.
        Level1.GetComponent<DialogButton> ().TouchDown_Click_Event += Level1ClickListener;
        Level1.GetComponent<DialogButton> ().TouchUp_Click_Event += Level1UpClickListener;
		
        Level2.GetComponent<DialogButton> ().TouchDown_Click_Event += Level2ClickListener;
        Level2.GetComponent<DialogButton> ().TouchUp_Click_Event += Level2UpClickListener;
		
        Level3.GetComponent<DialogButton> ().TouchDown_Click_Event += Level3ClickListener;
        Level3.GetComponent<DialogButton> ().TouchUp_Click_Event += Level3UpClickListener;
		
        Level4.GetComponent<DialogButton> ().TouchDown_Click_Event += Level4ClickListener;
        Level4.GetComponent<DialogButton> ().TouchUp_Click_Event += Level4UpClickListener;
		
        Level5.GetComponent<DialogButton> ().TouchDown_Click_Event += Level5ClickListener;
        Level5.GetComponent<DialogButton> ().TouchUp_Click_Event += Level5UpClickListener;
		
        Level6.GetComponent<DialogButton> ().TouchDown_Click_Event += Level6ClickListener;
        Level6.GetComponent<DialogButton> ().TouchUp_Click_Event += Level6UpClickListener;
		
        Level7.GetComponent<DialogButton> ().TouchDown_Click_Event += Level7ClickListener;
        Level7.GetComponent<DialogButton> ().TouchUp_Click_Event += Level7UpClickListener;
		
        Level8.GetComponent<DialogButton> ().TouchDown_Click_Event += Level8ClickListener;
        Level8.GetComponent<DialogButton> ().TouchUp_Click_Event += Level8UpClickListener;
		
        Level9.GetComponent<DialogButton> ().TouchDown_Click_Event += Level9ClickListener;
        Level9.GetComponent<DialogButton> ().TouchUp_Click_Event += Level9UpClickListener;
		
        Level10.GetComponent<DialogButton> ().TouchDown_Click_Event += Level10ClickListener;
        Level10.GetComponent<DialogButton> ().TouchUp_Click_Event += Level10UpClickListener;
		
        Level11.GetComponent<DialogButton> ().TouchDown_Click_Event += Level11ClickListener;
        Level11.GetComponent<DialogButton> ().TouchUp_Click_Event += Level11UpClickListener;
		
        Level12.GetComponent<DialogButton> ().TouchDown_Click_Event += Level12ClickListener;
        Level12.GetComponent<DialogButton> ().TouchUp_Click_Event += Level12UpClickListener;
		
        Level13.GetComponent<DialogButton> ().TouchDown_Click_Event += Level13ClickListener;
        Level13.GetComponent<DialogButton> ().TouchUp_Click_Event += Level13UpClickListener;
		
        Level14.GetComponent<DialogButton> ().TouchDown_Click_Event += Level14ClickListener;
        Level14.GetComponent<DialogButton> ().TouchUp_Click_Event += Level14UpClickListener;
		
        Level15.GetComponent<DialogButton> ().TouchDown_Click_Event += Level15ClickListener;
        Level15.GetComponent<DialogButton> ().TouchUp_Click_Event += Level15UpClickListener;
		
        Back.GetComponent<DialogButton> ().TouchDown_Click_Event += BackClickListener;
        Back.GetComponent<DialogButton> ().TouchUp_Click_Event += BackUpClickListener;
		
        mAudioScript.playMusic (-1);
		
	}

	// Update is called once per frame 
	void Update () 
	{

		// Unity maps the Android back key to Escape, so the hardware back key leads to the same
		// scene as the Back button.
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel("ModeSelection");
		}

	}


	void AddClickListerToButton(GameObject button)
	{

        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");

	}


    void Level1ClickListener(GameObject sender)
    {
        // Besides playing the click sound, stores 1 under currentLevel; no other handler here
        // writes that key.
        PlayerPrefs.SetInt("currentLevel", 1);
        mAudioScript.playButtonClickSound();
    }

    void Level1UpClickListener(GameObject sender)
    {
        // Re-reads the saved count rather than relying on collider state, so a level loads only if
        // it is unlocked at the moment the touch ends.
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
       
        if (UnlockedLevels < 1) return;
        // The number is stored in both places before the load, so it is already set when the
        // Levels scene starts.
        StaticVariables.LevelCounter = 1;
		PlayerPrefs.SetInt("SelectedLevel", 1);
        // Loading by name requires a scene called Levels in the build settings. Every level button
        // leads to this same scene and differs only in the number stored first.
        Application.LoadLevel("Levels");
    }
    
    void Level2ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level2UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        // Each level N handler repeats level 1's pattern with N. With 3 unlocked, releasing level
        // 4 hits its early return because 3 < 4, and nothing is stored or loaded.
        if (UnlockedLevels < 2) return;
        StaticVariables.LevelCounter = 2;
		PlayerPrefs.SetInt("SelectedLevel", 2);
        Application.LoadLevel("Levels");
    }
    
    void Level3ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level3UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        if (UnlockedLevels < 3) return;
        StaticVariables.LevelCounter = 3;
		PlayerPrefs.SetInt("SelectedLevel", 3);
        Application.LoadLevel("Levels");
    }
    
    void Level4ClickListener(GameObject sender)
    {         
        mAudioScript.playButtonClickSound();
    }
    
    void Level4UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        if (UnlockedLevels < 4) return;
        StaticVariables.LevelCounter = 4;
		PlayerPrefs.SetInt("SelectedLevel", 4);
        Application.LoadLevel("Levels");
    }
    
    void Level5ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level5UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        if (UnlockedLevels < 5) return;
        StaticVariables.LevelCounter = 5;
		PlayerPrefs.SetInt("SelectedLevel", 5);
        Application.LoadLevel("Levels");
    }
    
    void Level6ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level6UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        if (UnlockedLevels < 6) return;
        StaticVariables.LevelCounter = 6;
		PlayerPrefs.SetInt("SelectedLevel", 6);
        Application.LoadLevel("Levels");
    }
    
    void Level7ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level7UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        if (UnlockedLevels < 7) return;
        StaticVariables.LevelCounter = 7;
		PlayerPrefs.SetInt("SelectedLevel", 7);
        Application.LoadLevel("Levels");
    }
    
    void Level8ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level8UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        if (UnlockedLevels < 8) return;
        StaticVariables.LevelCounter = 8;
		PlayerPrefs.SetInt("SelectedLevel", 8);
        Application.LoadLevel("Levels");
    }
    
    void Level9ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level9UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        // Level 9 loads only once the saved count reaches 9. The check compares the count directly
        // against the level number, so an unlocked count of 9 opens levels 1 through 9.
        if (UnlockedLevels < 9) return;
        StaticVariables.LevelCounter = 9;
		PlayerPrefs.SetInt("SelectedLevel", 9);
        Application.LoadLevel("Levels");
    }
    
    
    void Level10ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level10UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        if (UnlockedLevels < 10) return;
        StaticVariables.LevelCounter = 10;
		PlayerPrefs.SetInt("SelectedLevel", 10);
        Application.LoadLevel("Levels");
    
    }
    
    void Level11ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level11UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        if (UnlockedLevels < 11) return;
        StaticVariables.LevelCounter = 11;
		PlayerPrefs.SetInt("SelectedLevel", 11);
        Application.LoadLevel("Levels");
    }
    
    void Level12ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level12UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        if (UnlockedLevels < 12) return;
        StaticVariables.LevelCounter = 12;
		PlayerPrefs.SetInt("SelectedLevel", 12);
        Application.LoadLevel("Levels");
    }
    
    void Level13ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level13UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        if (UnlockedLevels < 13) return;
        StaticVariables.LevelCounter = 13;
		PlayerPrefs.SetInt("SelectedLevel", 13);
        Application.LoadLevel("Levels");
    }
    
    void Level14ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level14UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        if (UnlockedLevels < 14) return;
        StaticVariables.LevelCounter = 14;
		PlayerPrefs.SetInt("SelectedLevel", 14);
        Application.LoadLevel("Levels");
   }
    
    void Level15ClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }
    
    void Level15UpClickListener(GameObject sender)
    {
        int UnlockedLevels = PlayerPrefs.GetInt("UnlockedLevels");
        
        // Level 15 is the last wired button, so it loads only when the saved count has reached 15.
        if (UnlockedLevels < 15) return;
        StaticVariables.LevelCounter = 15;
		PlayerPrefs.SetInt("SelectedLevel", 15);
        Application.LoadLevel("Levels");
    }

    /// <summary>
    /// Like the level buttons, Back only plays the sound on touch-down.
    /// </summary>
    void BackClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    void BackUpClickListener(GameObject sender)
    {
        // Same destination as the Escape key in Update.
        Application.LoadLevel("ModeSelection");
    }
		
}
