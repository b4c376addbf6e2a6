using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sliding-block bonus puzzle: one UnblockSprite a block on the 6 x 6 board of an UnblockPuzzle.
/// A drag moves the block it starts on; sliding the goal block out wins (UnblockSprite reports
/// it to the controller).
/// </summary>
public class MiniGameUnblock : MonoBehaviour
{
	private const string NEXT = "unblock_next_level";

	public GameController controller;
	/// <summary>
	/// Where the blocks go, centred on this object.
	/// </summary>
	public Transform parent;
	public GameObject blockPrefab;
	/// <summary>
	/// The board's size, from this object's collider; UnblockSprite places blocks from it.
	/// </summary>
	public Vector2 size;
	public UnblockPuzzle puzzle;

	private List<UnblockSprite> blocks = new List<UnblockSprite>();
	private UnblockSprite touched;

	void Awake()
	{
		// The collider's own size is in the blocks' units, whatever scale the dialog has while it
		// opens.
		BoxCollider box = collider as BoxCollider;
		if (box != null)
		{
			size = new Vector2(box.size.x, box.size.y);
		}
		else
		{
			size = collider.bounds.size;
		}
		if (parent == null)
		{
			parent = transform;
		}
		if (GetComponent<TouchController>() == null)
		{
			TouchController touch = gameObject.AddComponent<TouchController>();
			touch.target = gameObject;
		}
	}

	/// <summary>
	/// Loads the stored layout, then stores a different one at random, so the next restart shows
	/// another board.
	/// </summary>
	public void RestartGame()
	{
		foreach (UnblockSprite block in blocks)
		{
			if (block != null)
			{
				Destroy(block.gameObject);
			}
		}
		blocks.Clear();
		touched = null;

		int level = PlayerPrefs.GetInt(NEXT, 0);
		puzzle = new UnblockPuzzle(level);
		int next = Random.Range(0, UnblockPuzzle.LayoutCount - 1);
		if (next >= level % UnblockPuzzle.LayoutCount)
		{
			next++;
		}
		PlayerPrefs.SetInt(NEXT, next);

		foreach (UnblockShape shape in puzzle.shapes)
		{
			GameObject go = (GameObject)Instantiate(blockPrefab);
			go.name = "Block" + shape.mIndex;
			go.transform.parent = parent;
			go.transform.localPosition = new Vector3(0f, 0f, -1f);
			UnblockSprite block = go.GetComponent<UnblockSprite>();
			block.puzzle = puzzle;
			block.scene = this;
			block.SetShape(shape);
			blocks.Add(block);
		}
		puzzle.rebuildRowArray();
	}

	/// <summary>
	/// World point to the blocks' space (the parent's local space; rotation is not used).
	/// </summary>
	private Vector2 ToLocal(Vector3 position)
	{
		Vector3 origin = parent.position;
		Vector3 scale = new Vector3(1f, 1f, 1f);
		for (Transform t = parent; t != null; t = t.parent)
		{
			scale = new Vector3(scale.x * t.localScale.x, scale.y * t.localScale.y, 1f);
		}
		return new Vector2((position.x - origin.x) / scale.x, (position.y - origin.y) / scale.y);
	}

	private void OnTouchDown(Vector3 position)
	{
		touched = null;
		if (puzzle == null || puzzle.isOver)
		{
			return;
		}
		Vector2 point = ToLocal(position);
		foreach (UnblockSprite block in blocks)
		{
			if (block != null && block.Contains(point))
			{
				touched = block;
				touched.OnTouchDown(point);
				return;
			}
		}
	}

	private void OnTouchMove(Vector3 position)
	{
		if (touched != null && !puzzle.isOver)
		{
			touched.OnTouchMove(ToLocal(position));
		}
	}

	private void OnTouchUp(Vector3 position)
	{
		if (touched != null && !puzzle.isOver)
		{
			touched.OnTouchUp(ToLocal(position));
		}
		touched = null;
	}
}
