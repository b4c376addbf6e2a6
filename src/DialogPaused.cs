/*
 * Pause dialog. Awake localizes its labels and hooks the Dialog events, so the game controller
 * gets OnPauseOn after the dialog appears and OnContinue before it closes. Menu fades to the menu
 * scene. Continue hides the dialog, and play resumes through BeforeHide.
 */
using UnityEngine;

public class DialogPaused : Dialog
{
	public ControllerGame controller;

	public tk2dTextMesh text;

	public tk2dTextMesh textTitle;

	public tk2dTextMesh textButtonExit;

	public tk2dTextMesh textButtonContinue;

	private void Awake()
	{
		text.text = Texts.CURRENT;
		text.Commit();
		OnAfterShow += AfterShow;
		OnBeforeHide += BeforeHide;
		textTitle.text = Texts.Get(Texts.PAUSED_TITLE);
		textTitle.Commit();
		textButtonExit.text = Texts.Get(Texts.PAUSED_EXIT);
		textButtonExit.Commit();
		textButtonContinue.text = Texts.Get(Texts.PAUSED_CONTINUE);
		textButtonContinue.Commit();
	}

	public void AfterShow()
	{
		controller.SendMessage("OnPauseOn");
	}

	public void BeforeHide()
	{
		controller.SendMessage("OnContinue");
	}

	public void ClickMenu()
	{
		SoundManager.PlayClick();
		DestroyWithAlpha.Activate("SceneMenu");
	}

	public void ClickContinue()
	{
		SoundManager.PlayPauseOff();
		Hide();
	}
}
