/*
 * Shows a quest's description, giver face, object picture and rewards, then immediately records
 * the quest as accepted on the GameController. The refuse, play and show buttons each report back
 * to that controller and then close the dialog. Show(controller, quest) must run before any button
 * handler, since the handlers use the stored quest and controller.
 */
using UnityEngine;

public class DialogQuestDetails : Dialog
{
	private GameController controller;

	private Quest quest;

	public GameObject dialogDetailsTitle;

	public tk2dSprite face;

	public tk2dSprite spriteObject;

	public tk2dTextMesh textAbout;

	public tk2dTextMesh textExp;

	public tk2dTextMesh textMoney;

	public GameObject arrowPlay;

	public tk2dTextMesh textTitle;

	public tk2dTextMesh textButtonExit;

	public tk2dTextMesh textButtonPlay;

	public tk2dTextMesh textButtonShow;

	private void Awake()
	{
		textTitle.text = Texts.Get(Texts.QUEST_TITLE);
		textTitle.Commit();
		textButtonExit.text = Texts.Get(Texts.QUEST_EXIT);
		textButtonExit.Commit();
		textButtonPlay.text = Texts.Get(Texts.QUEST_PLAY);
		textButtonPlay.Commit();
		textButtonShow.text = Texts.Get(Texts.QUEST_SHOW);
		textButtonShow.Commit();
	}

	public void Show(GameController controller, Quest quest)
	{
		arrowPlay.SetActive(Constants.SHOW_ARROW);
		this.controller = controller;
		this.quest = quest;
		// Language 1 selects the Russian text; any other value uses the English text.
		if (Translate.Language() == 1)
		{
			textAbout.text = quest.text_ru;
		}
		else
		{
			textAbout.text = quest.text_en;
		}
		textAbout.Commit();
		face.SetSprite(string.Empty + quest.face);
		// The image path is Level_<level>/Original/<subject>, e.g. level 3 with subject axe loads
		// Level_3/Original/axe.
		Utils.Load(spriteObject, "Level_" + quest.level + "/Original/" + quest.subject);
		// Scale is reset to 1 first so the bounds are measured at native size. The fit factor then
		// caps the larger side at 120 units and never enlarges: a 240x60 sprite gives min(0.5, 2,
		// 1) = 0.5.
		spriteObject.scale = new Vector3(1f, 1f, 1f);
		Bounds untrimmedBounds = spriteObject.GetUntrimmedBounds();
		float fitScale = Mathf.Min(Mathf.Min(120f / untrimmedBounds.size.x, 120f / untrimmedBounds.size.y), 1f);
		spriteObject.scale = new Vector3(fitScale, fitScale, fitScale);
		textExp.text = "+" + GeneratorExp.GetExp(quest);
		textMoney.text = "+" + quest.money;
		textExp.Commit();
		textMoney.Commit();
		// AcceptQuest runs as soon as the dialog opens, so a later refuse click then calls
		// RefuseQuest on an already accepted quest.
		Show();
		controller.AcceptQuest(quest);
	}

	public void OnRefuseClick()
	{
		SoundManager.PlayClick();
		controller.RefuseQuest(quest);
		Hide();
	}

	public void OnPlayClick()
	{
		controller.PlayQuest(quest);
		Hide();
	}

	public void OnShowClick()
	{
		SoundManager.PlayClick();
		controller.ShowQuest(quest);
		Hide();
	}
}
