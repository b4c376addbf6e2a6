// Not part of 2D Toolkit: the touch test the stand-ins tk2dButton and tk2dUIItem share, the one
// src/TouchController.cs makes: the point lands on the object's collider and no collider lies in front.
using UnityEngine;

internal static class tk2dTouch
{
	internal static bool Hits(Component c, Vector2 screen)
	{
		Collider col = c.collider;
		if (col == null || Camera.main == null)
			return false;
		Ray ray = Camera.main.ScreenPointToRay(new Vector3(screen.x, screen.y, 0f));
		RaycastHit hit;
		return col.Raycast(ray, out hit, float.MaxValue) && !Physics.Raycast(ray, hit.distance - 0.01f);
	}

	/// <summary>The press of one finger (or the mouse, as finger -2): Began on the object gives +1,
	/// Ended of that press gives -1 (and whether it ended on the object), else 0.</summary>
	internal static int Track(Component c, ref int finger, out bool endedOn)
	{
		endedOn = false;
		if (Input.touchCount > 0)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				Touch t = touches[i];
				if (finger == -1 && t.phase == TouchPhase.Began && Hits(c, t.position))
				{
					finger = t.fingerId;
					return 1;
				}
				if (finger == t.fingerId && (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled))
				{
					finger = -1;
					endedOn = t.phase == TouchPhase.Ended && Hits(c, t.position);
					return -1;
				}
			}
		}
		else if (finger == -1 && Input.GetMouseButtonDown(0))
		{
			if (Hits(c, new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
			{
				finger = -2;
				return 1;
			}
		}
		else if (finger == -2 && Input.GetMouseButtonUp(0))
		{
			finger = -1;
			endedOn = Hits(c, new Vector2(Input.mousePosition.x, Input.mousePosition.y));
			return -1;
		}
		return 0;
	}
}
