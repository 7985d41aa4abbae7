using UnityEngine;

/// <summary>
/// The screen's sounds, played through the AudioSource on HudCamera. Nothing plays while
/// StaticVariables.soundsEnabled is false.
/// </summary>
public class AudioScript : MonoBehaviour {

	public AudioClip BackgroundMusic;
	public AudioClip ButtonClick;
	public AudioClip[] Sounds;
	private AudioSource mAudioSource;

	void Awake ()
	{
		mAudioSource = GetComponent<AudioSource>();
	}

	/// <summary>
	/// -1 plays the screen's background music, 0 and up that entry of Sounds. With sounds off the
	/// music stops instead.
	/// </summary>
	public void playMusic (int index)
	{
		if (!StaticVariables.soundsEnabled)
		{
			mAudioSource.Stop ();
		}
		else if (index < 0)
		{
			mAudioSource.clip = BackgroundMusic;
			mAudioSource.Play ();
		}
		else
		{
			mAudioSource.PlayOneShot (Sounds[index]);
		}
	}

	public void playButtonClickSound ()
	{
		if (StaticVariables.soundsEnabled)
			mAudioSource.PlayOneShot (ButtonClick);
	}
}
