/*
 * Holds a sprite, a text mesh and a static explicit tk2d size.
 */
using UnityEngine;

public class DialogAbout : MonoBehaviour {

	public tk2dSprite sprite;
	public tk2dTextMesh text;

	private static tk2dSpriteCollectionSize SIZE = tk2dSpriteCollectionSize.Explicit(1.0f, 640);

}
