/*
 * Picks map, text and sprite data for one of three variants chosen by Init. An optional compare
 * table, read in Awake as lines of a name and three numbers, gives the sprite collection for each
 * name and variant: 0 means the original and 1 to 3 the layer collections. Without that table,
 * sprites come straight from the current variant's layer collection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DataController : MonoBehaviour
{
	public TextAsset assetCompare;
	public TextAsset assetMaps1, assetMaps2, assetMaps3;
	public TextAsset assetTexts;
	
	public tk2dSpriteCollectionData dataLayer1, dataLayer2, dataLayer3;
	public tk2dSpriteCollectionData dataOriginal;
	public tk2dSpriteCollectionData dataBackground;

	private int index;
	private Dictionary<string, Indexer> comp;
	
	void Awake ()
	{
		if (assetCompare != null)
		{
			comp 				= new Dictionary<string, Indexer>();
			System.IO.StringReader reader = new System.IO.StringReader(assetCompare.text);
        	string line 		= reader.ReadLine();		

			while (line != null)
			{
				// Each line needs at least four space-separated fields, the last three parseable
				// as 16-bit numbers; a repeated name makes Add throw.
				string[] fields	= line.Split(' ');
				if (fields != null)
					comp.Add(fields[0], new Indexer(Convert.ToInt16(fields[1]), Convert.ToInt16(fields[2]), Convert.ToInt16(fields[3])));
				
				line			= reader.ReadLine();
			}
		}
	}
	
	/// <summary>
	/// Expects 1, 2 or 3. GetMaps returns null for other values, and with a compare table
	/// SetLayerSprite reads indexes[index - 1], so 0 throws.
	/// </summary>
	public void Init(int index)
	{
		this.index = index;
	}
	
	public TextAsset GetMaps()
	{
		if (index == 1) return assetMaps1;
		if (index == 2) return assetMaps2;
		if (index == 3) return assetMaps3;
		
		return null;
	}
	
	public TextAsset GetTexts()
	{
		
		return assetTexts;
	}
	
	public void SetBackground(tk2dSprite sprite)
	{
		sprite.SetSprite(dataBackground, "background");
	}
	
	public void SetLayerSprite(tk2dSprite sprite, string name)
	{
		if (assetCompare != null)
		{
			Indexer indexer 			= null;			
			if (!comp.TryGetValue(name, out indexer))
				return;

			// For a table line "chair 0 2 1" and index 2, layer is 2 and the sprite comes from
			// dataLayer2.
			int layer 					= indexer.indexes[this.index - 1];
			// A name not listed, or a stored value outside 0 to 3, leaves the sprite unchanged.
			if (layer == 0)
				sprite.SetSprite(dataOriginal	, name);
			else if (layer == 1)
				sprite.SetSprite(dataLayer1		, name);
			else if (layer == 2)
				sprite.SetSprite(dataLayer2		, name);
			else if (layer == 3)
				sprite.SetSprite(dataLayer3		, name);
		} else
		{
			if (index == 1) sprite.SetSprite(dataLayer1, name);
			if (index == 2) sprite.SetSprite(dataLayer2, name);
			if (index == 3) sprite.SetSprite(dataLayer3, name);
		}
	}
	
	public bool SpriteExists(string name)
	{
		if (assetCompare != null)
		{
			// With a table this checks only that the name is listed, not that any collection holds
			// the sprite.
			return comp.ContainsKey(name);
		} else
		{
			if (index == 1) return dataLayer1.GetSpriteIdByName(name, -1) != -1;
			if (index == 2) return dataLayer2.GetSpriteIdByName(name, -1) != -1;
			if (index == 3) return dataLayer3.GetSpriteIdByName(name, -1) != -1;

			return false;	
		}
	}
	
	public void SetOriginalSprite(tk2dSprite sprite, string name)
	{
		sprite.SetSprite(dataOriginal, name);
	}
	
	class Indexer
	{
		public int[] indexes 	= new int[3];
		public Indexer(int i1, int i2, int i3)
		{
			indexes[0]			= i1;
			indexes[1]			= i2;
			indexes[2]			= i3;
		}
	}
}
