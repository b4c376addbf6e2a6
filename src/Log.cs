/*
 * Debug logging gated by ENABLED, false by default, that prefixes each message with the local long
 * time string.
 */
using UnityEngine;

public class Log
{
	public static bool ENABLED = false;

	private static string TimeStamp()
	{
		return System.DateTime.Now.ToLongTimeString();
	}
	
	public static void e(string message)
	{
		if (ENABLED)
			Debug.Log(TimeStamp() + ":   " + message);
	}
}
