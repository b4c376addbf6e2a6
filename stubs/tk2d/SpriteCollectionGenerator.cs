// Stand-in for 2D Toolkit's tk2dRuntime.SpriteCollectionGenerator (the renderer is not available here):
// makes a one-sprite collection from a texture at run time. The sprite is named after the texture and is
// as large as the region, in pixels. The collection sits on a template object, so it takes no part in
// the scene and is not listed with it.
using UnityEngine;

namespace tk2dRuntime
{
	public static class SpriteCollectionGenerator
	{
		public static tk2dSpriteCollectionData CreateFromTexture(Texture texture, tk2dSpriteCollectionSize size, Rect region, Vector2 anchor)
		{
			tk2dSpriteDefinition def = new tk2dSpriteDefinition();
			def.name = texture.name;
			def.size = new Vector2(region.width, region.height);
			tk2dSpriteCollectionData data = Host.Prefab("SpriteCollection").AddComponent<tk2dSpriteCollectionData>();
			data.spriteDefinitions = new tk2dSpriteDefinition[] { def };
			return data;
		}
	}
}
