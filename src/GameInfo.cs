/*
 * Describes a game by name, level number and index; the two-argument constructor leaves index at
 * 0.
 */
using UnityEngine;

public class GameInfo
{
	public string name;
	public int levelNo;
	public int index;
	
	public GameInfo(string name, int levelNo)
	{
		this.name					= name;
		this.levelNo				= levelNo;
	}
	
	public GameInfo(string name, int levelNo, int index)
	{
		this.name					= name;
		this.levelNo				= levelNo;
		this.index					= index;
	}
}
