// Stand-in for 2D Toolkit's tk2dTiledSprite (the renderer is not available here): a sprite repeated over
// its dimensions.
using UnityEngine;

public class tk2dTiledSprite : MonoBehaviour
{
	public Vector2 dimensions;
}
