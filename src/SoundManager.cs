/*
 * Plays short sound effects through one persistent instance. The first SoundManager to wake
 * becomes the static instance, survives scene loads and reads the sound preference, and later
 * copies destroy themselves. Every static method returns silently when there is no instance or
 * sound is off, and otherwise plays its own clip once through the AudioSource on the instance's
 * GameObject.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	/// <summary>
	/// Set in the inspector; each of the 24 static methods plays exactly one of these clips, and no
	/// two share one.
	/// </summary>
	public AudioClip clickAudioClip;
	public AudioClip collectAudioClip;
	public AudioClip touchAudioClip;
	public AudioClip errorAudioClip;
	public AudioClip timeoutAudioClip;
	public AudioClip tickAudioClip;
	public AudioClip winAudioClip;
	public AudioClip openDialogAudioClip;
	public AudioClip openMarketAudioClip;
	public AudioClip buyAudioClip;
	public AudioClip useAudioClip;
	public AudioClip imposibleAudioClip;
	public AudioClip startAudioClip;
	public AudioClip bonusAudioClip;
	public AudioClip bombStepAudioClip;
	public AudioClip explosionAudioClip;
	public AudioClip magnetoAudioClip;
	public AudioClip fairyStartAudioClip;
	public AudioClip fairyFinishAudioClip;
	public AudioClip coinAudioClip;
	public AudioClip questAudioClip;
	public AudioClip pauseOnAudioClip;
	public AudioClip pauseOffAudioClip;
	public AudioClip winsAudioClip;
	
	/// <summary>
	/// Static, so it can be read or changed with no instance; Awake is the only place here that
	/// loads it from pref_sound.
	/// </summary>
	public static bool soundEnabled;
	
	public float sfxVolume = 1.0f;

	/// <summary>
	/// Null until the first Awake; while null, every sound call is dropped.
	/// </summary>
	static SoundManager instance = null;
	
	void Awake() {
		// A later copy returns before touching soundEnabled, so it never overwrites the flag.
		if (instance != null) {
			Destroy(gameObject);
			return;
		}
		// A missing preference counts as on.
		soundEnabled = PlayerPrefs.GetInt("pref_sound", 1) == 1;
		instance = this;
		GameObject.DontDestroyOnLoad(gameObject);
	}
	
	public static void OpenDialog() {
		if (instance == null) {
			return;
		}
		// Calls made while sound is off are dropped, not queued, so turning sound on later replays
		// nothing.
		if (!soundEnabled) {
			return;
		}
		// PlayOneShot plays over any sound already on the source instead of cutting it off.
		instance.audio.PlayOneShot(instance.openDialogAudioClip);
	}
	
	public static void Buy() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.buyAudioClip);
	}
	
	public static void Use() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.useAudioClip);
	}
	
	public static void Imposible() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.imposibleAudioClip);
	}
	
	public static void OpenMarket() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.openMarketAudioClip);
	}
	
	/// <summary>
	/// The instance check comes before the sound check, so a missing manager is never dereferenced.
	/// </summary>
	public static void PlayClick() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.clickAudioClip);
	}
	
	public static void PlayError() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.errorAudioClip);
	}
	
	public static void PlayTimeout() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.timeoutAudioClip);
	}
	
	public static void PlayWin() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.winAudioClip);
	}
	
	public static void PlayBonus() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.bonusAudioClip);
	}
	
	/// <summary>
	/// Each call starts another copy of the tick clip while earlier copies keep playing.
	/// </summary>
	public static void PlayTick() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.tickAudioClip);
	}
	
	public static void PlayTouch() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.touchAudioClip);
	}
	
	public static void PlayStart() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.startAudioClip);
	}
	
	public static void PlayCollect() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.collectAudioClip);
	}
	
	public static void PlayBombStep() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.bombStepAudioClip);
	}
	
	public static void PlayExplosion() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.explosionAudioClip);
	}
	
	public static void PlayMagneto() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.magnetoAudioClip);
	}
	
	public static void PlayFairyStart() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.fairyStartAudioClip);
	}
	
	public static void PlayFairyFinish() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.fairyFinishAudioClip);
	}
	
	public static void PlayCoin() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.coinAudioClip);
	}
	
	public static void PlayQuest() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.questAudioClip);
	}
	
	/// <summary>
	/// PlayPauseOn and PlayPauseOff are independent calls; nothing here pairs or orders them.
	/// </summary>
	public static void PlayPauseOn() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.pauseOnAudioClip);
	}
	
	public static void PlayPauseOff() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.pauseOffAudioClip);
	}
	
	/// <summary>
	/// Plays winsAudioClip, a separate clip from the one PlayWin uses.
	/// </summary>
	public static void PlayWins() {
		if (instance == null) {
			return;
		}
		if (!soundEnabled) {
			return;
		}
		instance.audio.PlayOneShot(instance.winsAudioClip);
	}
}
