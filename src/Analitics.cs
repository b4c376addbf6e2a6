/*
 * Starts an analytics session when the first instance wakes, logs a one-time install event and a
 * launch event, and forwards named events with up to two parameters to FlurryAgent. A counter of
 * woken copies ends the session when the last one is disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class Analitics : MonoBehaviour
{
	public static string APP_INSTALLS 	= "APP_INSTALLS";
	public static string APP_LAUNCHES	= "APP_LAUNCHES";
	
	private static Analitics _instance;
	/// <summary>
	/// Counts every Awake, duplicates included, and each OnDisable lowers it, so a destroyed
	/// duplicate cancels its own increment.
	/// </summary>
	private static int instance_count = 0;

	void Awake()
	{		
		instance_count++;
		
		if (_instance)
		{
			Destroy(gameObject);
			return;	
		}
		_instance = this;
		
		DontDestroyOnLoad(gameObject);
		
		OnStartSession();
		
		// The key defaults to 1, so the install event fires only on the first run, before 0 is
		// stored.
		if (PlayerPrefs.GetInt(APP_INSTALLS, 1) == 1)
		{
			PlayerPrefs.SetInt(APP_INSTALLS, 0);
			LogEvent(APP_INSTALLS);
		}
		
		LogEvent(APP_LAUNCHES);
	}
	
	void OnDisable()
	{
		instance_count--;
		
		if (instance_count == 0)
			OnEndSession();
	}

	void OnStartSession()
	{
		FlurryAgent.Instance.OnStartSession("YOUR_FLURRY_API_KEY_1", "YOUR_FLURRY_API_KEY_2");
	}
	
	void OnEndSession()
	{
		FlurryAgent.Instance.OnEndSession();
	}
	
	public static void LogEvent(string name)
	{
		Log.e("EVENT: " + name);
		
		if (FlurryAgent.Instance != null)
			FlurryAgent.Instance.LogEvent(name);
	}

	public static void LogEvent(string name, string parameter, string value)
	{
		Log.e("EVENT: " + name + " | " + parameter + " : " + value);
		
		if (FlurryAgent.Instance != null)
			FlurryAgent.Instance.LogEvent(name, new Dictionary<string, string> { { parameter, value } });
	}

	public static void LogEvent(string name, string parameter1, string value1, string parameter2, string value2)
	{
		Log.e("EVENT: " + name + " | " + parameter1 + " : " + value1 + " | " + parameter2 + " : " + value2);
		
		if (FlurryAgent.Instance != null)
			FlurryAgent.Instance.LogEvent(name, new Dictionary<string, string> { { parameter1, value1 }, { parameter2, value2 } });
	}
}
