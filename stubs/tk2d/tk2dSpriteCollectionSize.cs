// Stand-in for 2D Toolkit's tk2dSpriteCollectionSize (the renderer is not available here): how a
// collection made at run time maps pixels to world units. Here the world is measured in screen pixels,
// so it is only recorded.
public class tk2dSpriteCollectionSize
{
	public float orthoSize;
	public float targetHeight;

	public static tk2dSpriteCollectionSize Explicit(float orthoSize, float targetHeight)
	{
		tk2dSpriteCollectionSize s = new tk2dSpriteCollectionSize();
		s.orthoSize = orthoSize;
		s.targetHeight = targetHeight;
		return s;
	}
}
