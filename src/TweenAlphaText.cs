using UnityEngine;

/// <summary>
/// Fades the alpha of the tk2dTextMesh on its object from fromAlpha to toAlpha over the tween's
/// duration.
/// </summary>
public class TweenAlphaText : UITweener
{
	public float fromAlpha = 1f;
	public float toAlpha = 1f;

	/// <summary>
	/// Adds a new tween to go; an older one still on go is switched off.
	/// </summary>
	public static TweenAlphaText Create(GameObject go)
	{
		TweenAlphaText old = go.GetComponent<TweenAlphaText>();
		if (old != null)
		{
			old.enabled = false;
		}
		TweenAlphaText tween = go.AddComponent<TweenAlphaText>();
		tween.enabled = false;
		return tween;
	}

	/// <summary>
	/// Sets the alpha at once, without a tween.
	/// </summary>
	public static void Set(GameObject go, float alpha)
	{
		tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
		if (text != null)
		{
			Color color = text.color;
			color.a = alpha;
			text.color = color;
			text.Commit();
		}
	}

	public void Play()
	{
		Play(true);
		Reset();
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		Set(gameObject, Mathf.Lerp(fromAlpha, toAlpha, factor));
	}
}
