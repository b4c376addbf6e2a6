/*
 * Detail view for one market item, opened from DialogMarket. Prepare fills the texts, price and
 * owned count and picks which buttons appear; while the view is shown, CheckColors rechecks every
 * second whether the price is affordable. Use applies the item's effect and Buy spends money; both
 * save the new count to the store_count_N key that DialogMarket reads, and on hide the parent grid
 * refreshes this item. When money is short, Buy either opens the money dialog or shows a timed
 * toast.
 */
using System;
using UnityEngine;

public class DialogMarketDetail : Dialog
{
	/// <summary>
	/// Indexed by item number minus one; pricesText holds the same amounts formatted for display
	/// and must stay in the same order.
	/// </summary>
	private static int[] prices = new int[]
	{
		1000,
		5000,
		10000,
		500,
		1000,
		2500
	};
	
	private static string[] pricesText = new string[]
	{
		"1,000",
		"5,000",
		"10,000",
		"500",
		"1,000",
		"2,500"
	};
	
	public tk2dTextMesh titleText;
	
	public tk2dTextMesh aboutText;
	
	public tk2dSprite itemSprite;
	
	public tk2dTextMesh effectText;
	
	public tk2dTextMesh priceText;
	
	public tk2dTextMesh countText;
	
	public tk2dTextMesh useText;
	
	public tk2dTextMesh buyText;
	
	public tk2dTextMesh buyCenterText;
	
	public GameObject buttonUse;
	
	public GameObject buttonBuy;
	
	public GameObject buttonBuyCenter;
	
	public GameObject light;
	
	private Color colorEnabled;
	
	private Color colorDisabled;
	
	private int itemNo;
	
	private int price;
	
	private int count;
	
	private bool useEnabled;
	
	private bool buyEnabled;
	
	public GameObject textDisabled;
	
	public DialogMoney dialogMoney;
	
	private DialogMarket dialogMarket;
	
	/// <summary>
	/// True while the toast is visible, so repeated failed buys do not stack further EnableToast
	/// calls.
	/// </summary>
	private bool disableToast;
	
	public tk2dTextMesh textYouHave;
	
	public tk2dTextMesh textPrice;
	
	public tk2dTextMesh textError;
	
	private void Awake()
	{
		this.colorEnabled = new Color(1f, 1f, 1f, 1f);
		this.colorDisabled = new Color(1f, 0f, 0f, 1f);
		this.OnBeforeShow += new Dialog.EventHandler(this.BeforeShow);
		this.OnBeforeHide += new Dialog.EventHandler(this.BeforeHide);
		this.useText.text = Texts.Get(Texts.USE);
		this.buyText.text = Texts.Get(Texts.BUY);
		this.buyCenterText.text = Texts.Get(Texts.BUY);
		this.textError.text = Texts.Get(Texts.ERROR_BUY);
		this.useText.Commit();
		this.buyText.Commit();
		this.buyCenterText.Commit();
		this.textError.Commit();
	}
	
	public static string Format(int count)
	{
		return string.Empty;
	}
	
	/// <summary>
	/// itemNo is expected to be 1 to 6, because every table lookup uses itemNo - 1.
	/// </summary>
	public void Prepare(DialogMarket dialogMarket, int itemNo, int count)
	{
		this.light.SetActive(itemNo == 4);
		this.dialogMarket = dialogMarket;
		this.itemNo = itemNo;
		this.count = count;
		this.titleText.text = Texts.Get(Texts.STORE_NAME[itemNo - 1]);
		this.titleText.Commit();
		this.aboutText.text = Texts.Get(Texts.STORE_ABOUT[itemNo - 1]);
		this.aboutText.Commit();
		this.itemSprite.SetSprite("market_" + itemNo);
		this.effectText.text = Texts.Get(Texts.STORE_EFFECT[itemNo - 1]);
		this.effectText.Commit();
		this.price = DialogMarketDetail.prices[itemNo - 1];
		this.textPrice.text = Texts.Get(Texts.PRICE) + " " + DialogMarketDetail.pricesText[itemNo - 1] + " " + Texts.Get(Texts.CREDITS);
		this.priceText.text = string.Empty;
		this.priceText.Commit();
		this.textYouHave.text = Texts.Get(Texts.YOU_HAVE) + " " + count;
		this.textYouHave.Commit();
		this.countText.text = string.Empty;
		this.countText.Commit();
		// Items 1 to 3 get both Use and Buy; items 4 to 6 get only the centred Buy button.
		if (itemNo < 4)
		{
			this.buttonUse.SetActive(true);
			this.buttonBuy.SetActive(true);
			this.buttonBuyCenter.SetActive(false);
		}
		else
		{
			this.buttonUse.SetActive(false);
			this.buttonBuy.SetActive(false);
			this.buttonBuyCenter.SetActive(true);
		}
		// Use is enabled only when at least one item is owned.
		this.useEnabled = (count > 0);
		// A balance equal to the price is enough.
		this.buyEnabled = (this.price <= PanelMoney.money);
		this.useText.color = ((!this.useEnabled) ? this.colorDisabled : this.colorEnabled);
		this.buyText.color = ((!this.buyEnabled) ? this.colorDisabled : this.colorEnabled);
		this.buyCenterText.color = ((!this.buyEnabled) ? this.colorDisabled : this.colorEnabled);
	}
	
	public void BeforeShow()
	{
		// Cancels any pending toast timer and hides the toast, so each opening starts without it.
		base.CancelInvoke("EnableToast");
		this.disableToast = false;
		this.textDisabled.SetActive(false);
		base.InvokeRepeating("CheckColors", 0f, 1f);
	}
	
	public void BeforeHide()
	{
		// Refreshes only this item's grid entry, which rereads the count just saved.
		if (this.dialogMarket != null)
		{
			this.dialogMarket.Prepare(this.itemNo);
		}
		base.CancelInvoke("CheckColors");
	}
	
	public void CheckColors()
	{
		this.buyEnabled = (this.price <= PanelMoney.money);
		this.buyText.color = ((!this.buyEnabled) ? this.colorDisabled : this.colorEnabled);
		this.buyCenterText.color = ((!this.buyEnabled) ? this.colorDisabled : this.colorEnabled);
	}
	
	public void OnClickUse()
	{
		if (this.useEnabled)
		{
			SoundManager.Use();
			// Item 1 adds 10 energy, item 2 adds 50 and item 3 turns on infinite energy; any other
			// item number only loses one from its count.
			if (this.itemNo == 1)
			{
				PanelEnergy.ChangeAnimated(10);
			}
			if (this.itemNo == 2)
			{
				PanelEnergy.ChangeAnimated(50);
			}
			if (this.itemNo == 3)
			{
				PanelEnergy.Infinite();
			}
			this.count--;
			this.textYouHave.text = Texts.Get(Texts.YOU_HAVE) + " " + this.count;
			this.textYouHave.Commit();
			// Saved under the same key DialogMarket reads, so the grid shows the new count when
			// this dialog hides.
			PlayerPrefs.SetInt("store_count_" + this.itemNo, this.count);
			this.useEnabled = (this.count > 0);
			this.useText.color = ((!this.useEnabled) ? this.colorDisabled : this.colorEnabled);
			// Hiding this dialog first lets BeforeHide refresh the grid before the market itself
			// closes.
			this.Hide();
			this.dialogMarket.Hide();
		}
		else
		{
			SoundManager.Imposible();
		}
	}
	
	private void EnableToast()
	{
		this.disableToast = false;
		this.textDisabled.SetActive(false);
	}
	
	public void OnClickBuy()
	{
		// After a buy, Use becomes available because the count is at least one, and Buy is checked
		// again against the lower balance: a price of 500 with 900 in the bank leaves 400, so Buy
		// turns red.
		if (this.buyEnabled)
		{
			SoundManager.Buy();
			PanelMoney.Change(-this.price);
			this.count++;
			this.textYouHave.text = Texts.Get(Texts.YOU_HAVE) + " " + this.count;
			this.textYouHave.Commit();
			PlayerPrefs.SetInt("store_count_" + this.itemNo, this.count);
			this.useEnabled = true;
			this.useText.color = this.colorEnabled;
			this.buyEnabled = (this.price <= PanelMoney.money);
			this.buyText.color = ((!this.buyEnabled) ? this.colorDisabled : this.colorEnabled);
			this.buyCenterText.color = ((!this.buyEnabled) ? this.colorDisabled : this.colorEnabled);
		}
		else if (AFServerLib.DEVICE_TYPE == AFServerLib.GOOGLE && Billing.isSupported)
		{
			SoundManager.OpenMarket();
			this.dialogMoney.Show();
		}
		else
		{
			SoundManager.Imposible();
			// The toast is not shown again while it is already visible.
			if (!this.disableToast)
			{
				this.textDisabled.SetActive(true);
				this.disableToast = true;
				base.Invoke("EnableToast", Toast.DURATION);
			}
		}
	}
}
