/*
 * Dialog for a failed level. Prepare reads the level's required money and energy, compares them
 * with the player's balances, and colours any cost the player cannot cover in red. While the
 * dialog is visible, CheckColors repeats this every second so that purchases made meanwhile
 * re-enable play. Play again deducts both costs and reloads the game scene only when both are
 * covered; otherwise the cost labels open the matching store dialog.
 */
using UnityEngine;

public class DialogTimesUp : Dialog
{
	public tk2dTextMesh textMoneyRequired;

	public tk2dTextMesh textEnergyRequired;

	public tk2dTextMesh textPlay;

	private bool canPlay;

	private ControllerGame controller;

	private int money;

	private int energy;

	public DialogMoney dialogMoney;

	public DialogMarket dialogMarket;

	private bool enabledEnergyDialog;

	private bool enabledMoneyDialog;

	private Color colorEnabledGrey;

	private Color colorEnabledWhite;

	private Color colorDisabled;

	public tk2dTextMesh textTitle;

	public tk2dTextMesh textMessage;

	public tk2dTextMesh textButtonExit;

	public tk2dTextMesh textButtonAgain;

	private void Awake()
	{
		OnAfterShow += AfterShow;
		OnBeforeHide += BeforeHide;
		// Dark grey marks an affordable cost, white an enabled play button, and red anything the
		// player cannot pay.
		float grey = 0.19607843f;
		colorEnabledGrey = new Color(grey, grey, grey, 1f);
		colorEnabledWhite = new Color(1f, 1f, 1f, 1f);
		colorDisabled = new Color(1f, 0f, 0f, 1f);
		textTitle.text = Texts.Get(Texts.FAIL_TITLE);
		textTitle.Commit();
		textMessage.text = Texts.Get(Texts.FAIL_MESSAGE);
		textMessage.Commit();
		textButtonExit.text = Texts.Get(Texts.FAIL_EXIT);
		textButtonExit.Commit();
		textButtonAgain.text = Texts.Get(Texts.FAIL_AGAIN);
		textButtonAgain.Commit();
	}

	public void Prepare(ControllerGame controller)
	{
		this.controller = controller;
		LevelData level = ExchangeData.level;
		money = level.requiredMoney;
		energy = level.requiredEnergy;
		canPlay = true;
		enabledEnergyDialog = false;
		enabledMoneyDialog = false;
		if (money > PanelMoney.money)
		{
			canPlay = false;
			enabledMoneyDialog = true;
			textMoneyRequired.color = colorDisabled;
		}
		else
		{
			textMoneyRequired.color = colorEnabledGrey;
		}
		if (energy > PanelEnergy.energy)
		{
			canPlay = false;
			enabledEnergyDialog = true;
			textEnergyRequired.color = colorDisabled;
		}
		else
		{
			textEnergyRequired.color = colorEnabledGrey;
		}
		textPlay.color = (canPlay ? colorEnabledWhite : colorDisabled);
		textMoneyRequired.text = "-" + money;
		textMoneyRequired.Commit();
		textEnergyRequired.text = "-" + energy;
		textEnergyRequired.Commit();
	}

	public void AfterShow()
	{
		// The first check runs at once with delay 0 and then every second until BeforeHide cancels
		// it. Unlike Prepare, it treats infinite energy mode as always enough, so it overrides
		// Prepare's energy colour right away.
		InvokeRepeating("CheckColors", 0f, 1f);
	}

	public void BeforeHide()
	{
		CancelInvoke("CheckColors");
	}

	/// <summary>
	/// Results are gathered in locals and written to the fields together at the end.
	/// </summary>
	public void CheckColors()
	{
		bool playAllowed = true;
		bool energyDialogEnabled = false;
		bool moneyDialogEnabled = false;
		if (money > PanelMoney.money)
		{
			playAllowed = false;
			moneyDialogEnabled = true;
			textMoneyRequired.color = colorDisabled;
		}
		else
		{
			textMoneyRequired.color = colorEnabledGrey;
		}
		if (PanelEnergy.infinite_mode)
		{
			textEnergyRequired.color = colorEnabledGrey;
		}
		else if (energy > PanelEnergy.energy)
		{
			playAllowed = false;
			energyDialogEnabled = true;
			textEnergyRequired.color = colorDisabled;
		}
		else
		{
			textEnergyRequired.color = colorEnabledGrey;
		}
		canPlay = playAllowed;
		enabledMoneyDialog = moneyDialogEnabled;
		enabledEnergyDialog = energyDialogEnabled;
		textPlay.color = (canPlay ? colorEnabledWhite : colorDisabled);
	}

	/// <summary>
	/// Opens the money dialog only while money is short; otherwise the click does nothing.
	/// </summary>
	public void OnClickMoney()
	{
		if (enabledMoneyDialog)
		{
			SoundManager.OpenMarket();
			dialogMoney.Show();
		}
	}

	public void OnClickEnergy()
	{
		if (enabledEnergyDialog)
		{
			SoundManager.OpenMarket();
			dialogMarket.Prepare();
			dialogMarket.Show();
		}
	}

	public void ClickMenu()
	{
		SoundManager.PlayClick();
		Application.LoadLevel("SceneMenu");
	}

	public void ClickPlayAgain()
	{
		if (canPlay)
		{
			SoundManager.PlayStart();
			LevelData level = ExchangeData.level;
			// Costs are applied as negative changes before SceneGame loads, e.g. a requiredMoney
			// of 50 passes -50 to PanelMoney.Change.
			PanelMoney.Change(-level.requiredMoney);
			PanelEnergy.Change(-level.requiredEnergy);
			Application.LoadLevel("SceneGame");
		}
		else
		{
			SoundManager.Imposible();
		}
	}
}
