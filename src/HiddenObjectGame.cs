/*
 * Keeps a static catalogue of games in two lists: games holds every added entry and newGames only
 * those not marked installed. Name lookup searches games, while Size, Get and Shuffle use
 * newGames, so shuffling never reorders games.
 */
using UnityEngine;
using System.Collections.Generic;

public class HiddenObjectGame
{
	public static List<HiddenObjectGame> games	= new List<HiddenObjectGame> ();
	public static List<HiddenObjectGame> newGames	= new List<HiddenObjectGame> ();

	public string name;
	public string server_path;
	public string local_path;
	public string package_name;
	public string ean;
	public string price;
	public bool enabled;
	public bool installed;
	public bool useLocalIcon;
	
	public HiddenObjectGame(string name, string server_path, string package_name, string ean, string price, bool enabled, bool installed)
	{
		this.name					= name;
		this.server_path			= server_path;
		this.package_name 			= package_name;
		this.ean					= ean;
		// local_path starts out equal to the game's name.
		this.local_path				= name;
		this.price					= price;
		this.enabled				= enabled;
		this.installed				= installed;
	}
	
	public HiddenObjectGame(string name, string local_path)
	{
		this.name					= name;
		this.local_path				= local_path;
	}
	
	public HiddenObjectGame(string local_path)
	{
		this.local_path				= local_path;
	}
	
	public static HiddenObjectGame GetGameByName(string name)
	{
		foreach(HiddenObjectGame game in games)
		{
			if (game.name == name)
				return game;
		}
		return null;
	}
	
	public static int Size()
	{
		return newGames.Count;
	}
	
	public static void Add(HiddenObjectGame game)
	{
		games.Add(game);
		if (game.installed != true)
			newGames.Add(game);
	}
	
	/// <summary>
	/// Returns null for an index at or past the end; a negative index makes the list indexer throw.
	/// </summary>
	public static HiddenObjectGame Get(int index)
	{
		if (index < newGames.Count)
			return newGames[index];
		else return null;
	}
	
	public static void Clear()
	{
		games.Clear();
		// Assigns fresh lists after clearing, so anyone holding the old lists sees them empty.
		games = new List<HiddenObjectGame> ();
		newGames.Clear();
		newGames = new List<HiddenObjectGame> ();
	}
	
	public static void Shuffle()
	{
		int seed 	= RND.Range(1, 10000);
		System.Random random = new System.Random(seed);
		
		int n 			= newGames.Count;
		
		// Fisher-Yates: with 3 games, n becomes 2 and slot 2 swaps with a random slot from 0 to 2,
		// then n becomes 1 and slot 1 swaps with slot 0 or 1.
		while (n > 1) 
		{
		    n--;
		    int k = random.Next(n + 1);
		    HiddenObjectGame value 	= newGames[k];
		    newGames[k] 			= newGames[n];
		    newGames[n] 			= value;
		}
	}
}
