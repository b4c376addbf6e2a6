using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh engine with fresh PlayerPrefs and the game's four scenes registered, as
/// the Player does, and drives it the same way: scenes, button presses, taps, keys and time.
/// </summary>
public abstract class Play : IDisposable
{
	protected readonly List<string> log = new List<string>();
	private readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected Play()
	{
		Host.RegisterScene("SceneMenu", SceneMenu.Build);
		Host.RegisterScene("SceneLoading", SceneLoading.Build);
		Host.RegisterScene("SceneGame", SceneGame.Build);
		Host.RegisterScene("SceneMiniGames", SceneMiniGames.Build);
		Host.Log = log.Add;
		Host.Reset(prefs);
		Translate.Set(Translate.EN);
		// As at a start of the game: no round handed between scenes yet.
		ExchangeData.level = null;
		ExchangeData.quest = null;
	}

	public void Dispose()
	{
		Host.Reset(null);
		File.Delete(prefs);
	}

	/// <summary>Quits and starts the game again on the saved progress, as a new run of the Player.</summary>
	protected void Restart()
	{
		Host.Quit();
		Host.Reset(prefs);
	}

	/// <summary>Loads a scene as the game does, then lets it run a moment.</summary>
	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Host.Step(0.5f);
	}

	/// <summary>Presses the button on the active object of that name, as the Player's click does.</summary>
	protected static void Click(string name)
	{
		GameObject go = Host.Find(name);
		Assert.True(go != null, "no active object " + name);
		Vector3 at = go.transform.position;
		Assert.True(at.x >= 0f && at.x <= 2048f && at.y >= 0f && at.y <= 1200f, name + " is not on the screen");
		tk2dButton button = go.GetComponent<tk2dButton>();
		if (button != null)
		{
			button.Press();
		}
		else
		{
			go.GetComponent<tk2dUIItem>().Press();
		}
		Host.Step(0.5f);
	}

	protected static T Find<T>(string name) where T : Component
	{
		GameObject go = Host.Find(name);
		Assert.True(go != null, "no active object " + name);
		return go.GetComponent<T>();
	}

	protected static string Screen()
	{
		return Host.Describe();
	}
}
