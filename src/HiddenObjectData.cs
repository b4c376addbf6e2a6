/*
 * Plain data for one hidden object; isHinted stays false until set.
 */
using UnityEngine;

public class HiddenObjectData
{
	public int 				index;
	public string 			name;
	public Rect				rect;
	public string 			text;
	public HiddenObject 	ho;

	public bool				isHinted;
}
