/*
 * Dialog that spends one saved unlock item. Prepare reads the count from the store_count_7
 * preference and colours the yes button. While the dialog is shown, CheckColors polls the same key
 * every second so a purchase updates the label. Yes consumes one item and hides the dialog, or
 * opens the market when none are left.
 */
using UnityEngine;

public class DialogUnlock : Dialog
{
	public tk2dTextMesh textCount;

	public tk2dTextMesh textYes;

	public DialogMarket dialogMarket;

	private Color colorEnabled;

	private Color colorDisabled;

	private bool canUnlock;

	private int count;

	private GameController controller;

	private void Awake()
	{
		OnBeforeShow += OnShow;
		OnAfterHide += OnHide;
		colorEnabled = new Color(1f, 1f, 1f, 1f);
		colorDisabled = new Color(1f, 0f, 0f, 1f);
	}

	public void Prepare(GameController controller)
	{
		this.controller = controller;
		count = PlayerPrefs.GetInt("store_count_7");
		canUnlock = count > 0;
		textYes.color = ((!canUnlock) ? colorDisabled : colorEnabled);
		textCount.text = string.Empty + count;
		textCount.Commit();
	}

	public void OnShow()
	{
		InvokeRepeating("CheckColors", 0f, 1f);
	}

	public void OnHide()
	{
		CancelInvoke("CheckColors");
	}

	public void CheckColors()
	{
		int savedCount = PlayerPrefs.GetInt("store_count_7");
		// Redraws only when the stored count differs from the count last shown.
		if (savedCount != count)
		{
			count = savedCount;
			canUnlock = count > 0;
			textYes.color = ((!canUnlock) ? colorDisabled : colorEnabled);
			textCount.text = string.Empty + count;
			textCount.Commit();
		}
	}

	public void OnYes()
	{
		if (canUnlock)
		{
			// The lowered count is saved at once, e.g. 3 becomes 2 in PlayerPrefs before the
			// dialog hides.
			count--;
			PlayerPrefs.SetInt("store_count_7", count);
			Hide();
		}
		else
		{
			dialogMarket.Prepare();
			dialogMarket.Show();
		}
	}
}
