using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The 6 x 6 board of the sliding-block puzzle. rowArray is indexed [column, row] and holds -1 for
/// an empty cell, otherwise the index of the block on it. The goal block lies on row 2 and is
/// freed when its left end reaches column 4.
/// </summary>
public class UnblockPuzzle
{
	public const int SIZE = 6;

	/// <summary>
	/// Each block is { startX, startY, layout, isForGoal, length } as UnblockShape.initialize takes
	/// them; the goal block comes first. Every layout is solvable (4 to 6 slides).
	/// </summary>
	private static int[][,] LAYOUTS = new int[][,]
	{
		new int[,] { {0, 2, 1, 1, 2}, {2, 0, 0, 0, 3}, {4, 1, 0, 0, 2}, {1, 4, 1, 0, 2} },
		new int[,] { {1, 2, 1, 1, 2}, {0, 0, 1, 0, 3}, {5, 0, 0, 0, 3}, {0, 1, 0, 0, 3}, {3, 1, 0, 0, 2}, {3, 3, 1, 0, 3}, {2, 4, 0, 0, 2}, {4, 5, 1, 0, 2} },
		new int[,] { {0, 2, 1, 1, 2}, {0, 0, 0, 0, 2}, {3, 0, 1, 0, 3}, {2, 1, 0, 0, 3}, {5, 1, 0, 0, 2}, {0, 3, 0, 0, 2}, {4, 3, 1, 0, 2}, {3, 4, 0, 0, 2}, {0, 5, 1, 0, 2} },
		new int[,] { {1, 2, 1, 1, 2}, {0, 0, 1, 0, 2}, {2, 0, 0, 0, 2}, {5, 0, 0, 0, 3}, {3, 2, 0, 0, 2}, {2, 3, 0, 0, 2}, {3, 4, 1, 0, 3}, {0, 5, 1, 0, 2} },
		new int[,] { {0, 2, 1, 1, 2}, {2, 0, 0, 0, 3}, {3, 0, 1, 0, 3}, {5, 1, 0, 0, 3}, {1, 3, 1, 0, 2}, {3, 3, 0, 0, 3}, {0, 5, 1, 0, 2} },
		new int[,] { {0, 2, 1, 1, 2}, {0, 0, 0, 0, 2}, {2, 0, 1, 0, 3}, {2, 1, 0, 0, 2}, {5, 1, 0, 0, 3}, {1, 3, 1, 0, 2}, {2, 4, 0, 0, 2}, {3, 4, 1, 0, 2} },
		new int[,] { {0, 2, 1, 1, 2}, {0, 0, 0, 0, 2}, {1, 0, 1, 0, 2}, {5, 0, 0, 0, 2}, {3, 1, 0, 0, 3}, {5, 2, 0, 0, 2}, {0, 3, 1, 0, 3}, {3, 4, 1, 0, 2}, {0, 5, 1, 0, 3} }
	};

	public int[,] rowArray = new int[SIZE, SIZE];
	public List<UnblockShape> shapes = new List<UnblockShape>();
	public bool isOver;

	public static int LayoutCount
	{
		get { return LAYOUTS.Length; }
	}

	/// <summary>
	/// Lays out the given layout; a number out of range wraps around.
	/// </summary>
	public UnblockPuzzle(int layout)
	{
		int[,] blocks = LAYOUTS[((layout % LAYOUTS.Length) + LAYOUTS.Length) % LAYOUTS.Length];
		for (int i = 0; i < blocks.GetLength(0); i++)
		{
			UnblockShape shape = new UnblockShape();
			shape.initialize(blocks[i, 0], blocks[i, 1], blocks[i, 2], blocks[i, 3], blocks[i, 4]);
			shape.mIndex = i;
			shapes.Add(shape);
		}
		rebuildRowArray();
	}

	/// <summary>
	/// Marks every cell with the block standing on it, after a block has moved.
	/// </summary>
	public void rebuildRowArray()
	{
		for (int x = 0; x < SIZE; x++)
		{
			for (int y = 0; y < SIZE; y++)
			{
				rowArray[x, y] = -1;
			}
		}
		foreach (UnblockShape shape in shapes)
		{
			for (int i = 0; i < shape.mLength; i++)
			{
				int x = shape.mTypeLayout == UnblockShape.LAYOUT_HORIZONTAL ? shape.mStartX + i : shape.mStartX;
				int y = shape.mTypeLayout == UnblockShape.LAYOUT_HORIZONTAL ? shape.mStartY : shape.mStartY + i;
				if (x >= 0 && x < SIZE && y >= 0 && y < SIZE)
				{
					rowArray[x, y] = shape.mIndex;
				}
			}
		}
	}

	/// <summary>
	/// The goal block is out: the board takes no more moves.
	/// </summary>
	public void gameOver()
	{
		isOver = true;
	}
}
