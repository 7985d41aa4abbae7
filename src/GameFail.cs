/*
 * Shows the fail dialog's actions. Start finds the AudioScript on the "HudCamera" object and
 * subscribes to both buttons: touch-down plays a click sound and touch-up loads a scene. Update
 * also polls shared StaticVariables flags each frame to go home or restart without a button press.
 */
using UnityEngine;

public class GameFail : MonoBehaviour
{
    public GameObject MainMenuButton;
    public GameObject RetryButton;
    AudioScript mAudioScript;

	// Use this for initialization
	void Start ()
	{
        // If no active object is named "HudCamera", Find returns null and this line throws.
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
        MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
        RetryButton.GetComponent<DialogButton>().TouchDown_Click_Event += RetryButtonClickListener;
        RetryButton.GetComponent<DialogButton>().TouchUp_Click_Event += RetryButtonUpClickListener;
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Home is tested first, so if both flags are set only home is handled, and restart stays
        // set.
        if (StaticVariables.home)
        {
            // The flag is static and survives scene loads, so it is cleared first or it would fire
            // again in the next scene.
            StaticVariables.home = false;
            Application.LoadLevel("MainMenuScene");
        }
        else if (StaticVariables.restart)
        {
            StaticVariables.restart = false;
            Application.LoadLevel(Application.loadedLevel);
        }
	}

    void MainMenuClickListener ( GameObject sender )
    {
    	mAudioScript.playButtonClickSound ();
    }
    void MainMenuUpClickListener ( GameObject sender )
    {
    	Application.LoadLevel("MainMenuScene");      	
    }

    void RetryButtonClickListener ( GameObject sender )
    {
    	mAudioScript.playButtonClickSound ();
    }
    void RetryButtonUpClickListener ( GameObject sender )
    {
    	Application.LoadLevel(Application.loadedLevel);      	
    }
}
