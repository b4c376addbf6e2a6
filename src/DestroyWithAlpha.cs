using UnityEngine;

/// <summary>
/// Leaves the scene with a fade: a black sprite over the whole screen goes from clear to opaque,
/// then the named scene is loaded. While it fades, its collider keeps touches from the screen
/// below, and a second Activate is ignored.
/// </summary>
public class DestroyWithAlpha : MonoBehaviour
{
	private static DestroyWithAlpha instance;

	public string sceneName;
	public float duration = 0.5f;
	public tk2dSprite sprite;

	private float time;
	private bool loaded;

	public static void Activate(string sceneName)
	{
		if (instance != null)
		{
			return;
		}
		GameObject go = new GameObject("DestroyWithAlpha");
		// In front of every dialog (they sit at z -100 to -300), centred on the 2048 x 1200 screen.
		go.transform.position = new Vector3(1024f, 600f, -500f);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(2048f, 1200f, 1f);
		tk2dSprite black = go.AddComponent<tk2dSprite>();
		black.SetSprite("black");
		black.color = new Color(0f, 0f, 0f, 0f);
		DestroyWithAlpha fade = go.AddComponent<DestroyWithAlpha>();
		fade.sprite = black;
		fade.sceneName = sceneName;
		instance = fade;
	}

	private void Update()
	{
		if (loaded)
		{
			return;
		}
		time += Time.deltaTime;
		float alpha = Mathf.Min(time / duration, 1f);
		if (sprite != null)
		{
			sprite.color = new Color(0f, 0f, 0f, alpha);
		}
		if (time >= duration)
		{
			// The new scene clears this object with the rest.
			loaded = true;
			Application.LoadLevel(sceneName);
		}
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
