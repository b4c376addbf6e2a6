using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static cache of the levels' sprite collections, keyed by resource path: the layers of a level's
/// picture, its originals (the slot pictures) and its background. Each is looked up once in
/// Resources and kept; one that is not there stays null, and setting a sprite from a
/// null collection leaves it blank.
/// </summary>
public class TextureDataHolder {

	static Dictionary<string, tk2dSpriteCollectionData> collections = new Dictionary<string, tk2dSpriteCollectionData>();

	public static tk2dSpriteCollectionData GetImage(int level, int layer) {
		return Get("Level_" + level + "/Layer_" + layer + "/data");
	}

	public static tk2dSpriteCollectionData GetOriginal(int level) {
		return Get("Level_" + level + "/Original/data");
	}

	public static tk2dSpriteCollectionData GetBackground(int level) {
		return Get("Level_" + level + "/Background/data");
	}

	/// <summary>
	/// The collection is a prefab holding a tk2dSpriteCollectionData, as DataController's fields are.
	/// </summary>
	static tk2dSpriteCollectionData Get(string path) {
		tk2dSpriteCollectionData data = null;
		if (collections.TryGetValue(path, out data)) {
			return data;
		}
		GameObject go = Resources.Load(path) as GameObject;
		if (go != null) {
			data = go.GetComponent<tk2dSpriteCollectionData>();
		}
		if (data == null) {
			Debug.Log("sprite collection not found: " + path);
		}
		collections.Add(path, data);
		return data;
	}
}
