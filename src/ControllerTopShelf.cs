/*
 * Top-bar buttons. Start shows the music and sound state. A sound click flips
 * SoundManager.soundEnabled, saves it as "pref_sound" 1/0 and swaps the icon. The music click has
 * an empty body, and feedback and more-games only log.
 */
using UnityEngine;

public class ControllerTopShelf : MonoBehaviour {

	public tk2dSprite buttonMusic;
	public tk2dSprite buttonSound;

	void Start () {
		this.buttonMusic.SetSprite(MusicManager.musicEnabled ? "music-on" : "music-off");
		this.buttonSound.SetSprite(SoundManager.soundEnabled ? "sound-on" : "sound-off");
	}

	public void OnMusicClick(){
	}

	public void OnSoundClick(){
		SoundManager.soundEnabled = !SoundManager.soundEnabled;
		PlayerPrefs.SetInt ("pref_sound", SoundManager.soundEnabled ? 1 : 0);
		buttonSound.SetSprite (SoundManager.soundEnabled ? "sound-on" : "sound-off");
	}

	public void OnFeedbackClick(){
		Debug.Log ("Feedback Click");
	}

	public void OnMoregamesClick(){
		Debug.Log ("More games Click");
	}
}
