/*
 * Error dialog with two modes: Prepare(int) shows a locked level's name, numbered message and
 * sprite, while Prepare(string) shows only the given message and hides the level object.
 */
using UnityEngine;

public class DialogLevelError : Dialog
{
	public GameObject levelObject;
	
	public tk2dTextMesh levelName;
	
	public tk2dTextMesh messageText;
	
	public tk2dTextMesh dialogTitle;
	
	public tk2dTextMesh buttonOk;
	
	public tk2dSprite levelSprite;
	
	private void Awake()
	{
		// Title and button are optional, so each is filled only if assigned.
		if (dialogTitle != null)
		{
			this.dialogTitle.text = Texts.Get(Texts.LEVEL_LOCKED);
			this.dialogTitle.Commit();
		}
		if (buttonOk != null)
		{
			this.buttonOk.text = Texts.Get(Texts.LEVEL_UP_OK);
			this.buttonOk.Commit();
		}
	}
	
	public void Prepare(int levelNo)
	{
		this.levelName.text = Texts.Get(Texts.LevelName[levelNo]);
		this.levelName.Commit();
		// The message is two localised parts joined around the level number, with the number in
		// the middle.
		this.messageText.text = Texts.Get(Texts.LEVEL_MESSAGE_1) + levelNo + Texts.Get(Texts.LEVEL_MESSAGE_2);
		this.messageText.Commit();
		this.levelObject.SetActive(true);
		// The sprite name is the bare level number: level 7 selects sprite "7".
		this.levelSprite.SetSprite(string.Empty + levelNo);
	}
	
	public void Prepare(string message)
	{
		this.messageText.text = message;
		this.messageText.Commit();
		this.levelObject.SetActive(false);
	}
}
