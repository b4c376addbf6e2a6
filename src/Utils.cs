/*
 * Static helpers that point tk2d sprites at textures and sprite collections, and that fetch tween
 * components. The Load methods build a one-sprite collection at runtime from a TextureHolder
 * texture and return false when it is missing. LoadImage, LoadOriginal and LoadBackground instead
 * pick sprites from collections TextureDataHolder already holds.
 */
using System;
using UnityEngine;
using Random = System.Random;

public class Utils
{
	public static Vector3 Copy(Vector3 v)
	{
		return new Vector3(v.x, v.y, v.z);
	}

	/// <summary>
	/// Shared by every collection built in Load and LoadWithNormals.
	/// </summary>
	private static tk2dSpriteCollectionSize SIZE = tk2dSpriteCollectionSize.Explicit(1f, 1f);
	
	public static bool Load (tk2dSprite sprite, String path){
		Log.e("Utils.Load("+path+")");
		Texture texture = TextureHolder.GetTexture (path);
		
		if (texture != null) {
			// The anchor is the texture center by integer division, so a 101 by 64 texture anchors
			// at (50, 32); the sprite takes id 0, the only one generated.
			tk2dSpriteCollectionData collection = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(texture, 
			                                                                                              SIZE, 
			                                                                                              new Rect(0, 0, texture.width, texture.height), 
			                                                                                              new Vector2(texture.width / 2, texture.height / 2));

			texture.wrapMode = TextureWrapMode.Clamp;
			texture.filterMode = FilterMode.Bilinear;
			sprite.SetSprite (collection, 0);
			return true;
		} 
		Debug.Log ("texture not found: "+path);
		return false;
	}
	
	public static void LoadImage (tk2dSprite sprite, int level, int layer, int index){
		tk2dSpriteCollectionData collection = TextureDataHolder.GetImage(level, layer);
		// The int overload turns the index into a sprite name, so index 3 selects the sprite named
		// "3", not the sprite with id 3.
		sprite.SetSprite (collection, string.Empty + index);
	}
	
	public static void LoadImage (tk2dSprite sprite, int level, int layer, String index){
		tk2dSpriteCollectionData collection = TextureDataHolder.GetImage(level, layer);
		sprite.SetSprite (collection, index);
	}
	
	public static void LoadOriginal (tk2dSprite sprite, int level, int index){
		tk2dSpriteCollectionData collection = TextureDataHolder.GetOriginal(level);
		sprite.SetSprite (collection, string.Empty + index);
	}
	
	public static void LoadOriginal (tk2dSprite sprite, int level, String index){
		tk2dSpriteCollectionData collection = TextureDataHolder.GetOriginal(level);
		sprite.SetSprite (collection, index);
	}
	
	public static void LoadBackground (tk2dSprite sprite, int level){
		tk2dSpriteCollectionData collection = TextureDataHolder.GetBackground(level);
		sprite.SetSprite (collection, 0);
	}
	
	public static void SetShader(tk2dSprite sprite, Shader shader, Color color)
	{
		GameObject go = sprite.gameObject;
		// Reading renderer.material gives this renderer its own material instance, so the change
		// does not reach other sprites sharing the original.
		go.renderer.material.shader = shader;
		go.renderer.material.color = color;
	}
	
	public static bool LoadWithNormals (tk2dSprite sprite, String path){

		Texture texture = TextureHolder.GetTexture (path);

		if (texture != null) {
			tk2dSpriteCollectionData collection = tk2dRuntime.SpriteCollectionGenerator.CreateFromTexture(texture, 
			                                                                                              SIZE, 
			                                                                                              new Rect(0, 0, texture.width, texture.height), 
			                                                                                              new Vector2(texture.width / 2, texture.height / 2));

			// Unlike Load, this leaves wrap and filter modes as they are, and gives the four quad
			// vertices normals along negative z for shaders that light by normals.
			tk2dSpriteDefinition internalSprite = collection.GetSpriteDefinition(0);
			if (internalSprite!=null){
				internalSprite.normals = new Vector3[] {
					new Vector3(0,0,-0.9999999f),
					new Vector3(0,0,-0.9999999f),
					new Vector3(0,0,-0.9999999f),
					new Vector3(0,0,-0.9999999f)
				};
			}

			sprite.SetSprite (collection, 0);
			return true;
		} 
		Debug.Log ("texture not found: "+path);
		return false;

	}
	
	public static TweenRotation GetRotation(GameObject go)
	{
		// Get-or-add, so callers reconfigure one TweenRotation per object instead of piling up new
		// ones; GetScale does the same for TweenScale.
		TweenRotation tr = go.GetComponent<TweenRotation>();
		if (tr == null)
			tr = go.AddComponent<TweenRotation>();
		return tr;
	}

	
	public static TweenScale GetScale(GameObject go)
	{
		TweenScale ts = go.GetComponent<TweenScale>();
		if (ts == null)
			ts = go.AddComponent<TweenScale>();
		return ts;
	}
}
