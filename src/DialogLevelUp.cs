/*
 * Level-up reward dialog: Prepare shows the money and energy gained, credits them to PanelMoney
 * and PanelEnergy at once, and, if the new level exists, shows its name and sprite and unlocks it
 * through the controller.
 */
using UnityEngine;

public class DialogLevelUp : Dialog
{
	public tk2dTextMesh textTitle;
	
	public tk2dTextMesh textMessage;
	
	public tk2dTextMesh textOk;
	
	public tk2dTextMesh textMoney;
	
	public tk2dTextMesh textEnergy;
	
	public GameObject panelKey;
	
	public GameController controller;
	
	public tk2dTextMesh levelName;
	
	public tk2dSprite levelSprite;
	
	private int newLevel;
	
	private void Awake()
	{
		this.textTitle.text = Texts.Get(Texts.LEVEL_UP_TITLE);
		this.textTitle.Commit();
		this.textMessage.text = Texts.Get(Texts.LEVEL_UP_MESSAGE);
		this.textMessage.Commit();
		this.textOk.text = Texts.Get(Texts.LEVEL_UP_OK);
		this.textOk.Commit();
	}
	
	/// <summary>
	/// Credits the rewards as soon as it is called, before the dialog is shown or closed.
	/// </summary>
	public void Prepare(int newLevel, int money, int energy)
	{
		this.newLevel = newLevel;
		this.textMoney.text = "+" + money;
		this.textMoney.Commit();
		this.textEnergy.text = "+" + energy;
		this.textEnergy.Commit();
		PanelMoney.Change(money);
		PanelEnergy.Change(energy);
		// Above Constants.LEVELS there is no next level, so the key panel is hidden and nothing is
		// unlocked; if LEVELS were 10, new level 11 would only grant the rewards.
		if (newLevel > Constants.LEVELS)
		{
			this.panelKey.SetActive(false);
		}
		else
		{
			this.panelKey.SetActive(true);
			this.levelName.text = Texts.Get(Texts.LevelName[newLevel]);
			this.levelName.Commit();
			// The sprite name is the bare level number, as in the level error dialog.
			this.levelSprite.SetSprite(string.Empty + newLevel);
		}
		if (newLevel <= Constants.LEVELS)
		{
			this.controller.UnlockLevel(newLevel);
		}
	}
}
