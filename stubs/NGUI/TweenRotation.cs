// Stand-in for NGUI's TweenRotation (the UI library is not available here): turns the local Euler angles
// from `from` to `to`, the whole way (0 to 360 is a full turn).
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localEulerAngles = from * (1f - factor) + to * factor;
	}
}
