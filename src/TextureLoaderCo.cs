using UnityEngine;
using System.Collections;

public class TextureLoaderCo : MonoBehaviour {
	
	public void LoadTexture(string name, GameObject target, string message) {
		StartCoroutine(LoadTextureCo(name, target, message));
	}
	
	IEnumerator LoadTextureCo(string name, GameObject target, string message) {
		// Random delay of 0.1 to 1.0 s spreads out simultaneous downloads.
		yield return new WaitForSeconds(RND.Range(1, 10) / 10f);
		WWW www = new WWW(name);		
		yield return www;
		if (www.isDone && www.error == null) {
			www.texture.wrapMode = TextureWrapMode.Clamp;
			www.texture.filterMode = FilterMode.Bilinear;
			// Target must handle OnComplete; failed downloads send no message at all.
			target.SendMessage("OnComplete", new MessageData(name, www.texture));
		}
	}
}
