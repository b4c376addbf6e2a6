/*
 * Downloads a texture from a URL in a coroutine after a random 0.1 to 1.0 s delay, then sends
 * OnComplete with a MessageData to the target; a failed download sends nothing, and the request is
 * disposed either way.
 */
using UnityEngine;
using System.Collections;

public class TextureLoaderCo : MonoBehaviour {
	
	public void LoadTexture(string name, GameObject target, string message) {
		StartCoroutine(LoadTextureCo(name, target, message));
	}
	
	IEnumerator LoadTextureCo(string name, GameObject target, string message) {
		yield return new WaitForSeconds(RND.Range(1, 10) / 10f);
		WWW www = new WWW(name);		
		yield return www;
		if (www.isDone && www.error == null) {
			// Each read of www.texture makes a new texture, so it is read once.
			Texture2D texture = www.texture;
			texture.wrapMode = TextureWrapMode.Clamp;
			texture.filterMode = FilterMode.Bilinear;
			target.SendMessage("OnComplete", new MessageData(name, texture));
		}
		www.Dispose();
	}
}
