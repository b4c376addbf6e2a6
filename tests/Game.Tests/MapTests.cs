using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The map's jobs, each run as the Player runs it: the map loaded from what earlier play saved,
/// then its buttons pressed, its tiles and cards tapped and time let pass.
/// </summary>
public class MapTests : Play
{
	[Fact]
	public void MapOpensWithTheSavedProgress()
	{
		PlayerPrefs.SetInt("current_money", 12345);
		PlayerPrefs.SetInt("player_level", 2);
		PlayerPrefs.SetInt("current_exp", 70);
		PlayerPrefs.SetInt("current_energy", 20);
		PlayerPrefs.SetInt("level_no_2", 1);
		Load("SceneMenu");
		Assert.Equal("12,345", Text("MoneyText"));
		Assert.Equal("2", Text("ExperienceLevel"));
		Assert.Equal("70/180", Text("ExperienceText"));
		Assert.Equal("20/50", Text("EnergyText"));
		// Level 1 is always open, level 2 was opened; the rest wait under their lock.
		Assert.Equal("Level 1", Text("Level1Name"));
		Assert.Null(Host.Find("Level2Shadow"));
		for (int n = 3; n <= 21; n++)
		{
			Assert.True(Host.Find("Level" + n + "Shadow") != null, "level " + n + " open");
		}
		foreach (string part in new string[] { "QuestPanelLeft", "QuestPanelRight", "TopShelf", "ButtonMenu", "ButtonStore" })
		{
			Assert.True(Host.Find(part) != null, part);
		}
		Host.Step(1f);
		Assert.Single(Cards());
	}

	[Fact]
	public void OpenLevelChargesItsCostOrSaysWhatIsShort()
	{
		PlayerPrefs.SetInt("current_money", 1);
		PlayerPrefs.SetInt("level_no_2", 1);
		Load("SceneMenu");
		// Level 2 costs 2 coins: the cost is red and Play is refused.
		Tap(404f, 640f);
		Assert.Equal("Level 2", Text("DetailsTitle"));
		Assert.Equal("-2", Text("ButtonDetailsMoneyLabel"));
		Assert.Equal(new Color(1f, 0f, 0f, 1f), Find<tk2dTextMesh>("ButtonDetailsMoneyLabel").color);
		Click("ButtonDetailsPlay");
		Assert.Equal(Texts.Get(Texts.LEVEL_ENERGY), Text("ErrorMessage"));
		Click("ButtonErrorOk");
		Click("ButtonDetailsMoney");
		Assert.True(Shown("DialogMoney"), "the bank opens");
		Click("ButtonMoneyClose");
		Click("ButtonDetailsClose");

		// Level 1 costs the one coin held: Play takes it and the round loads.
		Tap(404f, 900f);
		Assert.Equal("-1", Text("ButtonDetailsMoneyLabel"));
		Click("ButtonDetailsPlay");
		Host.Step(0.2f);
		Assert.Equal("SceneLoading", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("current_money", -1));
	}

	[Fact]
	public void LockedLevelSaysWhichLevelOpensIt()
	{
		Load("SceneMenu");
		Tap(404f, 380f);
		Assert.False(Shown("DialogLevelDetails"));
		Assert.Equal("Locked", Text("ErrorTitle"));
		Assert.Equal("Level 3", Text("ErrorLevelName"));
		Assert.Equal("You need to complete level 3 to unlock this level.", Text("ErrorMessage"));
		Click("ButtonErrorOk");
		Assert.False(Shown("DialogLevelError"));
	}

	[Fact]
	public void QuestCardsAreAcceptedRefusedShownAndPlayed()
	{
		Load("SceneMenu");
		// Three quests; at most one of them is a bonus puzzle.
		Host.Step(11f);
		// The cards are saved when the game closes, and are back with their prizes when it starts.
		List<string> shown = Cards().ConvertAll(card => card.quest.text_en + card.textPrize.text);
		Restart();
		Load("SceneMenu");
		Assert.Equal(shown, Cards().ConvertAll(card => card.quest.text_en + card.textPrize.text));
		List<QuestSprite> cards = Cards().FindAll(card => !card.quest.isMinigame);
		QuestSprite refused = cards[0];
		QuestSprite played = cards[1];
		Assert.EndsWith("\"", refused.quest.text_en);
		Assert.NotEqual(refused.quest.text_en, refused.quest.text_ru);
		Assert.Equal("$" + refused.quest.money, refused.textPrize.text);

		// Opening a card accepts it; its time stands while the dialog is open; Refuse takes it away.
		Tap(refused.gameObject);
		Assert.Equal(refused.quest.text_en, Text("QuestAbout"));
		Assert.True(refused.quest.accepted);
		float time = refused.quest.time;
		Host.Step(2f);
		Assert.Equal(time, refused.quest.time);
		Click("ButtonQuestRefuse");
		Host.Step(1f);
		Assert.True(refused == null, "refused card left");

		// Left alone, a card accepts itself with less than 40 s to go.
		Assert.False(played.quest.accepted);
		Host.Step(played.quest.time - 39f);
		Assert.True(played.quest.accepted);
		Tap(played.gameObject);
		Click("ButtonQuestShow");
		Assert.True(Host.Find("Level" + played.quest.level + "Arrow") != null, "the quest's tile is marked");
		Tap(played.gameObject);
		Click("ButtonQuestPlay");
		Assert.Equal("+" + played.quest.money, Text("DetailsMoneyBonus"));
		Assert.Equal("-" + played.quest.level, Text("ButtonDetailsEnergyLabel"));
		Quest quest = played.quest;
		Click("ButtonDetailsPlay");
		Assert.Same(quest, ExchangeData.quest);
		Assert.Equal(45 - quest.level, PlayerPrefs.GetInt("current_energy", 0));
		Assert.Equal("SceneLoading", Application.loadedLevelName);
	}

	[Fact]
	public void SolvedPuzzleCardGivesTheBonusAndLeaves()
	{
		// A Lights Out card left on the map, and a board with every lamp off.
		PlayerPrefs.SetInt("quest_count", 1);
		PlayerPrefs.SetInt("quest_0_minigame", 1);
		PlayerPrefs.SetInt("quest_0_level", GameController.MINIGAME_LEVEL + 1);
		PlayerPrefs.SetInt("quest_0_time", 500);
		PlayerPrefs.SetInt("lights_out_next_level", 0);
		Load("SceneMenu");
		GameObject card = Host.Find("QuestCard(Clone)");
		Assert.Equal("1", card.GetComponent<QuestSprite>().spriteObject.spriteName);
		Tap(card);
		Assert.True(Shown("DialogLightsOut"), "the puzzle opens");
		Click("Lamp22");
		Assert.True(Shown("DialogLightsOut"), "closed with five lamps lit");
		Click("Lamp22");
		Host.Step(1f);
		Assert.False(Shown("DialogLightsOut"));
		Assert.Equal(Texts.Get(Texts.BONUS_MINIGAME), Text("TextBonusMessage"));
		Assert.Equal(1, Gifts());
		Assert.True(card == null, "the card left");
	}

	[Fact]
	public void LevelUpOrADailyOrTenthRoundBonusGreetsTheMap()
	{
		// Enough experience: level 2, its energy, and the next tile open.
		PlayerPrefs.SetInt("current_exp", 130);
		PlayerPrefs.SetInt("current_energy", 5);
		Load("SceneMenu");
		Assert.Equal("+45", Text("LevelUpEnergyText"));
		Assert.Equal(45, PlayerPrefs.GetInt("current_energy", 0));
		Assert.Null(Host.Find("Level2Shadow"));
		Click("ButtonLevelUpOk");
		Tap(404f, 640f);
		Assert.Equal("Level 2", Text("DetailsTitle"));

		// Last played yesterday: a gift.
		PlayerPrefs.SetInt("last_played_day", DateTime.Now.DayOfYear - 1);
		Load("SceneMenu");
		Assert.Equal(Texts.Get(Texts.BONUS_THANKS), Text("TextBonusMessage"));
		Assert.Equal(1, Gifts());
		Assert.Equal(DateTime.Now.DayOfYear, PlayerPrefs.GetInt("last_played_day", 0));

		// The tenth round played: another, and the count starts again.
		PlayerPrefs.SetInt("GAMES_PLAYED", 10);
		Load("SceneMenu");
		Assert.Equal(Texts.Get(Texts.BONUS_10_TIMES), Text("TextBonusMessage"));
		Assert.Equal(2, Gifts());
		Assert.Equal(0, PlayerPrefs.GetInt("GAMES_PLAYED", -1));
	}

	[Fact]
	public void EnergyComesBackEachCycleAndTheElixirLastsTheDay()
	{
		PlayerPrefs.SetInt("current_energy", 10);
		PlayerPrefs.SetInt("current_time", 5);
		Load("SceneMenu");
		Assert.Equal("0:04", Text("EnergyTimerText"));
		Host.Step(5f);
		Assert.Equal("11/45", Text("EnergyText"));
		Assert.Equal(11, PlayerPrefs.GetInt("current_energy", 0));
		Assert.Equal("0:30", Text("EnergyTimerText"));
		Click("EnergyTimer");
		Assert.Equal(Texts.Get(Texts.CHARGE_MESSAGE_1), Text("ToastText"));

		// The elixir drunk today: infinite, and full, for the rest of the day.
		PlayerPrefs.SetInt("current_activate_day", DateTime.Now.DayOfYear);
		Load("SceneMenu");
		Assert.Equal("Infinite", Text("EnergyText"));
		Assert.Equal(45, PlayerPrefs.GetInt("current_energy", 0));
	}

	[Fact]
	public void StoreSellsForCoinsAndUsesItems()
	{
		PlayerPrefs.SetInt("current_money", 5100);
		PlayerPrefs.SetInt("current_energy", 5);
		Load("SceneMenu");
		Click("ButtonStore");
		string[] counts = { "3", "0", "0", "10", "1", "1" };
		for (int i = 1; i <= 6; i++)
		{
			Assert.Equal(counts[i - 1], Text("TextMarketCount" + i));
		}
		Assert.NotEqual(Color.white, Find<tk2dSprite>("ButtonMarketItem2").color);
		Assert.Equal(Color.white, Find<tk2dSprite>("ButtonMarketItem1").color);

		// 5,100 coins buy one potion of 5,000; the 100 left buy nothing.
		Click("ButtonMarketItem2");
		Click("ButtonDetailBuy");
		Assert.Equal(100, PlayerPrefs.GetInt("current_money", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("store_count_2", 0));
		Assert.Null(Host.Find("DetailNotEnough"));
		Click("ButtonDetailBuy");
		Assert.Equal(Texts.Get(Texts.ERROR_BUY), Text("TextDetailError"));
		Assert.Equal(100, PlayerPrefs.GetInt("current_money", 0));

		// Using it gives 50 energy and closes the store.
		Click("ButtonDetailUse");
		Assert.Equal(55, PlayerPrefs.GetInt("current_energy", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("store_count_2", -1));
		Assert.False(Shown("DialogMarket"));
	}

	[Fact]
	public void BankCollectsBankedCoinsAndOffersBilling()
	{
		PlayerPrefs.SetInt("TOTAL_BONUS", 300000);
		PlayerPrefs.SetInt("money_day", DateTime.Now.DayOfYear - 1);
		Load("SceneMenu");
		Click("ButtonBank");
		Assert.Equal("301,000", Text("TextMoneyCollected"));
		// Closed without collecting, the day's 1,000 stays in the bank.
		Click("ButtonMoneyClose");
		Click("ButtonBank");
		Assert.Equal("301,000", Text("TextMoneyCollected"));
		// The panel counts up to the collected sum over a few seconds.
		Click("ButtonMoneyCollect");
		Assert.Equal(301100, PlayerPrefs.GetInt("current_money", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("TOTAL_BONUS", -1));
		Assert.False(Shown("DialogMoney"));

		string device = AFServerLib.DEVICE_TYPE;
		try
		{
			AFServerLib.DEVICE_TYPE = AFServerLib.GOOGLE;
			Billing.TestSetSupported(true);
			Click("ButtonBank");
			Assert.Null(Host.Find("FreePanel"));
			Assert.Equal(Constants.PRICES[0], Text("TextMoneyBuy1"));
			Assert.Equal("free", Text("TextMoneyFree"));
			// The purchase is refused: nothing comes.
			Click("ButtonMoneyBuy1");
			Assert.Equal(301100, PlayerPrefs.GetInt("current_money", 0));
			Click("ButtonBank");
			// The free 1,000, taken while the panel still counts, is in what it settles on.
			Click("ButtonMoneyFree");
			Assert.Equal(302100, PlayerPrefs.GetInt("current_money", 0));
			Assert.Equal("+1,000", Text("TextBonusCount"));
			Host.Step(3f);
			Assert.Equal("302,100", Text("MoneyText"));
			Click("ButtonBonusOk");
			Click("ButtonBank");
			Assert.Equal("used", Text("TextMoneyFree"));
			Click("ButtonMoneyRate");
			Host.Step(1f);
			Assert.Equal(307100, PlayerPrefs.GetInt("current_money", 0));
		}
		finally
		{
			Billing.TestReset();
			AFServerLib.DEVICE_TYPE = device;
		}
	}

	[Fact]
	public void CollectionsShowFoundItemsAndKeepThePage()
	{
		PlayerPrefs.SetInt("level_solved_1", 1);
		Load("SceneMenu");
		PlayerPrefs.SetInt("subject_finded_2_" + GeneratorSubject.GetSubject(2, 4), 1);
		Click("ButtonCollections");
		Assert.Equal(new Color(0f, 1f, 0f, 1f), Find<tk2dSprite>("ButtonCollection1").color);
		Assert.Equal(new Color(0f, 1f, 1f, 1f), Find<tk2dSprite>("ButtonCollection2").color);
		Assert.Equal(new Color(1f, 0f, 0f, 1f), Find<tk2dSprite>("ButtonCollection3").color);
		Assert.Equal(Color.white, Find<tk2dSprite>("Collection2Image5").color);
		Assert.NotEqual(Color.white, Find<tk2dSprite>("Collection2Image1").color);

		// A swipe to the left settles on page 2; a page button jumps to its page.
		Transform content = Find<Transform>("CollectionsContent");
		Host.Drag(1500f, 600f, 800f, 600f);
		Host.Step(3f);
		Assert.Equal(-1200f, content.localPosition.x, 0);
		Click("ButtonCollection5");
		Host.Step(3f);
		Assert.Equal(-4800f, content.localPosition.x, 0);
		Click("ButtonCollectionsClose");
		Assert.Equal(5, PlayerPrefs.GetInt("current_collection", 0));
		Click("ButtonCollections");
		Assert.Equal(-4800f, content.localPosition.x, 0);
	}

	[Fact]
	public void SettingsSwitchAndSave()
	{
		PlayerPrefs.SetInt("current_level", 7);
		Load("SceneMenu");
		Click("ButtonMenu");
		Click("ButtonOptions");
		Assert.Equal("Settings", Text("OptionsTitle"));
		Click("ButtonRelax");
		Assert.Equal("v", Find<tk2dSprite>("RelaxIcon").spriteName);
		Assert.Equal(1, PlayerPrefs.GetInt("is_relax", 0));

		Click("ButtonResetProgress");
		Assert.Equal(Texts.Get(Texts.OPTIONS_MESSAGE), Text("ResetMessage"));
		Click("ButtonResetProceed");
		Assert.Equal(0, PlayerPrefs.GetInt("current_level", -1));
		Click("ButtonResetCancel");

		// Music off: saved, and the lobby music fades and stops; on again, it plays.
		AudioSource lobby = Find<AudioSource>("MusicManager");
		Click("ButtonOptionsMusic");
		Host.Step(0.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("pref_music", 1));
		Assert.False(lobby.isPlaying);
		Click("ButtonOptionsMusic");
		Assert.True(lobby.isPlaying);
		Click("ButtonShelfSound");
		Assert.False(SoundManager.soundEnabled);
		Assert.Equal(0, PlayerPrefs.GetInt("pref_sound", 1));
		Click("ButtonShelfSound");
		Assert.True(SoundManager.soundEnabled);

		// Russian: saved, and the menu comes back in it.
		Click("ButtonRussian");
		Host.Step(1f);
		Assert.Equal("ru", PlayerPrefs.GetString("current_language", ""));
		Assert.Equal("Приветствую", Text("WelcomeTitle"));
		Assert.Equal("Выход", Text("ExitTitle"));
		Click("ButtonMenu");
		Click("ButtonOptions");
		Assert.Equal("Опции", Text("OptionsTitle"));
		Click("ButtonOptionsHelp");
		Assert.Equal(Texts.Get(Texts.HELP_EXPERIENCE, 1), Text("HelpExperience"));
	}

	[Fact]
	public void DebugToolsUnlockGiveAndSwitch()
	{
		try
		{
			Load("SceneMenu");
			Click("ButtonDebug");
			Click("ButtonDebugMillion");
			Assert.Equal("1,000,100", Text("MoneyText"));
			Click("ButtonDebug");
			Click("ButtonDebugItems1");
			Assert.Equal(1, Constants.ITEMS_TO_FIND);
			Assert.True(Host.Find("DebugIcon1") != null, "1 ticked");
			Assert.Null(Host.Find("DebugIcon15"));
			Click("ButtonDebugSelect");
			Assert.True(Constants.DEBUG_SELECT);
			Click("ButtonDebug");
			Click("ButtonDebugUnlockAll");
			Assert.Equal("25", Text("ExperienceLevel"));
			for (int n = 2; n <= 21; n++)
			{
				Assert.True(Host.Find("Level" + n + "Shadow") == null, "level " + n + " locked");
			}
			// The QA switches (nothing on the screens calls them) are saved and read back.
			QA.CheckInfiniteTime();
			Assert.Equal(1, PlayerPrefs.GetInt("INFINITE_TIME", 0));
			QA.INFINITE_TIME = false;
			QA.LOAD();
			Assert.True(QA.INFINITE_TIME);
		}
		finally
		{
			Constants.ITEMS_TO_FIND = 0;
			Constants.DEBUG_SELECT = false;
			QA.INFINITE_TIME = false;
		}
	}

	[Fact]
	public void AncientKeySpendsAKeyOrOpensTheStore()
	{
		Load("SceneMenu");
		Click("ButtonKey");
		Assert.Equal("0", Text("UnlockCount"));
		Click("ButtonUnlockYes");
		Assert.True(Shown("DialogMarket"), "the store opens");
		// A key bought meanwhile is seen by the open dialog; Yes spends it.
		Click("ButtonMarketClose");
		PlayerPrefs.SetInt("store_count_7", 2);
		Host.Step(1f);
		Assert.Equal("2", Text("UnlockCount"));
		Click("ButtonUnlockYes");
		Assert.Equal(1, PlayerPrefs.GetInt("store_count_7", 0));
		Assert.False(Shown("DialogUnlock"));
	}

	private static bool Shown(string dialog)
	{
		GameObject go = Host.Find(dialog);
		return go != null && go.GetComponent<Dialog>().isVisible;
	}

	private static string Text(string name)
	{
		return Find<tk2dTextMesh>(name).text;
	}

	/// <summary>Taps the screen there, as a finger does, and lets it answer.</summary>
	private static void Tap(float x, float y)
	{
		Host.Tap(x, y);
		Host.Step(0.5f);
	}

	private static void Tap(GameObject go)
	{
		Tap(go.transform.position.x, go.transform.position.y);
	}

	/// <summary>The quest cards on the panels, oldest first.</summary>
	private static List<QuestSprite> Cards()
	{
		List<QuestSprite> cards = new List<QuestSprite>();
		foreach (GameObject go in Host.All())
		{
			if (go.GetComponent<QuestSprite>() != null)
			{
				cards.Add(go.GetComponent<QuestSprite>());
			}
		}
		return cards;
	}

	/// <summary>
	/// Gifts the bonus dialog has given since a fresh start: one store item each, or 5,000 coins
	/// (other coins stay below 5,000).
	/// </summary>
	private static int Gifts()
	{
		int[] start = { 3, 0, 0, 10, 1, 1 };
		int gifts = (PlayerPrefs.GetInt("current_money", 100) - 100) / 5000;
		for (int i = 0; i < start.Length; i++)
		{
			gifts += PlayerPrefs.GetInt("store_count_" + (i + 1), start[i]) - start[i];
		}
		return gifts;
	}
}
