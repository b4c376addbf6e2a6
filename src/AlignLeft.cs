/*
 * Sets a tk2d sprite's x from its untrimmed half-width scaled by a screen-aspect factor, then
 * optionally adds hideOffset.
 */
using UnityEngine;

public class AlignLeft : MonoBehaviour
{
	public Vector3 offset;
	public bool checkLocalScale;
	public bool hideAfterStart;
	public Vector3 hideOffset;
	private Vector3 initScale;
	
	void Awake()
	{
		initScale = transform.localScale;
	}
		
	void Start ()
	{
		tk2dSprite spr = GetComponent<tk2dSprite>();
		Bounds b = spr.GetUntrimmedBounds();
		// For a 1200x800 screen the factor is 800*600/(1200*1024) = 0.390625, so a half-width of
		// 100 puts x at about 39.06 plus offset.x.
		float factor = Screen.height * 600.0f / (Screen.width * 1024);
		
		if (checkLocalScale)
			factor *= initScale.x;
		
		Vector3 v = transform.localPosition;
		spr.transform.localPosition = new Vector3(b.extents.x * factor + offset.x, v.y + offset.y, v.z);
		
		if (hideAfterStart)
			spr.transform.localPosition = spr.transform.localPosition + hideOffset;
	}
}
