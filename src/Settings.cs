/*
 * Collects PlayerPrefs key names, fixed game constants and static helpers for progress and time.
 * Level progress and per-game mode completion are read from and written to PlayerPrefs, and the
 * time helpers use either the local clock or UTC seconds since the stored epoch.
 */
using UnityEngine;
using System;

public class Settings : MonoBehaviour {
	
	[HideInInspector]
	public const string SOUND = "sound_fx";
	public const string MUSIC = "music";
	public const string OPENED_LEVELS = "opened_levels";
	public const string CURRENT_LEVEL = "current_level";
	public const string LAST_DAY_PLAYED = "last_day_played";
	public const string RELAX_MODE = "is_relax";
	public const string GAME_INDEX = "game_index";
	public const string QUEST_COUNT = "quest_count";
	
	public const float GAME_WIDTH = 600f;
	public const float GAME_HEIGHT = 1024f;
	
	/// <summary>
	/// Holds four values, so an index outside 0 to 3 throws.
	/// </summary>
	public static float[] TIME_FOR_LEVEL = {120, 180, 240, 180};
	
	public const int ITEMS_TO_FIND = 15;
		
	public const int DEF_SOUND = 1;
	public const int DEF_MUSIC = 1;
	
	public static string PACKAGE_NAME = "com.brinerel.hoantiqueoffice";
	public static GameInfo GAME_INFO;
	public static int GAME_MODE = 1;

	/// <summary>
	/// The epoch is 2013-01-01 UTC, so stored times are seconds since then.
	/// </summary>
	private static readonly DateTime Jan1st2013 = new DateTime(2013, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	
	/// <summary>
	/// Returns -1 when no day has been stored yet.
	/// </summary>
	public static int GetLastPlayedDay() {
		return PlayerPrefs.GetInt(LAST_DAY_PLAYED, -1);
	}
	
	/// <summary>
	/// Defaults to 1 when nothing is stored.
	/// </summary>
	public static int GetOpenedLevels() {
		return PlayerPrefs.GetInt(OPENED_LEVELS, 1);
	}
	
	public static int GetLevelsCount() {
		return 25;
	}
	
	public static int GetFacesCount() {
		return 21;
	}	
	
	/// <summary>
	/// Returns the local hour, 0 to 23, from DateTime.Now.
	/// </summary>
	public static int GetCurrentDay() {
		return System.DateTime.Now.Hour;
	}
	
	/// <summary>
	/// Formats "HH:MM:SS" counting down to the end of the current hour, with hours as the hour
	/// count. Example: hours=3 at 10:15:20 gives "03:44:39".
	/// </summary>
	public static string GetNextTime(int hours) {
		System.DateTime now = DateTime.Now;
		string result = string.Empty;
		int minutes = 59 - now.Minute;
		int seconds = 59 - now.Second;
		// Each part is zero padded by hand to two digits; hours of 100 or more are written in
		// full.
		result += hours > 9 ? string.Empty + hours : "0" + hours;
		result += minutes > 9 ? ":" + minutes : ":0" + minutes;
		result += seconds > 9 ? ":" + seconds : ":0" + seconds;
		return result;
	}
	
	
	public static void Awake() {
	}
	
	/// <summary>
	/// A double, as a float would step by tens of seconds at this size.
	/// </summary>
	public static double CurrentSystemTime() {
		var span = (DateTime.UtcNow - Jan1st2013);
		return span.TotalSeconds;
	}
	
	/// <summary>
	/// Same epoch as CurrentSystemTime, in milliseconds.
	/// </summary>
	public static double CurrentSystemTimeMilliseconds() {
		var span = (DateTime.UtcNow - Jan1st2013);
		return span.TotalMilliseconds;
	}
	
	/// <summary>
	/// The key is name_levelNo_modeN, so a game named park on level 2 reads park_2_mode1; a key
	/// never written reads as unsolved.
	/// </summary>
	public static bool IsMode1Solved(GameInfo game) {
		return (PlayerPrefs.GetInt(game.name + "_" + game.levelNo + "_mode1", 0) == 1);
	}
	
	public static bool IsMode2Solved(GameInfo game) {
		return (PlayerPrefs.GetInt(game.name + "_" + game.levelNo + "_mode2", 0) == 1);
	}
	
	public static bool IsMode3Solved(GameInfo game) {
		return (PlayerPrefs.GetInt(game.name + "_" + game.levelNo + "_mode3", 0) == 1);
	}
	
	public static bool IsMode4Solved(GameInfo game) {
		return (PlayerPrefs.GetInt(game.name + "_" + game.levelNo + "_mode4", 0) == 1);
	}
	
	/// <summary>
	/// Builds the same key as the IsModeNSolved readers; mode values other than 1 to 4 write keys
	/// that none of them reads.
	/// </summary>
	public static void CompleteMode(GameInfo game, int mode) {
		PlayerPrefs.SetInt(game.name + "_" + game.levelNo + "_mode" + mode, 1);
	}
}
