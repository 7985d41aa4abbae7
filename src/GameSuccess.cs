/*
 * Shows the success dialog's actions, wiring button touch-down to a click sound and touch-up to a
 * scene load. Update polls StaticVariables flags each frame for the same moves.
 */
using UnityEngine;

public class GameSuccess : MonoBehaviour
{
    public GameObject NextButton;
    public GameObject MainMenuButton;
    AudioScript mAudioScript;

	// Use this for initialization
	void Start ()
	{
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        // A button left unassigned is skipped, so the dialog still works without it.
        if(NextButton!=null)
        {
	        NextButton.GetComponent<DialogButton>().TouchDown_Click_Event += NextButtonClickListener;
	        NextButton.GetComponent<DialogButton>().TouchUp_Click_Event += NextButtonUpClickListener;
	    }
	    if(MainMenuButton!=null)
	    {
	        MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += MainMenuClickListener;
	        MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event += MainMenuUpClickListener;
	    }
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Home wins over next when both are set; next then stays set for a later frame.
        if (StaticVariables.home)
        {
            StaticVariables.home = false;
            Application.LoadLevel("MainMenuScene");
        }
        else if (StaticVariables.next)
        {
            // Clearing the static flag before loading keeps it from firing again in the next
            // scene.
            StaticVariables.next = false;
            Application.LoadLevel("LevelSelection");
        }
	}
    void NextButtonClickListener ( GameObject sender )
    {
    	mAudioScript.playButtonClickSound ();
    }
    void NextButtonUpClickListener ( GameObject sender )
    {
    	// This goes to the same scene as the next flag in Update.
    	Application.LoadLevel("LevelSelection");      	
    }
    void MainMenuClickListener ( GameObject sender )
    {
    	mAudioScript.playButtonClickSound ();
    }
    void MainMenuUpClickListener ( GameObject sender )
    {
    	Application.LoadLevel("MainMenuScene");      	
    }
}
