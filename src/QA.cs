/*
 * Three QA flags stored in PlayerPrefs as 0 or 1: LOAD reads them with default off, and each Check
 * method flips one flag and writes the new value back.
 */
using UnityEngine;

public static class QA {
	
	public static bool UNLOCK_ALL;
	public static bool INFINITE_HINTS;
	public static bool INFINITE_TIME;
	
	public static int COUNT = 1;
	
	/// <summary>
	/// Until this runs, the flags stay false whatever is stored.
	/// </summary>
	public static void LOAD() {
		UNLOCK_ALL = (PlayerPrefs.GetInt("UNLOCK_ALL", 0) == 1);
		INFINITE_HINTS = (PlayerPrefs.GetInt("INFINITE_HINTS", 0) == 1);
		INFINITE_TIME = (PlayerPrefs.GetInt("INFINITE_TIME", 0) == 1);
	}
	
	public static void CheckUnlockAll() {
		UNLOCK_ALL = !UNLOCK_ALL;
		PlayerPrefs.SetInt("UNLOCK_ALL", UNLOCK_ALL ? 1 : 0);
	}
	
	public static void CheckInfiniteHints() {
		INFINITE_HINTS = !INFINITE_HINTS;
		PlayerPrefs.SetInt("INFINITE_HINTS", INFINITE_HINTS ? 1 : 0);
	}
	
	public static void CheckInfiniteTime() {
		INFINITE_TIME = !INFINITE_TIME;
		PlayerPrefs.SetInt("INFINITE_TIME", INFINITE_TIME ? 1 : 0);
	}
}
