/*
 * Market grid of six consumable items whose owned counts live in PlayerPrefs under store_count_1
 * to store_count_6. Prepare(int) reads one count, shows it and greys the item's sprite when the
 * count is zero; the parameterless Prepare refreshes all six. Clicking an item passes its cached
 * count to DialogMarketDetail, which changes and saves the count and calls Prepare(itemNo) back
 * when it hides, so the grid stays in step.
 */
using UnityEngine;

public class DialogMarket : Dialog
{
	public DialogMarketDetail dialogMarketDetail;
	
	public tk2dSprite sprite1;
	
	public tk2dSprite sprite2;
	
	public tk2dSprite sprite3;
	
	public tk2dSprite sprite4;
	
	public tk2dSprite sprite5;
	
	public tk2dSprite sprite6;
	
	public tk2dTextMesh textTitle;
	
	public tk2dTextMesh textHelp1;
	
	public tk2dTextMesh textHelp2;
	
	public tk2dTextMesh textHelp3;
	
	public tk2dTextMesh textHelp4;
	
	public tk2dTextMesh textHelp5;
	
	public tk2dTextMesh textHelp6;
	
	public tk2dTextMesh text1;
	
	public tk2dTextMesh text2;
	
	public tk2dTextMesh text3;
	
	public tk2dTextMesh text4;
	
	public tk2dTextMesh text5;
	
	public tk2dTextMesh text6;
	
	private int count1;
	
	private int count2;
	
	private int count3;
	
	private int count4;
	
	private int count5;
	
	private int count6;
	
	private Color colorEnabled;
	
	private Color colorDisabled;
	
	public tk2dSprite light;
	
	private void Awake()
	{
		this.colorEnabled = new Color(1f, 1f, 1f, 1f);
		// 102/255 is 0.4, a dark grey for items the player owns none of.
		this.colorDisabled = new Color(102f / 255f, 102f / 255f, 102f / 255f, 1f);
		this.textTitle.text = Texts.Get(Texts.MARKET_TITLE);
		this.textTitle.Commit();
		this.textHelp1.text = Texts.Get(Texts.MARKET_HELP1);
		this.textHelp1.Commit();
		this.textHelp2.text = Texts.Get(Texts.MARKET_HELP2);
		this.textHelp2.Commit();
		this.textHelp3.text = Texts.Get(Texts.MARKET_HELP3);
		this.textHelp3.Commit();
		this.textHelp4.text = Texts.Get(Texts.MARKET_HELP4);
		this.textHelp4.Commit();
		this.textHelp5.text = Texts.Get(Texts.MARKET_HELP5);
		this.textHelp5.Commit();
		this.textHelp6.text = Texts.Get(Texts.MARKET_HELP6);
		this.textHelp6.Commit();
	}
	
	/// <summary>
	/// Only numbers 1 to 6 match; any other value changes nothing. Until a count is first saved,
	/// the defaults apply: 3 for item 1, 0 for items 2 and 3, 10 for item 4, and 1 for items 5 and
	/// 6.
	/// </summary>
	public void Prepare(int itemNo)
	{
		if (itemNo == 1)
		{
			this.count1 = PlayerPrefs.GetInt("store_count_1", 3);
			this.sprite1.color = ((this.count1 != 0) ? this.colorEnabled : this.colorDisabled);
			this.text1.text = string.Empty + this.count1;
			this.text1.Commit();
		}
		if (itemNo == 2)
		{
			this.count2 = PlayerPrefs.GetInt("store_count_2", 0);
			this.sprite2.color = ((this.count2 != 0) ? this.colorEnabled : this.colorDisabled);
			this.text2.text = string.Empty + this.count2;
			this.text2.Commit();
		}
		if (itemNo == 3)
		{
			this.count3 = PlayerPrefs.GetInt("store_count_3", 0);
			this.sprite3.color = ((this.count3 != 0) ? this.colorEnabled : this.colorDisabled);
			this.text3.text = string.Empty + this.count3;
			this.text3.Commit();
		}
		if (itemNo == 4)
		{
			this.count4 = PlayerPrefs.GetInt("store_count_4", 10);
			this.sprite4.color = ((this.count4 != 0) ? this.colorEnabled : this.colorDisabled);
			// Item 4 also dims its light sprite together with the item.
			this.light.color = ((this.count4 != 0) ? this.colorEnabled : this.colorDisabled);
			this.text4.text = string.Empty + this.count4;
			this.text4.Commit();
		}
		if (itemNo == 5)
		{
			this.count5 = PlayerPrefs.GetInt("store_count_5", 1);
			this.sprite5.color = ((this.count5 != 0) ? this.colorEnabled : this.colorDisabled);
			this.text5.text = string.Empty + this.count5;
			this.text5.Commit();
		}
		if (itemNo == 6)
		{
			this.count6 = PlayerPrefs.GetInt("store_count_6", 1);
			this.sprite6.color = ((this.count6 != 0) ? this.colorEnabled : this.colorDisabled);
			this.text6.text = string.Empty + this.count6;
			this.text6.Commit();
		}
	}
	
	public void Prepare()
	{
		for (int i = 1; i <= 6; i++)
		{
			this.Prepare(i);
		}
	}
	
	public void OnClick1()
	{
		// Passes the count cached by the last Prepare, not a fresh PlayerPrefs read.
		this.OnOpen(1, this.count1);
	}
	
	public void OnClick2()
	{
		this.OnOpen(2, this.count2);
	}
	
	public void OnClick3()
	{
		this.OnOpen(3, this.count3);
	}
	
	public void OnClick4()
	{
		this.OnOpen(4, this.count4);
	}
	
	public void OnClick5()
	{
		this.OnOpen(5, this.count5);
	}
	
	public void OnClick6()
	{
		this.OnOpen(6, this.count6);
	}
	
	private void OnOpen(int itemNo, int count)
	{
		SoundManager.OpenDialog();
		// The detail dialog keeps this market so it can refresh the item's entry and close the
		// market after a use.
		this.dialogMarketDetail.Prepare(this, itemNo, count);
		this.dialogMarketDetail.Show();
	}
}
