// Stand-in for 2D Toolkit's tk2dSlicedSprite (the renderer is not available here): a sprite stretched to
// its dimensions.
using UnityEngine;

public class tk2dSlicedSprite : MonoBehaviour
{
	public Vector2 dimensions;
}
