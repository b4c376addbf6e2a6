// Stand-in for Flurry's analytics agent (no analytics service here): logs what it is asked.
using System.Collections.Generic;
using UnityEngine;

public class FlurryAgent
{
	private static FlurryAgent instance = new FlurryAgent();

	public static FlurryAgent Instance { get { return instance; } }

	public void OnStartSession(string apiKey1, string apiKey2)
	{
		Debug.Log("Flurry: session started");
	}

	public void OnEndSession()
	{
		Debug.Log("Flurry: session ended");
	}

	public void LogEvent(string name)
	{
		Debug.Log("Flurry: event " + name);
	}

	public void LogEvent(string name, Dictionary<string, string> parameters)
	{
		Debug.Log("Flurry: event " + name + " " + string.Join(", ", parameters));
	}
}
