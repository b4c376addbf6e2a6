/// <summary>
/// Localizes a shared dialog's captions once, on Awake. For each text mesh assigned in the
/// inspector, it sets the string from Texts.Get and calls Commit so the tk2d mesh shows the change.
/// Every field is optional, so one script can serve the options, welcome, exit and help panels,
/// which assign only the labels they show; unassigned labels are skipped by the null checks. The
/// flashlight caption and the mode5 icon depend on Constants.GL_VERSION.
/// </summary>
public class DialogOptions : Dialog
{
	public GameController controller;

	public tk2dTextMesh textTitle;

	public tk2dTextMesh textButtonRestart;

	public tk2dTextMesh textButtonFeedback;

	public tk2dTextMesh textMessage;

	public tk2dTextMesh textReset;

	public tk2dTextMesh textClose;

	public tk2dTextMesh textWelcomeTitle;

	public tk2dTextMesh textWelcomeMessage;

	public tk2dTextMesh textWelcomeStart;

	public tk2dTextMesh textExitTitle;

	public tk2dTextMesh textExitMessage;

	public tk2dTextMesh textExitYes;

	public tk2dTextMesh textExitNo;

	public tk2dTextMesh textExperience;

	public tk2dTextMesh textCoins;

	public tk2dTextMesh textEnergy;

	public tk2dTextMesh textStore;

	public tk2dTextMesh textCollections;

	public tk2dTextMesh textSoundFX;

	public tk2dTextMesh textMusic;

	public tk2dTextMesh textOptions;

	public tk2dTextMesh textQuests;

	public tk2dTextMesh textBonus;

	public tk2dTextMesh textBonusAbout;

	public tk2dTextMesh textLevels;

	public tk2dTextMesh textModes;

	public tk2dTextMesh textByImage;

	public tk2dTextMesh textBySilhouette;

	public tk2dTextMesh textByText;

	public tk2dTextMesh textByScrambledText;

	public tk2dTextMesh textWithFlashlight;

	public tk2dTextMesh textRandom;

	public tk2dTextMesh textLevel1;

	public tk2dTextMesh textLevel2;

	public tk2dTextMesh textLevel3;

	/// <summary>
	/// Icon whose sprite variant is chosen from GL_VERSION in Awake.
	/// </summary>
	public tk2dSprite mode5icon;

	/// <summary>
	/// Runs only when the object is created, so the captions use the language active at that
	/// moment. A language switch needs a scene reload, which is what LanguageController triggers.
	/// </summary>
	private void Awake()
	{
		// Every block below follows the same pattern: a null check, then the text assignment, then
		// Commit. Dropping Commit leaves the new string unapplied to the mesh.
		if (textTitle != null)
		{
			textTitle.text = Texts.Get(Texts.OPTIONS_TITLE);
			textTitle.Commit();
		}
		if (textButtonRestart != null)
		{
			textButtonRestart.text = Texts.Get(Texts.OPTIONS_RESTART);
			textButtonRestart.Commit();
		}
		if (textButtonFeedback != null)
		{
			textButtonFeedback.text = Texts.Get(Texts.OPTIONS_FEEDBACK);
			textButtonFeedback.Commit();
		}
		if (textMessage != null)
		{
			textMessage.text = Texts.Get(Texts.OPTIONS_MESSAGE);
			textMessage.Commit();
		}
		if (textReset != null)
		{
			textReset.text = Texts.Get(Texts.OPTIONS_RESET);
			textReset.Commit();
		}
		if (textClose != null)
		{
			textClose.text = Texts.Get(Texts.OPTIONS_CANCEL);
			textClose.Commit();
		}
		// Welcome-panel labels; they are set only on prefabs that assign these fields.
		if (textWelcomeTitle != null)
		{
			textWelcomeTitle.text = Texts.Get(Texts.OPTIONS_WELCOME_TITLE);
			textWelcomeTitle.Commit();
		}
		if (textWelcomeMessage != null)
		{
			textWelcomeMessage.text = Texts.Get(Texts.OPTIONS_WELCOME_MESSAGE);
			textWelcomeMessage.Commit();
		}
		if (textWelcomeStart != null)
		{
			textWelcomeStart.text = Texts.Get(Texts.OPTIONS_WELCOME_START);
			textWelcomeStart.Commit();
		}
		if (textWelcomeStart != null)
		{
			textWelcomeStart.text = Texts.Get(Texts.OPTIONS_WELCOME_START);
			textWelcomeStart.Commit();
		}
		// Exit-confirmation labels, filled the same optional way.
		if (textExitTitle != null)
		{
			textExitTitle.text = Texts.Get(Texts.EXIT_TITLE);
			textExitTitle.Commit();
		}
		if (textExitMessage != null)
		{
			textExitMessage.text = Texts.Get(Texts.EXIT_MESSAGE);
			textExitMessage.Commit();
		}
		if (textExitYes != null)
		{
			textExitYes.text = Texts.Get(Texts.EXIT_YES);
			textExitYes.Commit();
		}
		if (textExitNo != null)
		{
			textExitNo.text = Texts.Get(Texts.EXIT_NO);
			textExitNo.Commit();
		}
		// From here on the captions come from HELP_ keys. They cover experience, coins, energy,
		// the store, collections, sound, music, options, quests, bonus, levels and play modes.
		if (textExperience != null)
		{
			textExperience.text = Texts.Get(Texts.HELP_EXPERIENCE);
			textExperience.Commit();
		}
		if (textCoins != null)
		{
			textCoins.text = Texts.Get(Texts.HELP_COINS);
			textCoins.Commit();
		}
		if (textEnergy != null)
		{
			textEnergy.text = Texts.Get(Texts.HELP_ENERGY);
			textEnergy.Commit();
		}
		if (textStore != null)
		{
			textStore.text = Texts.Get(Texts.HELP_STORE);
			textStore.Commit();
		}
		if (textCollections != null)
		{
			textCollections.text = Texts.Get(Texts.HELP_COLLECTIONS);
			textCollections.Commit();
		}
		if (textSoundFX != null)
		{
			textSoundFX.text = Texts.Get(Texts.HELP_SOUND_FX);
			textSoundFX.Commit();
		}
		if (textMusic != null)
		{
			textMusic.text = Texts.Get(Texts.HELP_MUSIC);
			textMusic.Commit();
		}
		if (textOptions != null)
		{
			textOptions.text = Texts.Get(Texts.HELP_OPTIONS);
			textOptions.Commit();
		}
		if (textQuests != null)
		{
			textQuests.text = Texts.Get(Texts.HELP_QUESTS);
			textQuests.Commit();
		}
		if (textBonus != null)
		{
			textBonus.text = Texts.Get(Texts.HELP_BONUS);
			textBonus.Commit();
		}
		if (textBonusAbout != null)
		{
			textBonusAbout.text = Texts.Get(Texts.HELP_BONUS_ABOUT);
			textBonusAbout.Commit();
		}
		if (textLevels != null)
		{
			textLevels.text = Texts.Get(Texts.HELP_LEVELS);
			textLevels.Commit();
		}
		if (textModes != null)
		{
			textModes.text = Texts.Get(Texts.HELP_MODES);
			textModes.Commit();
		}
		if (textByImage != null)
		{
			textByImage.text = Texts.Get(Texts.HELP_BY_IMAGE);
			textByImage.Commit();
		}
		if (textBySilhouette != null)
		{
			textBySilhouette.text = Texts.Get(Texts.HELP_BY_SILHOUETTE);
			textBySilhouette.Commit();
		}
		if (textByText != null)
		{
			textByText.text = Texts.Get(Texts.HELP_BY_TEXT);
			textByText.Commit();
		}
		if (textByScrambledText != null)
		{
			textByScrambledText.text = Texts.Get(Texts.HELP_BY_SCRAMBLED_TEXT);
			textByScrambledText.Commit();
		}
		// With GL_VERSION above 1 (2 by default) the caption uses HELP_WITH_BW. At 1 or below it
		// uses HELP_WITH_FLASH, which keeps the text in step with the icon variant chosen at the
		// end.
		if (textWithFlashlight != null)
		{
			if (Constants.GL_VERSION > 1)
			{
				textWithFlashlight.text = Texts.Get(Texts.HELP_WITH_BW);
			}
			else
			{
				textWithFlashlight.text = Texts.Get(Texts.HELP_WITH_FLASH);
			}
			textWithFlashlight.Commit();
		}
		if (textRandom != null)
		{
			textRandom.text = Texts.Get(Texts.HELP_RANDOM);
			textRandom.Commit();
		}
		// LevelName is indexed from 1 here, so these three labels show entries 1 to 3, not 0 to 2.
		if (textLevel1 != null)
		{
			textLevel1.text = Texts.Get(Texts.LevelName[1]);
			textLevel1.Commit();
		}
		if (textLevel2 != null)
		{
			textLevel2.text = Texts.Get(Texts.LevelName[2]);
			textLevel2.Commit();
		}
		if (textLevel3 != null)
		{
			textLevel3.text = Texts.Get(Texts.LevelName[3]);
			textLevel3.Commit();
		}
		// The sprite name is built from GL_VERSION, e.g. 2 gives mode5_2. The sprite collection
		// therefore needs a mode5_ entry for each value GL_VERSION can take.
		if (mode5icon != null)
		{
			mode5icon.SetSprite("mode5_" + Constants.GL_VERSION);
		}
	}
}
