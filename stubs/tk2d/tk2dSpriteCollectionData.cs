// Stand-in for 2D Toolkit's tk2dSpriteCollectionData (the renderer is not available here): the sprites a
// tk2dSprite can show, found by name or by index.
using UnityEngine;

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	public int GetSpriteIdByName(string name, int defaultValue)
	{
		for (int i = 0; i < spriteDefinitions.Length; i++)
			if (spriteDefinitions[i] != null && spriteDefinitions[i].name == name)
				return i;
		return defaultValue;
	}

	public tk2dSpriteDefinition GetSpriteDefinition(int id)
	{
		if (id < 0 || id >= spriteDefinitions.Length)
			return null;
		return spriteDefinitions[id];
	}
}
