/*
 * Money dialog that chooses one of two layouts each time it is shown. With the GOOGLE device type
 * and billing supported, it shows the purchase panel: localised price texts, four buttons that
 * hand SKUs to InAppPurchases, a once-a-day free bonus and a rate button. Otherwise it shows a
 * bank panel whose balance, stored under TOTAL_BONUS, grows by 1000 whenever the dialog is opened
 * on a different day from the last opening, and can be withdrawn into PanelMoney. Daily state is
 * kept in PlayerPrefs as day-of-year numbers.
 */
using System;
using UnityEngine;

public class DialogMoney : Dialog
{
	public tk2dTextMesh textFree;
	
	public tk2dTextMesh textCollected;
	
	public tk2dTextMesh textTitleFree;
	
	public tk2dTextMesh textMessageFree;
	
	public tk2dTextMesh textButtonFree;
	
	private Color colorEnabled;
	
	private Color colorDisabled;
	
	public GameObject FreePanel;
	
	public GameObject IAPPanel;
	
	public GameObject buttonCollect;
	
	public GameObject RatePanel;
	
	public InAppPurchases iap;
	
	private bool enabledFree;
	
	/// <summary>
	/// January 1 of the current year.
	/// </summary>
	private static readonly DateTime Jan1stThisYear = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	
	private tk2dSprite spriteWindow;
	
	/// <summary>
	/// The bank balance read at the last BeforeShow; OnClickWithdraw credits this cached value.
	/// </summary>
	private int bonusCount;
	
	public tk2dTextMesh textTitle;
	
	public tk2dTextMesh textPrice1;
	
	public tk2dTextMesh textPrice2;
	
	public tk2dTextMesh textPrice3;
	
	public tk2dTextMesh textPrice4;
	
	public tk2dTextMesh textPrice5;
	
	public tk2dTextMesh textGetFree;
	
	public tk2dTextMesh textRateUs;
	
	public tk2dTextMesh textMoney1;
	
	public tk2dTextMesh textMoney2;
	
	public tk2dTextMesh textMoney3;
	
	public tk2dTextMesh textMoney4;
	
	private void Awake()
	{
		// 220/255 is about 0.863, giving yellow for an available free bonus.
		this.colorEnabled = new Color(1f, 220f / 255f, 0f, 1f);
		this.colorDisabled = new Color(1f, 0f, 0f, 1f);
		// window comes from the Dialog base; its sprite swaps between the two layouts in
		// BeforeShow.
		this.spriteWindow = this.window.GetComponent<tk2dSprite>();
		this.OnBeforeShow += new Dialog.EventHandler(this.BeforeShow);
	}
	
	public void BeforeShow()
	{
		// The free bonus is available when the saved day differs from today; the default 0 never
		// equals a DayOfYear, which runs from 1 to 366, so a first run always offers it.
		this.enabledFree = (PlayerPrefs.GetInt("daily_bonus_day", 0) != DateTime.Now.DayOfYear);
		if (AFServerLib.DEVICE_TYPE == AFServerLib.GOOGLE && Billing.isSupported)
		{
			this.textTitle.text = Texts.Get(Texts.BANK_TITLE);
			this.textTitle.Commit();
			this.textPrice1.text = Texts.Get(Texts.BANK_PRICE1);
			this.textPrice1.Commit();
			this.textPrice2.text = Texts.Get(Texts.BANK_PRICE2);
			this.textPrice2.Commit();
			this.textPrice3.text = Texts.Get(Texts.BANK_PRICE3);
			this.textPrice3.Commit();
			this.textPrice4.text = Texts.Get(Texts.BANK_PRICE4);
			this.textPrice4.Commit();
			this.textPrice5.text = Texts.Get(Texts.BANK_PRICE5);
			this.textPrice5.Commit();
			this.textGetFree.text = Texts.Get(Texts.BANK_FREE);
			this.textGetFree.Commit();
			this.textRateUs.text = Texts.Get(Texts.BANK_RATE_US);
			this.textRateUs.Commit();
			this.textMoney1.text = Constants.PRICES[0];
			this.textMoney1.Commit();
			this.textMoney2.text = Constants.PRICES[1];
			this.textMoney2.Commit();
			this.textMoney3.text = Constants.PRICES[2];
			this.textMoney3.Commit();
			this.textMoney4.text = Constants.PRICES[3];
			this.textMoney4.Commit();
			this.enabledFree = (PlayerPrefs.GetInt("daily_bonus_day", 0) != DateTime.Now.DayOfYear);
			if (this.enabledFree)
			{
				this.textFree.color = this.colorEnabled;
				this.textFree.text = Texts.Get(Texts.BANK_FREE);
			}
			else
			{
				this.textFree.color = this.colorDisabled;
				this.textFree.text = Texts.Get(Texts.BANK_USED);
			}
			this.textFree.Commit();
			// "fon 3" is the window sprite for the purchase layout and "fon 8" the one for the
			// bank layout.
			this.spriteWindow.SetSprite("fon 3");
			this.IAPPanel.SetActive(true);
			this.FreePanel.SetActive(false);
		}
		else
		{
			this.textTitleFree.text = Texts.Get(Texts.BANK_TITLE);
			this.textTitleFree.Commit();
			this.textMessageFree.text = Texts.Get(Texts.BANK_MESSAGE);
			this.textMessageFree.Commit();
			this.textButtonFree.text = Texts.Get(Texts.BANK_BUTTON_COLLECT);
			this.textButtonFree.Commit();
			this.bonusCount = 0;
			this.spriteWindow.SetSprite("fon 8");
			this.IAPPanel.SetActive(false);
			this.FreePanel.SetActive(true);
			int totalBonus = PlayerPrefs.GetInt("TOTAL_BONUS", 0);
			// A negative saved total is reset to zero before it is used.
			if (totalBonus < 0)
			{
				PlayerPrefs.SetInt("TOTAL_BONUS", 0);
				totalBonus = 0;
			}
			// Defaulting to today means the first visit earns nothing. Each later visit on a
			// different day adds 1000 once, because today is saved straight away; the 1000 is
			// saved with it, so it waits in the bank until collected.
			int lastMoneyDay = PlayerPrefs.GetInt("money_day", DateTime.Now.DayOfYear);
			PlayerPrefs.SetInt("money_day", DateTime.Now.DayOfYear);
			int dayOfYear = DateTime.Now.DayOfYear;
			if (dayOfYear != lastMoneyDay)
			{
				totalBonus += 1000;
				PlayerPrefs.SetInt("TOTAL_BONUS", totalBonus);
			}
			this.bonusCount = totalBonus;
			// The collect button appears only when there is something to withdraw.
			this.buttonCollect.SetActive(totalBonus > 0);
			this.textCollected.text = PanelMoney.Format(totalBonus);
			this.textCollected.Commit();
		}
	}
	
	/// <summary>
	/// Clears show_rate, hides the dialog and, one second later, grants 5000 through RateBonus.
	/// </summary>
	public void RateUs()
	{
		AFServerLib.OpenDetails(string.Empty, "com.example.hocavemen");
		PlayerPrefs.SetInt("show_rate", 0);
		this.Hide();
		base.Invoke("RateBonus", 1f);
	}
	
	private void RateBonus()
	{
		SoundManager.Buy();
		this.iap.GetBonus(5000);
	}
	
	public void OnClickWithdraw()
	{
		// The saved balance is zeroed before the credit, so the same amount cannot be withdrawn
		// again after the dialog is reopened.
		if (this.bonusCount > 0)
		{
			SoundManager.PlayCoin();
			this.textCollected.text = "0";
			this.textCollected.Commit();
			PlayerPrefs.SetInt("TOTAL_BONUS", 0);
			PanelMoney.ChangeAnimated(this.bonusCount);
			this.Hide();
		}
		else
		{
			SoundManager.Imposible();
		}
	}
	
	public void OnClickFree()
	{
		// Saving today's day of year marks the bonus as used until the day changes; 1000 is then
		// granted through the purchase component.
		if (this.enabledFree)
		{
			SoundManager.Buy();
			PlayerPrefs.SetInt("daily_bonus_day", DateTime.Now.DayOfYear);
			this.iap.GetBonus(1000);
			this.Hide();
		}
		else
		{
			SoundManager.Imposible();
		}
	}
	
	/// <summary>
	/// OnClick1 to OnClick4 each pass the matching entry of Constants.SKUS to the purchase
	/// component and hide the dialog straight away.
	/// </summary>
	public void OnClick1()
	{
		SoundManager.Buy();
		this.iap.Purchase(Constants.SKUS[0]);
		this.Hide();
	}
	
	public void OnClick2()
	{
		SoundManager.Buy();
		this.iap.Purchase(Constants.SKUS[1]);
		this.Hide();
	}
	
	public void OnClick3()
	{
		SoundManager.Buy();
		this.iap.Purchase(Constants.SKUS[2]);
		this.Hide();
	}
	
	public void OnClick4()
	{
		SoundManager.Buy();
		this.iap.Purchase(Constants.SKUS[3]);
		this.Hide();
	}
}
