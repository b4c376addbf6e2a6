// Stand-in for NGUI's UITweener (the UI library is not available here): the base of the tweens. While
// enabled it advances each Update by Time.deltaTime / duration and hands the eased factor to OnUpdate.
// A Once tween that reaches its end disables itself, then sends callWhenFinished to eventReceiver
// (the receiver may start it again); Loop starts over, PingPong turns back.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float duration = 1f;
	public bool steeperCurves;
	public GameObject eventReceiver;
	public string callWhenFinished;

	private double factor;
	private int direction = 1;

	/// <summary>Applies the eased factor (0 = start, 1 = end); isFinished on a Once tween's last sample.
	/// A subclass implements this and declares no Update of its own.</summary>
	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>Winds back to the start of the current direction; nothing is applied until the next Update.</summary>
	public void Reset()
	{
		factor = direction > 0 ? 0.0 : 1.0;
	}

	/// <summary>Runs on from where it is, toward the end (forward) or the start.</summary>
	public void Play(bool forward)
	{
		direction = forward ? 1 : -1;
		enabled = true;
	}

	void Update()
	{
		factor += duration > 0f ? direction * (double)Time.deltaTime / duration : direction;
		if (style == Style.Loop)
		{
			if (factor > 1.0 || factor < 0.0)
				factor -= Math.Floor(factor);
		}
		else if (style == Style.PingPong)
		{
			if (factor > 1.0)
			{
				factor = Math.Max(0.0, 2.0 - factor);
				direction = -1;
			}
			else if (factor < 0.0)
			{
				factor = Math.Min(1.0, -factor);
				direction = 1;
			}
		}
		else if (direction > 0 ? factor >= 1.0 : factor <= 0.0)
		{
			factor = direction > 0 ? 1.0 : 0.0;
			OnUpdate(Ease((float)factor), true);
			enabled = false;
			if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
				eventReceiver.SendMessage(callWhenFinished);
			return;
		}
		OnUpdate(Ease((float)factor), false);
	}

	float Ease(float f)
	{
		const float half = 1.5707964f;
		switch (method)
		{
			case Method.EaseIn:
				f = 1f - MathF.Cos(f * half);
				return steeperCurves ? f * f : f;
			case Method.EaseOut:
				f = MathF.Sin(f * half);
				return steeperCurves ? 1f - (1f - f) * (1f - f) : f;
			case Method.EaseInOut:
				f = 0.5f - 0.5f * MathF.Cos(f * MathF.PI);
				return steeperCurves ? f * f * (3f - 2f * f) : f;
			case Method.BounceIn:
				return 1f - Bounce(1f - f);
			case Method.BounceOut:
				return Bounce(f);
		}
		return f;
	}

	// Lands at 1 in a fall and three ever smaller hops.
	static float Bounce(float f)
	{
		if (f < 1f / 2.75f)
			return 7.5625f * f * f;
		if (f < 2f / 2.75f)
		{
			f -= 1.5f / 2.75f;
			return 7.5625f * f * f + 0.75f;
		}
		if (f < 2.5f / 2.75f)
		{
			f -= 2.25f / 2.75f;
			return 7.5625f * f * f + 0.9375f;
		}
		f -= 2.625f / 2.75f;
		return 7.5625f * f * f + 0.984375f;
	}
}
