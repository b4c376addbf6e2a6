/*
 * Kill fades this object's text from opaque to transparent over one second.
 */
using UnityEngine;

public class BombTimer : MonoBehaviour
{
	public void Kill()
	{
		TweenAlphaText ta = TweenAlphaText.Create(this.gameObject);
		ta.fromAlpha = 1.0f;
		ta.toAlpha = 0.0f;
		ta.duration = 1.0f;
		ta.Play();
	}
}
