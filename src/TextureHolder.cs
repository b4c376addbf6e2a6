/*
 * Caches textures loaded from Resources by path in a static dictionary, setting clamp wrap and
 * bilinear filtering on load. GetTexture returns a cached entry or loads and looks it up again,
 * giving null when nothing loads, and Clear unloads every cached texture and empties the cache.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextureHolder {
	
	static Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
	
	public static Texture GetTexture(string name) {
		Texture texture = null;
		if (textures.TryGetValue(name, out texture)) {
			return texture;
		}
		if (LoadTexture(name)) {
			return GetTexture(name);
		}
		return null;
	}
	
	public static bool LoadTexture(string name) {
		Texture texture = Resources.Load(name) as Texture;
		if (texture != null) {
			texture.wrapMode = TextureWrapMode.Clamp;
			texture.filterMode = FilterMode.Bilinear;
			// A duplicate keeps the first entry and still makes LoadTexture return true.
			if (textures.ContainsKey(name)) {
				Debug.LogError("Texture dublicate: " + name);
			} else {
				textures.Add(name, texture);
			}
		}
		return (texture != null);
	}
	
	public static void Clear() {
		foreach (KeyValuePair<string, Texture> keyValuePair in textures) {
			Resources.UnloadAsset(keyValuePair.Value);
		}
		textures.Clear();
	}
}
