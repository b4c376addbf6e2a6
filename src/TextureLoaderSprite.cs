/*
 * Looks up the tk2dSprite on the same GameObject once, in Awake, and keeps the reference.
 */
using UnityEngine;


public class TextureLoaderSprite : MonoBehaviour
{
    public string name;
    private tk2dSprite sprite;

    private static tk2dSpriteCollectionSize SIZE = 
        tk2dSpriteCollectionSize.Explicit(1, 640);

    private void Awake()
    {
        sprite = GetComponent<tk2dSprite>();
    }
}
