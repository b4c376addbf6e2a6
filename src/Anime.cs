/*
 * Static helpers that attach a new tween component to a GameObject and start it. Each call adds
 * another component, so repeated calls on one object stack tweens rather than replace them.
 */
using UnityEngine;

public class Anime : MonoBehaviour
{
	/// <summary>
	/// The float form uses one value for all three axes, so 0.5 to 1 becomes (0.5,0.5,0.5) to
	/// (1,1,1).
	/// </summary>
	public static void AddScale(GameObject go, float fromScale, float toScale, float duration)
	{
		TweenScale s		= go.AddComponent<TweenScale>();
		s.from 				= new Vector3(fromScale, fromScale, fromScale);
		s.to 				= new Vector3(toScale, toScale, toScale);
		s.duration 			= duration;
		s.Play(true);
	}
	
	public static void AddScale(GameObject go, Vector3 fromScale, Vector3 toScale, float duration)
	{
		TweenScale s		= go.AddComponent<TweenScale>();
		s.from 				= fromScale;
		s.to 				= toScale;
		s.duration 			= duration;
		s.Play(true);
	}
	
	public static void AddAlpha(GameObject go, float fromAlpha, float toAlpha, float duration)
	{
		TweenAlpha a		= TweenAlpha.Create(go);
		a.fromAlpha 		= fromAlpha;
		a.toAlpha 			= toAlpha;
		a.duration 			= duration;
		a.Play();
	}
	
	/// <summary>
	/// Returns the started tween so the caller keeps a handle to it.
	/// </summary>
	public static TweenPosition AddTransition(GameObject go, Vector3 from, Vector3 to, float duration)
	{
		TweenPosition t		= go.AddComponent<TweenPosition>();
		t.from 				= from;
		t.to 				= to;
		t.duration 			= duration;
		t.Play(true);
		
		return t;
	}
}
