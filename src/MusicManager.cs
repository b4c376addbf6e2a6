/*
 * Plays looping music on three channels, lobby, loading and a set of game tracks, each with a
 * current and a target volume. The static methods only set targets and, when music is enabled,
 * start a source. Update then moves each volume toward its target by FadeSpeed per second and
 * pauses or stops a channel that reaches zero. One instance survives scene loads, and static calls
 * are ignored until its Awake has run.
 */
using System;

using UnityEngine;

public class MusicManager : MonoBehaviour {

	public AudioClip lobbyAudioClip;
	public AudioClip loadingAudioClip;
	public AudioClip[] musicAudioClip;
	
	public float FadeSpeed = 2.0f;

	AudioSource lobbyAudioSource;
	AudioSource loadingAudioSource;
	AudioSource[] musicAudioSource;
	
	/// <summary>
	/// Set by the first Awake; every static method returns early while it is null.
	/// </summary>
	static MusicManager instance = null;	
	
	public float lobbyValue = 0.0f;
	public float lobbyTargetValue = 0.0f;
	
	public float loadingValue = 0.0f;
	public float loadingTargetValue = 0.0f;
	
	public float musicValue = 0.0f;
	public float musicTargetValue = 0.0f;
	
	/// <summary>
	/// Read from pref_music in Awake, default on; when false the Play methods still set targets but
	/// start no source, so the volumes fade with nothing audible.
	/// </summary>
	public static bool musicEnabled = true;
	
	void Awake() {
		// A later copy destroys itself before adding any sources, so the first instance keeps its
		// state.
		if (instance != null) {
			Destroy(gameObject);
			return;
		} else {
			instance = this;
			GameObject.DontDestroyOnLoad(gameObject);
		}
		lobbyAudioSource = gameObject.AddComponent<AudioSource>();
		lobbyAudioSource.loop = true;
		lobbyAudioSource.playOnAwake = false;
		lobbyAudioSource.clip = lobbyAudioClip;
		loadingAudioSource = gameObject.AddComponent<AudioSource>();
		loadingAudioSource.loop = true;
		loadingAudioSource.playOnAwake = false;
		loadingAudioSource.clip = loadingAudioClip;
		// One source per clip, in the same order, so a track index picks both.
		musicAudioSource = new AudioSource[musicAudioClip.Length];
		for (int i = 0; i < musicAudioClip.Length; i++) {
			musicAudioSource[i] = gameObject.AddComponent<AudioSource>();
			musicAudioSource[i].loop = true;
			musicAudioSource[i].playOnAwake = false;
			musicAudioSource[i].clip = musicAudioClip[i];
		}
		musicEnabled = PlayerPrefs.GetInt("pref_music", 1) == 1;
	}
		
	public static void PlayLobby() {
		if (instance == null) {
			return;
		}
		instance.lobbyTargetValue = 1.0f;
		instance.loadingTargetValue = 0.0f;
		instance.musicTargetValue = 0.0f;
		if (musicEnabled) {
			instance.lobbyAudioSource.Play();
		}
	}
	
	public static void StopLobby() {
		if (instance == null) {
			return;
		}
		instance.lobbyTargetValue = 0.0f;
	}
	
	public static void PlayLoading() {		
		if (instance == null) {
			return;
		}
		instance.lobbyTargetValue = 0.0f;
		instance.loadingTargetValue = 1.0f;
		if (musicEnabled) {
			instance.loadingAudioSource.Play();
		}
	}
	
	void Update() {
		if (lobbyTargetValue != lobbyValue) {
			if (lobbyTargetValue > lobbyValue) {
				// With FadeSpeed 2 a fade from 0 to 1 takes 0.5 s; the clamp keeps it from
				// overshooting the target.
				lobbyValue += Time.deltaTime * FadeSpeed;
				if (lobbyValue > lobbyTargetValue) {
					lobbyValue = lobbyTargetValue;
				}
			} if (lobbyTargetValue < lobbyValue) {
				lobbyValue -= Time.deltaTime * FadeSpeed;
				if (lobbyValue < lobbyTargetValue) {
					lobbyValue = lobbyTargetValue;
				}
			}
			lobbyAudioSource.volume = lobbyValue;
			// Lobby and loading are only paused at zero, while the music channel below stops its
			// sources.
			if (lobbyValue == 0.0f && lobbyAudioSource.isPlaying) {
				lobbyAudioSource.Pause();
			}
		}
		
		if (loadingTargetValue != loadingValue) {
			if (loadingTargetValue > loadingValue) {
				loadingValue += Time.deltaTime * FadeSpeed;
				if (loadingValue > loadingTargetValue) {
					loadingValue = loadingTargetValue;
				}
			} if (loadingTargetValue < loadingValue) {
				loadingValue -= Time.deltaTime * FadeSpeed;
				if (loadingValue < loadingTargetValue) {
					loadingValue = loadingTargetValue;
				}
			}
			loadingAudioSource.volume = loadingValue;
			if (loadingValue == 0.0f && loadingAudioSource.isPlaying) {
				loadingAudioSource.Pause();
			}
		}
		
		if (musicTargetValue != musicValue) {
			if (musicTargetValue > musicValue) {
				musicValue += Time.deltaTime * FadeSpeed;
				if (musicValue > musicTargetValue) {
					musicValue = musicTargetValue;
				}
			} if (musicTargetValue < musicValue) {
				musicValue -= Time.deltaTime * FadeSpeed;
				if (musicValue < musicTargetValue) {
					musicValue = musicTargetValue;
				}
			}
			for (int i = 0; i < instance.musicAudioSource.Length; i++) {
				musicAudioSource[i].volume = musicValue;
			}
			if (musicValue == 0.0f) {
				for (int i = 0; i < instance.musicAudioSource.Length; i++) {					
					if (musicAudioSource[i].isPlaying) {
						musicAudioSource[i].Stop();
					}
				}
			}
		}
		
	}
	
	public static void PlayGame() {
		if (instance == null) {
			return;
		}
		// A nonzero target means game music is already playing or fading in, so no second track is
		// started.
		if (instance.musicTargetValue > 0.0f) {
			return;
		}
		instance.loadingTargetValue = 0.0f;
		
		System.Random rnd = new System.Random();
		// System.Random's upper bound is exclusive, so any index of musicAudioClip can be chosen.
		int track = rnd.Next(0, instance.musicAudioClip.Length);
		
		instance.musicTargetValue = 1.0f;
		
		if (musicEnabled) {
			instance.musicAudioSource[track].Play();
		}		
	}
}
