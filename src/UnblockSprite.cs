/*
 * Draws one puzzle block and lets the player drag it along its own axis. SetShape picks the sprite
 * from the goal flag, layout and length, sizes a hit rectangle and places the block on the grid
 * through refresh. On touch-down, the puzzle's rowArray is scanned for cells holding -1 on both
 * sides, which bound the drag. Moves are clamped to those bounds. On release the offset is rounded
 * to whole cells and written into the shape, and the puzzle rebuilds rowArray. A goal block
 * released at cell (4, 2) slides out and the mini-game is reported as won.
 */
using UnityEngine;

public class UnblockSprite : MonoBehaviour
{
    public tk2dSprite sprite;
    public UnblockPuzzle puzzle;
    public MiniGameUnblock scene;
    
    /// <summary>
    /// Cached in Awake; SetShape and refresh use it, so Awake must run before SetShape.
    /// </summary>
    private Transform trans;

    /// <summary>
    /// Last position applied; setXY compares against it to skip moves of one unit or less.
    /// </summary>
    private Vector3 pos;
	private UnblockShape shape;
    
    private float width;
    private float height;

    /// <summary>
    /// Touch point at touch-down; moves and release measure the drag from it.
    /// </summary>
    private float touchedX;
    private float touchedY;
	
	/// <summary>
	/// Drag limits in units, set on touch-down. They are negative toward lower cell indices, and
	/// both limits on the blocked axis are 0.
	/// </summary>
	private float minDX;
	private float minDY;
	private float maxDX;
	private float maxDY;
	/// <summary>
	/// Block position at touch-down; the clamped drag offset is applied to it.
	/// </summary>
	private float startX;
	private float startY;
	
	/// <summary>
	/// Hit area in the block's local position space, centered on the grid cell by refresh.
	/// </summary>
	private Rect rect;
	
	public void SetShape(UnblockShape value)
	{
		shape = value;
		if (shape.mIsForGoal == UnblockShape.IS_FOR_GOAL)
		{
			sprite.SetSprite("unblockit_red");
		}
		else if (shape.mTypeLayout == UnblockShape.LAYOUT_HORIZONTAL)
		{
			if (shape.mLength == UnblockShape.LENGTH_2)
			{
				sprite.SetSprite("unblockit_small_land");
			}
			else
			{
				sprite.SetSprite("unblockit_big_land");
			}
		}
		else
		{
			if (shape.mLength == UnblockShape.LENGTH_2)
			{
				sprite.SetSprite("unblockit_small_port");
			}
			else
			{
				sprite.SetSprite("unblockit_big_port");
			}
		
		}
		// Example: a horizontal length-2 block is 265.98 wide and 132.99 high.
		width =	shape.mTypeLayout == UnblockShape.LAYOUT_HORIZONTAL ? shape.mLength * UnblockShape.BLOCK_SIZE : UnblockShape.BLOCK_SIZE;
		height = shape.mTypeLayout == UnblockShape.LAYOUT_HORIZONTAL ? UnblockShape.BLOCK_SIZE : shape.mLength * UnblockShape.BLOCK_SIZE;
		rect.width = width;
		rect.height = height;
		trans.localScale = new Vector3(1, 1, 1);
		refresh(true);
	}
	
	private void Awake()
	{
		trans = gameObject.transform;
        sprite = GetComponent<tk2dSprite>();
		rect = new Rect(0, 0, 1, 1);
	}
	
	public void refresh(bool immediate)
	{
        immediate = true;
        
		// The grid's top-left corner is inset 10 units on x and 18 on y, and columns and rows grow
		// right and down. Example: scene width 800 and mStartX 2 give left = -400 + 10 + 265.98 =
		// -124.02.
		float left =	-scene.size.x / 2f + 10 + shape.mStartX * UnblockShape.BLOCK_SIZE;
		float top =	-18 + scene.size.y / 2f - shape.mStartY * UnblockShape.BLOCK_SIZE;
		// The position is the block's center, so half the size is added right and down from the
		// corner.
		pos.x = left + width / 2;
		pos.y = top - height / 2;
		pos.z = -1f;
        
		// The hit rectangle follows the grid cell only, not the drag position, until the next
		// refresh.
		rect.center = new Vector2(pos.x, pos.y);

		if (immediate)
		{
			trans.localPosition = pos;
		}
		else
		{
            float time = Mathf.Max(Mathf.Abs(left + width / 2 - pos.x), Mathf.Abs(top + height / 2 - pos.y)) / 1000f;
            if (time <= 0.05f)
            {
                time = 0.05f;
            }
            TweenPosition tp = gameObject.GetComponent<TweenPosition>();
            if (tp == null)
            {    
                tp = gameObject.AddComponent<TweenPosition>();
            }
            tp.Reset();
            tp.from = trans.localPosition;
            tp.to = pos;
            tp.duration = time;
            tp.callWhenFinished = "OnAnimeFinish";
            tp.eventReceiver = gameObject;
            tp.Play(true);
		}
	}
    
    public void OnAnimeFinish()
    {
    }

    /// <summary>
    /// Tests against the rectangle placed by the last refresh.
    /// </summary>
    public bool Contains(Vector2 pos)
    {
		if (shape.mIsForGoal	== UnblockShape.IS_FOR_GOAL)
		{
			Log.e("pos="+pos.ToString()+"rect="+rect.ToString());		
		}


        return rect.Contains(pos);
    }
	
	/// <summary>
	/// Counts the cells holding -1 next to the block on each side, stopping at the first other
	/// value, and turns the counts into drag limits in units.
	/// </summary>
	public void OnTouchDown(Vector2 position)
	{
		startX = trans.localPosition.x;
		startY = trans.localPosition.y;
		
		touchedX = position.x;
		touchedY = position.y;
		
		if (shape.mTypeLayout == UnblockShape.LAYOUT_HORIZONTAL)
		{
			minDY = 0;
			maxDY = 0;
			
			int minDiff = 0;
			int maxDiff = 0;
			
			// Walks left from the column just before the block down to column 0.
			for (int i = shape.mStartX; i > 0; i--)
			{	
				if (puzzle.rowArray[i-1, shape.mStartY] == -1)
				{
					minDiff++;
				}
				else
				{
					break;
				}
			}
			// Walks right from the block's last cell; the highest index read is 5. Example: a
			// length-2 block at column 1 with columns 0 and 3 to 5 free gets minDX -132.99 and
			// maxDX 398.97.
			for (int i = shape.mStartX+shape.mLength-1; i < 5; i++)
			{	
				if (puzzle.rowArray[i+1, shape.mStartY] == -1)
				{
					maxDiff++;
				}
				else
				{
					break;
				}
			}

			minDX = - minDiff*UnblockShape.BLOCK_SIZE;
			maxDX = maxDiff*UnblockShape.BLOCK_SIZE;
		}
		else
		{
			minDX = 0;
			maxDX = 0;
			
			
			int minDiff = 0;
			int maxDiff = 0;
			
			for (int i = shape.mStartY; i > 0; i--)
			{	
				if (puzzle.rowArray[shape.mStartX, i-1] == -1)
				{
					minDiff++;
				}
				else
				{
					break;
				}
			}
			for (int i = shape.mStartY+shape.mLength-1; i < 5; i++)
			{	
				if (puzzle.rowArray[shape.mStartX, i+1] == -1)
				{
					maxDiff++;
				}
				else
				{
					break;
				}
			}
			minDY = - minDiff*UnblockShape.BLOCK_SIZE;
			maxDY = maxDiff*UnblockShape.BLOCK_SIZE;
		
		
		}
		
		
	}
	
	public void OnTouchMove(Vector2 position)
	{
		float difX =position.x - touchedX;
		// Y is flipped so a downward drag is positive, matching rows that grow downward.
		float difY = touchedY - position.y;
		
		if (shape.mTypeLayout == UnblockShape.LAYOUT_HORIZONTAL)
		{
			if (difX < minDX)
			{
				difX = minDX;
			}
			if (difX > maxDX)
			{
				difX = maxDX;
			}
			setXY(startX+difX, startY);
		}
		else
		{
			if (difY < minDY)
			{
				difY = minDY;
			}
			if (difY > maxDY)
			{
				difY = maxDY;
			}
			
			// Subtracted because a positive difY means moving down the screen.
			setXY(startX, startY-difY);
		
		}
	}
	
	public void OnTouchUp(Vector2 position)
	{
        SoundManager.PlayClick();
		float difX =position.x - touchedX;
		float difY = touchedY - position.y;				
		
		int oldStartX = shape.mStartX;
		int oldStartY = shape.mStartY;
		
		if (shape.mTypeLayout == UnblockShape.LAYOUT_HORIZONTAL)
		{
			if (difX < minDX)
			{
				difX = minDX;
			}
			if (difX > maxDX)
			{
				difX = maxDX;
			}	
			// Rounds the clamped offset to whole cells: a remainder over 66.494995, half the
			// pitch, adds a step. Because the limits are whole cells, rounding never passes them.
			// Example: difX = -200 gives 1.504 cells and a remainder of 67.01, so steps is 2 and
			// mStartX drops by 2.
			float cells = Mathf.Abs(difX/UnblockShape.BLOCK_SIZE);
			int steps = (int)cells;
			if ((cells*UnblockShape.BLOCK_SIZE - steps*UnblockShape.BLOCK_SIZE) > 66.494995f)
			{
				steps++;
			}
			// The new start cell is written into the shape object itself.
			shape.mStartX += (int)Mathf.Sign(difX)*steps;
		}
		else
		{
			if (difY < minDY)
			{
				difY = minDY;
			}
			if (difY > maxDY)
			{
				difY = maxDY;
			}
			
			float cells = Mathf.Abs(difY/UnblockShape.BLOCK_SIZE);
			int steps = (int)cells;
			if ((cells*UnblockShape.BLOCK_SIZE - steps*UnblockShape.BLOCK_SIZE) > 66.494995f)
			{
				steps++;
			}
			shape.mStartY += (int)Mathf.Sign(difY)*steps;
		}
		// Only the goal block at cell (4, 2) triggers the win, and rowArray is not rebuilt then.
		if (shape.mIsForGoal == UnblockShape.IS_FOR_GOAL && shape.mStartX == 4  && shape.mStartY == 2)
		{
			moveIsForGoal();
		}
		else
		{
			// Snaps the block to its rounded cell, then has the puzzle rebuild rowArray, which the
			// next touch-down reads for limits.
			refresh(false);
			puzzle.rebuildRowArray();
		}
	}
    
    /// <summary>
    /// Ends the puzzle, slides the block 1300 units right over half a second with no finish
    /// callback, then reports success to the game controller.
    /// </summary>
    public void moveIsForGoal()
    {
        puzzle.gameOver();
        TweenPosition tp = gameObject.GetComponent<TweenPosition>();
        if (tp == null)
        {    
            tp = gameObject.AddComponent<TweenPosition>();    
        }
        
        tp.Reset();
        pos = trans.localPosition;
        pos.x += 1300;
        tp.from = trans.localPosition;
        tp.to = pos;
        tp.duration = 0.5f;
        tp.eventReceiver = null;
        tp.Play(true);
		scene.controller.SuccessMiniGame();
    }
	
	
	/// <summary>
	/// Moves only when x or y differs by more than one unit from pos, which refresh also sets, so
	/// small jitter is skipped.
	/// </summary>
	public void setXY(float x, float y)
	{
		if (Mathf.Abs(x-pos.x) > 1 || Mathf.Abs(y-pos.y) > 1)
		{
			pos.x = x;
			pos.y = y;
			trans.localPosition = pos;
		}
	}
}
