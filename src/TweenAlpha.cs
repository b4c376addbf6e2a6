using UnityEngine;

/// <summary>
/// Fades the alpha of the tk2dSprite on its object and on the objects below it, from fromAlpha to
/// toAlpha over the tween's duration.
/// </summary>
public class TweenAlpha : UITweener
{
	public float fromAlpha = 1f;
	public float toAlpha = 1f;

	/// <summary>
	/// Adds a new tween to go. An older alpha tween still on go is switched off, so the two never
	/// fight over the same sprites.
	/// </summary>
	public static TweenAlpha Create(GameObject go)
	{
		TweenAlpha old = go.GetComponent<TweenAlpha>();
		if (old != null)
		{
			old.enabled = false;
		}
		TweenAlpha tween = go.AddComponent<TweenAlpha>();
		tween.enabled = false;
		return tween;
	}

	/// <summary>
	/// Sets the alpha at once, without a tween.
	/// </summary>
	public static void Set(GameObject go, float alpha)
	{
		SetAlpha(go.transform, alpha);
	}

	public void Play()
	{
		Play(true);
		Reset();
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		SetAlpha(transform, Mathf.Lerp(fromAlpha, toAlpha, factor));
	}

	private static void SetAlpha(Transform t, float alpha)
	{
		tk2dSprite sprite = t.gameObject.GetComponent<tk2dSprite>();
		if (sprite != null)
		{
			Color color = sprite.color;
			color.a = alpha;
			sprite.color = color;
		}
		for (int i = 0; i < t.childCount; i++)
		{
			SetAlpha(t.GetChild(i), alpha);
		}
	}
}
