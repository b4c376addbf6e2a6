/*
 * A single grid cell of the cosmic mini-game. It stores its row, its column and the candy it
 * holds, toggles a selection highlight, and passes each touch-down to its MiniGameCosmic
 * controller, which decides selection and swapping. Init must run before any touch, because
 * OnTouchDown calls the controller.
 */
using UnityEngine;

public class CosmicBox : MonoBehaviour
{
	public GameObject selector;

	private MiniGameCosmic controller;

	private int row;

	private int column;

	private bool selected;

	private bool touched;

	private Vector3 downPosition;

	private CandySprite candy;

	private void Awake()
	{
		selector.SetActive(false);
	}

	public void Init(MiniGameCosmic controller, int row, int column)
	{
		this.controller = controller;
		this.row = row;
		this.column = column;
	}

	public void SetSelectorActive(bool active)
	{
		selector.SetActive(active);
	}

	public void SetCandy(CandySprite candy)
	{
		this.candy = candy;
	}

	public CandySprite GetCandy()
	{
		return candy;
	}

	private void OnTouchDown(Vector3 pos)
	{
		downPosition = pos;
		touched = true;
		controller.SelectBox(this);
	}

	private void OnTouchMove(Vector3 pos)
	{
		if (Vector3.Distance(downPosition, pos) > 30f)
		{
			touched = false;
		}
	}

	private void OnTouchUp(Vector3 pos)
	{
		touched = false;
	}

	public int GetRow()
	{
		return row;
	}

	public int GetColumn()
	{
		return column;
	}

	/// <summary>
	/// Manhattan distance between cells, where 1 means horizontal or vertical neighbours: (2,3) to
	/// (2,4) gives 0+1 = 1, while a diagonal neighbour gives 2.
	/// </summary>
	public int Distance(CosmicBox box)
	{
		return Mathf.Abs(row - box.GetRow()) + Mathf.Abs(column - box.GetColumn());
	}
}
