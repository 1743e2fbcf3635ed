using UnityEngine;

/// <summary>
/// Plays the scene's sounds while the saved sound setting is on.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	public AudioSource backgroundSound;
	public AudioSource boxCompleteSound;
	public AudioSource levelCompleteSound;

	/// <summary>
	/// Sound is on unless the setting is saved as 0.
	/// </summary>
	public bool isSoundOn{
		get{ return PlayerPrefs.GetInt(GLOBAL.kIsSoundOnOffKey,1)!=0; }
	}

	void Awake () {
		instance = this;
	}

	public void PlayBackgroundSound () {
		if (isSoundOn) {
			backgroundSound.Play ();
		}
	}

	public void PlayboxCompleteSound () {
		if (isSoundOn) {
			boxCompleteSound.Play ();
		}
	}

	public void PlayLevelComplete () {
		if (isSoundOn) {
			levelCompleteSound.Play ();
		}
	}
}
