/*
 * Stretches only the x scale, of the tk2d sprite or of the transform, by (longer side * 600) /
 * (shorter side * 1024), whatever the orientation.
 */
using UnityEngine;

public class Antiscale : MonoBehaviour
{
	public bool isTk2dSprite;
	private Vector3 stretchedScale;
	
	void Start ()
	{
		float min 					= Mathf.Min(Screen.height, Screen.width);
		float max 					= Mathf.Max(Screen.height, Screen.width);
		Vector3 v 					= transform.localScale;
		
		if (isTk2dSprite)
		{
			tk2dSprite spr 			= GetComponent<tk2dSprite>();
			// A 1280x800 screen gives 1280*600/(800*1024) = 0.9375; a 1024x600 screen gives
			// exactly 1.
			stretchedScale 			= new Vector3((max * 600f) / (min * 1024f) * spr.scale.x, spr.scale.y, spr.scale.z);
			spr.scale 				= stretchedScale;	
		} else
		{
			stretchedScale 			= new Vector3((max * 600f) / (min * 1024f) * v.x, v.y, v.z);
			transform.localScale	= stretchedScale;
		}
	}
}
