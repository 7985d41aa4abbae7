/*
 * Handles a pause overlay. Start wires only the buttons that are assigned; their down handlers
 * play the click sound, and their up handlers load MainMenuScene, close the overlay with time
 * restored, or reload the current scene. Update also polls three StaticVariables flags, so other
 * code can request the resume, home and restart actions.
 */
using UnityEngine;

public class PauseMenuButtons : MonoBehaviour {

	public GameObject MainMenuButton,NotNowButton,PauseObj,Restart;
	AudioScript mAudioScript;
	
	// Use this for initialization
	void Start () {

		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript>();

		// Each button is optional, and an unassigned one is simply left unwired.
		if (MainMenuButton != null) {
			MainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event 	+= MainMenuClickListener;
			MainMenuButton.GetComponent<DialogButton>().TouchUp_Click_Event		+= MainMenuUpClickListener;
		}

		if (NotNowButton != null) {
			NotNowButton.GetComponent<DialogButton>().TouchDown_Click_Event 	+= NotNowClickListener;
			NotNowButton.GetComponent<DialogButton>().TouchUp_Click_Event 		+= NotNowUpClickListener;
		}

		if (Restart != null) {
			Restart.GetComponent<DialogButton>().TouchDown_Click_Event 	+= RestartClickListener;
			Restart.GetComponent<DialogButton>().TouchUp_Click_Event 	+= RestartUpClickListener;
		}

	}

	void Update () {
	
		// Only one flag is served per frame, checked in the order resume, home, restart. Each flag
		// is cleared before its action runs so the action fires once.
		if (StaticVariables.resume) {
			StaticVariables.resume = false;
			PauseObj.SetActive(false);
		}
		else if (StaticVariables.home) {
			StaticVariables.home = false;
			Application.LoadLevel("MainMenuScene");
		}
		else if (StaticVariables.restart) {
			StaticVariables.restart = false;
			// Reloading by the loadedLevel index restarts whichever scene is current.
			Application.LoadLevel(Application.loadedLevel);
		}
	
	}


	void MainMenuClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void MainMenuUpClickListener(GameObject sender)
	{
		Application.LoadLevel("MainMenuScene");
	}
	
	void NotNowClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void NotNowUpClickListener(GameObject sender)
	{
		// timeScale is set back to 1 explicitly because hiding the overlay does not change it.
		Time.timeScale = 1;
		PauseObj.SetActive(false);
	}
	
	void RestartClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void RestartUpClickListener(GameObject sender)
	{
		Application.LoadLevel(Application.loadedLevel);
	}

}
