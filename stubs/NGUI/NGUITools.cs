// Stand-in for NGUI's NGUITools (the UI library is not available here): only SetActive.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null)
			go.SetActive(state);
	}
}
