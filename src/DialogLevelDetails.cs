/*
 * Shows the details of one level before it starts: the money and energy it needs, its rewards and,
 * when the level carries a quest, the wanted item's sprite. Prepare works out costs and rewards,
 * turns each requirement red when the balance is short, and stores a LevelData and the quest in
 * ExchangeData. While the dialog is visible, CheckColors reruns every second, so colours, the play
 * state and the arrows follow PanelMoney and PanelEnergy, for example after buying through the
 * dialogs that OnClickMoney and OnClickEnergy open. OnClickPlay then spends the stored costs,
 * removes the quest and starts the loading scene, so Prepare must run before play is possible.
 */
using System;
using UnityEngine;

public class DialogLevelDetails : Dialog
{
	public LevelSprite levelSprite;
	
	public tk2dTextMesh textLevel;
	
	public tk2dTextMesh textMoneyRequired;
	
	public tk2dTextMesh textEnergyRequired;
	
	public tk2dTextMesh textTitleRequired;
	
	public tk2dTextMesh textTitleCollectible;
	
	public tk2dTextMesh textTitleRewards;
	
	public tk2dTextMesh textTitlePlay;
	
	public tk2dSprite questSprite;
	
	public tk2dSprite questSpriteShadow;
	
	public tk2dSprite buttonPlaySprite;
	
	public tk2dTextMesh textExpBonus;
	
	public tk2dTextMesh textMoneyBonus;
	
	public tk2dTextMesh textPlay;
	
	public GameObject wantedPanel;
	
	public GameObject panelRequiredMoney;
	
	public GameObject panelRequiredEnergy;
	
	private GameController controller;
	
	private LevelSprite level;
	
	private Quest quest;
	
	/// <summary>
	/// True only while both the money and the energy requirements are met; OnClickPlay checks it.
	/// </summary>
	private bool canPlay;
	
	public DialogMoney dialogMoney;
	
	public DialogMarket dialogMarket;
	
	public DialogLevelError dialogError;
	
	/// <summary>
	/// Set when energy is short at the last check; OnClickEnergy opens the market only then.
	/// </summary>
	private bool enabledEnergyDialog;
	
	/// <summary>
	/// Set when money is short at the last check; OnClickMoney opens the money dialog only then.
	/// </summary>
	private bool enabledMoneyDialog;
	
	/// <summary>
	/// Money cost set by Prepare and read again by CheckColors every second.
	/// </summary>
	private int money;
	
	private int energy;
	
	private Color colorEnabledGrey;
	
	private Color colorEnabledWhite;
	
	private Color colorDisabled;
	
	public GameObject arrowPlay;
	
	public GameObject arrowMoney;
	
	public GameObject arrowEnergy;
	
	/// <summary>
	/// Hooks the show and hide events so the once-a-second recheck runs only while the dialog is
	/// visible, then fills the fixed localised headings once.
	/// </summary>
	private void Awake()
	{
		this.OnBeforeShow += new Dialog.EventHandler(this.OnShow);
		this.OnAfterHide += new Dialog.EventHandler(this.OnHide);
		// 230/255 is about 0.902, a light grey for requirements the player can afford.
		float grey = 230f / 255f;
		this.colorEnabledGrey = new Color(grey, grey, grey, 1f);
		this.colorEnabledWhite = new Color(1f, 1f, 1f, 1f);
		this.colorDisabled = new Color(1f, 0f, 0f, 1f);
		this.textTitleRequired.text = Texts.Get(Texts.REQUIRED);
		this.textTitleRequired.Commit();
		this.textTitleCollectible.text = Texts.Get(Texts.WANTED);
		this.textTitleCollectible.Commit();
		this.textTitleRewards.text = Texts.Get(Texts.REWARDS);
		this.textTitleRewards.Commit();
		this.textTitlePlay.text = Texts.Get(Texts.PLAY);
		this.textTitlePlay.Commit();
	}
	
	/// <summary>
	/// Sets the controller and quest and shows the dialog without calling Prepare, so costs,
	/// rewards and ExchangeData keep what the last Prepare left.
	/// </summary>
	public void Show(GameController controller, Quest quest)
	{
		this.controller = controller;
		this.quest = quest;
		this.Show();
	}
	
	public void Prepare(GameController controller, LevelSprite level)
	{
		this.controller = controller;
		this.level = level;
		// A null quest means a plain level: it has no energy cost, and the wanted panel and energy
		// panel are hidden further down.
		this.quest = level.quest;
		this.panelRequiredEnergy.SetActive(true);
		this.levelSprite.PrepareForDialog(level);
		this.textLevel.text = Texts.Get(Texts.LevelName[level.levelNo]);
		this.textLevel.Commit();
		this.money = GeneratorMoney.GetRequiredMoney(level.levelNo);
		if (this.quest == null)
		{
			this.energy = 0;
		}
		else
		{
			this.energy = GeneratorExp.GetRequiredEnergy(level.levelNo);
		}
		this.canPlay = true;
		this.enabledEnergyDialog = false;
		this.enabledMoneyDialog = false;
		// The comparison is strict, so a balance equal to the cost is enough: a cost of 500 with
		// 500 in the bank stays playable.
		if (this.money > PanelMoney.money)
		{
			this.canPlay = false;
			this.enabledMoneyDialog = true;
			this.textMoneyRequired.color = this.colorDisabled;
		}
		else
		{
			this.textMoneyRequired.color = this.colorEnabledGrey;
		}
		// In infinite energy mode the energy cost never blocks play, whatever the balance.
		if (PanelEnergy.infinite_mode)
		{
			this.textEnergyRequired.color = this.colorEnabledGrey;
		}
		else if (this.energy > PanelEnergy.energy)
		{
			this.canPlay = false;
			this.enabledEnergyDialog = true;
			this.textEnergyRequired.color = this.colorDisabled;
		}
		else
		{
			this.textEnergyRequired.color = this.colorEnabledGrey;
		}
		this.textPlay.color = ((!this.canPlay) ? this.colorDisabled : this.colorEnabledWhite);
		// Costs are shown with a leading minus: a cost of 300 becomes "-300".
		this.textMoneyRequired.text = "-" + this.money;
		this.textMoneyRequired.Commit();
		this.textEnergyRequired.text = "-" + this.energy;
		this.textEnergyRequired.Commit();
		int bonusExp;
		int bonusMoney;
		// Without a quest, rewards come from generators keyed by level number and the money panel
		// moves to x 50 to take the place of the hidden energy panel; with a quest, rewards come
		// from the quest and the money panel sits at x -80 beside the energy panel.
		if (this.quest == null)
		{
			bonusExp = GeneratorExp.GetBonusExp(level.levelNo);
			bonusMoney = GeneratorMoney.GetBonusMoney(level.levelNo);
			this.wantedPanel.SetActive(false);
			this.panelRequiredMoney.transform.localPosition = new Vector3(50f, 0f, -5f);
			this.panelRequiredEnergy.SetActive(false);
		}
		else
		{
			this.panelRequiredMoney.transform.localPosition = new Vector3(-80f, 0f, -5f);
			bonusExp = GeneratorExp.GetExp(this.quest);
			bonusMoney = this.quest.money;
			this.wantedPanel.SetActive(true);
			// The sprite and its shadow load the same image, whose path comes from the quest's
			// level and subject: level 3 with subject axe gives "Level_3/Original/axe".
			Utils.Load(this.questSprite, "Level_" + this.quest.level + "/Original/" + this.quest.subject);
			Utils.Load(this.questSpriteShadow, "Level_" + this.quest.level + "/Original/" + this.quest.subject);
			// Scale is reset to 1 first so the untrimmed bounds measured next are the sprite's
			// natural size.
			this.questSprite.scale = new Vector3(1f, 1f, 1f);
			Bounds untrimmedBounds = this.questSprite.GetUntrimmedBounds();
			// Fits the sprite into a 120-unit box without ever enlarging it: a 240×60 sprite gets
			// min(0.5, 2, 1) = 0.5, and a 60×60 sprite keeps 1.
			float fitScale = Mathf.Min(Mathf.Min(120f / untrimmedBounds.size.x, 120f / untrimmedBounds.size.y), 1f);
			this.questSprite.scale = new Vector3(fitScale, fitScale, fitScale);
			this.questSpriteShadow.scale = new Vector3(fitScale, fitScale, fitScale);
		}
		this.textExpBonus.text = "+" + bonusExp;
		this.textExpBonus.Commit();
		this.textMoneyBonus.text = "+" + bonusMoney;
		this.textMoneyBonus.Commit();
		LevelData levelData = new LevelData
		{
			levelNo = level.levelNo,
			side = level.side,
			mode = level.mode,
			requiredMoney = this.money,
			requiredEnergy = this.energy,
			bonusExp = bonusExp,
			bonusMoney = bonusMoney
		};
		// OnClickPlay reads the costs back from ExchangeData.level and the quest from
		// ExchangeData.quest, not from this dialog's fields.
		ExchangeData.quest = this.quest;
		ExchangeData.level = levelData;
	}
	
	public void OnShow()
	{
		// Runs CheckColors at once and then every second, until OnHide or OnClickPlay cancels it.
		base.InvokeRepeating("CheckColors", 0f, 1f);
	}
	
	public void OnHide()
	{
		base.CancelInvoke("CheckColors");
	}
	
	/// <summary>
	/// Repeats Prepare's affordability checks against the current balances, using the costs Prepare
	/// stored. Unlike Prepare, it also shows arrows when Constants.SHOW_ARROW is set: the play
	/// arrow when play is possible, otherwise the arrow at each short resource.
	/// </summary>
	public void CheckColors()
	{
		bool canPlay = true;
		bool energyDialogEnabled = false;
		bool moneyDialogEnabled = false;
		if (this.money > PanelMoney.money)
		{
			canPlay = false;
			moneyDialogEnabled = true;
			this.textMoneyRequired.color = this.colorDisabled;
		}
		else
		{
			this.textMoneyRequired.color = this.colorEnabledGrey;
		}
		if (PanelEnergy.infinite_mode)
		{
			this.textEnergyRequired.color = this.colorEnabledGrey;
		}
		else if (this.energy > PanelEnergy.energy)
		{
			canPlay = false;
			energyDialogEnabled = true;
			this.textEnergyRequired.color = this.colorDisabled;
		}
		else
		{
			this.textEnergyRequired.color = this.colorEnabledGrey;
		}
		this.canPlay = canPlay;
		this.enabledMoneyDialog = moneyDialogEnabled;
		this.enabledEnergyDialog = energyDialogEnabled;
		if (Constants.SHOW_ARROW)
		{
			this.arrowPlay.SetActive(this.canPlay);
			this.arrowMoney.SetActive(this.enabledMoneyDialog);
			this.arrowEnergy.SetActive(this.enabledEnergyDialog);
		}
		this.textPlay.color = ((!this.canPlay) ? this.colorDisabled : this.colorEnabledWhite);
	}
	
	public void OnClickMoney()
	{
		// Does nothing unless money was short at the last check.
		if (this.enabledMoneyDialog)
		{
			SoundManager.OpenMarket();
			this.dialogMoney.Show();
		}
	}
	
	public void OnClickEnergy()
	{
		if (this.enabledEnergyDialog)
		{
			SoundManager.OpenMarket();
			// Refreshes all six item counts in the market before showing it.
			this.dialogMarket.Prepare();
			this.dialogMarket.Show();
		}
	}
	
	public void OnClickPlay()
	{
		if (this.canPlay)
		{
			SoundManager.PlayStart();
			// Stops the recheck first so the dialog stops updating once the scene change begins;
			// the costs deducted next are the ones Prepare saved in ExchangeData.level.
			base.CancelInvoke("CheckColors");
			LevelData level = ExchangeData.level;
			PanelMoney.Change(-level.requiredMoney);
			PanelEnergy.Change(-level.requiredEnergy);
			this.controller.RemoveQuest(ExchangeData.quest);
			DestroyWithAlpha.Activate("SceneLoading");
		}
		else
		{
			SoundManager.Imposible();
			// The error dialog is optional; when it is assigned, it shows the localised energy
			// message.
			if (this.dialogError != null)
			{
				this.dialogError.Prepare(Texts.Get(Texts.LEVEL_ENERGY));
				this.dialogError.Show();
			}
		}
	}
}
