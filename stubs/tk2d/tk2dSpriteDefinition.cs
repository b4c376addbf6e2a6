// Stand-in for 2D Toolkit's tk2dSpriteDefinition (the renderer is not available here): one sprite of a
// collection, a name and a size in world units (the world is measured in screen pixels).
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
	public Vector2 size;
	public Vector3[] normals;
}
