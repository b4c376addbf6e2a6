/*
 * Stores one block of a sliding-block puzzle: its grid start cell, vertical or horizontal layout,
 * goal flag and length in cells.
 */
using UnityEngine;

public class UnblockShape
{
	/// <summary>
	/// Cell pitch of 132.99 units, a 128.99 block plus a 4-unit gap; a length-3 block spans 398.97.
	/// </summary>
	public const float BLOCK_SIZE = 128.99f + 4f;
	
	public const int NOT_FOR_GOAL = 0;
	public const int IS_FOR_GOAL = 1;
	
	public const int LAYOUT_VERTICAL = 0;
	public const int LAYOUT_HORIZONTAL = 1;
	
	public const int LENGTH_2 = 2;
	public const int LENGTH_3 = 3;
	
	public int mStartX;
	public int mStartY;
	public int mTypeLayout;
	public int mIsForGoal;
	public int mLength;
	public int mIndex;
	
	public UnblockShape()
	{
	}
	
	public void initialize(int startX, int startY, int typeLayout, int isForGoal, int length)
	{
		mStartX = startX;
		mStartY = startY;
		mTypeLayout = typeLayout;
		mIsForGoal = isForGoal;
		mLength	= length;
	}
}
