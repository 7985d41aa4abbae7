/*
 * Runs the main menu. Start fetches the AudioScript from HudCamera, starts the music and wires
 * down and up handlers on four buttons: each down plays the click sound, and each up either
 * toggles sound, loads ModeSelection or opens a web page outside the app. Every frame, Update
 * orbits the main camera and three animal objects around Pivot on the vertical axis.
 */
using UnityEngine;

public class MainMenuClickListeners : MonoBehaviour {

    public GameObject Sound,Play,RateUs,MoreApps;
    public GameObject Dog,Pivot, Cat,Cat2;

    private AudioScript mAudioScript;
    private float rotationsPerMinute= 10.0f;

    // Use this for initialization
    void Start () 
    {

        // Resets timeScale so the menu animation runs at normal speed even if a previous scene
        // left time changed.
        Time.timeScale = 1;

        mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript>();
        mAudioScript.playMusic (-1);

        // Handlers are added with +=, and no handler is ever removed in this class.
        Sound.GetComponent<DialogButton>().TouchDown_Click_Event += SoundClickListener;
        Sound.GetComponent<DialogButton>().TouchUp_Click_Event += SoundUpClickListener;
        Play.GetComponent<DialogButton>().TouchDown_Click_Event += PlayClickListener;
        Play.GetComponent<DialogButton>().TouchUp_Click_Event += PlayUpClickListener;
        RateUs.GetComponent<DialogButton>().TouchDown_Click_Event += RateUsClickListener;
        RateUs.GetComponent<DialogButton>().TouchUp_Click_Event += RateUsUpClickListener;
        MoreApps.GetComponent<DialogButton>().TouchDown_Click_Event += MoreAppsClickListener;
        MoreApps.GetComponent<DialogButton>().TouchUp_Click_Event += MoreAppsUpClickListener;
    }

    void SoundClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    void SoundUpClickListener(GameObject sender)
    {
        // With sounds off playMusic stops the music; with them on again it plays it.
        StaticVariables.soundsEnabled = !StaticVariables.soundsEnabled;
        mAudioScript.playMusic (-1);
    }

    void PlayClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    void PlayUpClickListener(GameObject sender)
    {
        Application.LoadLevel("ModeSelection");
    }

    void RateUsClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    void RateUsUpClickListener(GameObject sender)
    {
        // OpenURL passes the address to the system browser or store app.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }
        
    void MoreAppsClickListener(GameObject sender)
    {
        mAudioScript.playButtonClickSound();
    }

    void MoreAppsUpClickListener(GameObject sender)
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
    }

    // Update is called once per frame
    void Update () 
    {
        // The camera turns 20 degrees per second and the animals 50, both scaled by deltaTime so
        // the speed does not depend on frame rate. At 60 fps that is about 0.33 and 0.83 degrees
        // per frame, so the animals gain 30 degrees per second on the camera. The camera is found
        // by tag on every frame.
        GameObject.FindWithTag("MainCamera").transform.RotateAround(Pivot.transform.position, Vector3.up * 1.0f, 20.0f * Time.deltaTime);
        Dog.transform.RotateAround(Pivot.transform.position, Vector3.up * 1.0f, 50.0f * Time.deltaTime);
        Cat.transform.RotateAround(Pivot.transform.position, Vector3.up * 1.0f, 50.0f * Time.deltaTime);
        Cat2.transform.RotateAround(Pivot.transform.position, Vector3.up * 1.0f, 50.0f * Time.deltaTime);
    }
}
