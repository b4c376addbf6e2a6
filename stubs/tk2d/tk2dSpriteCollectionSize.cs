// Stand-in for 2D Toolkit's tk2dSpriteCollectionSize (the renderer is not available here): how a
// collection made at run time maps pixels to world units. Here the world is measured in screen pixels,
// so nothing of it is kept.
public class tk2dSpriteCollectionSize
{
	public static tk2dSpriteCollectionSize Explicit(float orthoSize, float targetHeight)
	{
		return new tk2dSpriteCollectionSize();
	}
}
