/*
 * Builds a grid of CosmicBox cells, each holding a random candy, and handles swaps made with two
 * taps. Boxes report touches through SelectBox: the first tap highlights a box, and a second tap
 * on a different box tries a swap and clears the selection. A swap is kept only if Check reports a
 * match at either box; otherwise both candies go back.
 */
using UnityEngine;

public class MiniGameCosmic : MonoBehaviour
{
	public Transform parent;

	public GameObject boxPrefab;

	public GameObject candyPrefab;

	public float dx;

	public float dy;

	private float width;

	private float height;

	private CosmicBox[,] boxes;

	private CosmicBox selectedBox;

	private void Awake()
	{
		CreateGame(1);
	}

	public void RestartGame()
	{
	}

	private void OnTouchDown(Vector3 position)
	{
	}

	private Vector2 ToCell(Vector3 position)
	{
		return Vector2.zero;
	}

	private void OnTouchMove(Vector3 position)
	{
	}

	private void OnTouchUp(Vector3 position)
	{
	}

	private void CreateGame(int level)
	{
		if (level == 1)
		{
			this.width = 7f * this.dx;
			this.height = 5f * this.dy;
			// Rows 1 to 5 and columns 1 to 7 are filled starting from index 1, so row 0 and column
			// 0 stay empty and grid loops must start at 1.
			boxes = new CosmicBox[7, 9];
			for (int i = 1; i <= 5; i++)
			{
				for (int j = 1; j <= 7; j++)
				{
					CreateBox(i, j);
				}
			}
		}
	}

	private void CreateBox(int row, int column)
	{
		GameObject boxObject = (GameObject)Object.Instantiate(boxPrefab);
		boxObject.transform.parent = parent;
		// Cells are centred on parent: x = -width/2 + (column - 0.5)·dx and y = height/2 - (row -
		// 0.5)·dy. With dx = 100, column 1 sits at -350 + 50 = -300 and column 7 at 300.
		boxObject.transform.localPosition = new Vector3(-this.width / 2f + column * this.dx - this.dx / 2f, this.height / 2f + this.dy / 2f - row * this.dy, -1f);
		CosmicBox box = boxObject.GetComponent<CosmicBox>();
		box.Init(this, row, column);
		boxes[row, column] = box;
		GameObject candyObject = (GameObject)Object.Instantiate(candyPrefab);
		candyObject.transform.parent = parent;
		CandySprite candy = candyObject.GetComponent<CandySprite>();
		candy.Init(RND.Range(1, 5));
		candy.UpdatePosition(box.transform.localPosition);
		box.SetCandy(candy);
	}

	private void UnSelectAll()
	{
		for (int i = 1; i <= 5; i++)
		{
			for (int j = 1; j <= 7; j++)
			{
				if (boxes[i, j] != null)
				{
					boxes[i, j].SetSelectorActive(active: false);
				}
			}
		}
	}

	/// <summary>
	/// Tapping the selected box again just deselects it. Tapping another box passes both to
	/// CompareBoxes and deselects without highlighting the second.
	/// </summary>
	public void SelectBox(CosmicBox box)
	{
		UnSelectAll();
		if (selectedBox != null)
		{
			if (selectedBox != box)
			{
				CompareBoxes(selectedBox, box);
			}
			selectedBox = null;
			return;
		}
		selectedBox = box;
		selectedBox.SetSelectorActive(active: true);
	}

	private void CompareBoxes(CosmicBox box1, CosmicBox box2)
	{
		// Only orthogonal neighbours can swap. Candies are exchanged in the boxes before Check
		// runs, so it sees the new layout.
		if (box1.Distance(box2) == 1)
		{
			CandySprite candy1 = box1.GetCandy();
			CandySprite candy2 = box2.GetCandy();
			box1.SetCandy(candy2);
			box2.SetCandy(candy1);
			int matches = 0;
			if (Check(box1))
			{
				matches++;
			}
			if (Check(box2))
			{
				matches++;
			}
			if (matches == 0)
			{
				box1.SetCandy(candy1);
				box2.SetCandy(candy2);
			}
		}
	}

	private bool Check(CosmicBox box)
	{
		return false;
	}
}
