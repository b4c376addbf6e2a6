/*
 * Keeps the chosen interface language in PlayerPrefs and reduces it to an index: 1 for Russian, 0
 * for anything else.
 */
using System;
using UnityEngine;
public class Translate
{
	public const string EN = "en";
	public const string RU = "ru";
	
	private static bool INITED;

	public Translate()
	{
	}

	private static string LANGUAGE = string.Empty;
	private static void Init()
	{
		// Falls back to the system language name, so "Russian" lowercases to "russian", contains
		// "ru" and gives 1.
		LANGUAGE = PlayerPrefs.GetString ("current_language", Application.systemLanguage.ToString().ToLower());

		INITED = true;
	}

	public static void Set(string language)
	{
		LANGUAGE = language;
		PlayerPrefs.SetString ("current_language", LANGUAGE);
	}

	public static int Language()
	{
		if (!INITED)
			Init();
		if (LANGUAGE.Contains(Translate.RU))
			return 1;
		else return 0;
	}

	public static bool IsNeedArticle()
	{
		if (Language() == 0)
			return true;
		else
			return false;
	}
}
