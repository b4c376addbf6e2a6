/*
 * One placed item with x, y, z, scale, a foreground flag and a name; COUNT, 50, is how many items
 * LevelGenerator reads per level.
 */
using UnityEngine;

public class Item
{
	public const int COUNT = 50;
	public float x, y, z, scale;
	public bool is_foreground;
	public string name;
	
	public Item (float x, float y, float z, float scale, bool is_foreground, string name)
	{
		this.x					= x;
		this.y					= y;
		this.z					= z;
		this.scale				= scale;
		this.is_foreground		= is_foreground;
		this.name				= name;
	}
}
