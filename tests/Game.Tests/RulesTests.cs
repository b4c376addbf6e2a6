using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on, each checked through the game's own classes: money format,
/// experience thresholds, the mode sequence, stars, extra items and time, the miss penalty,
/// energy catch-up, collection pages, the texts' language pieces, and the win rules of the four
/// bonus puzzles that can be won (each opened on the map as its card opens it: a win closes its
/// dialog and opens the bonus dialog, and nothing short of a win does).
/// </summary>
public class RulesTests : Play
{
	[Fact]
	public void MoneyFormatPutsACommaEveryThreeDigits()
	{
		Assert.Equal("0", PanelMoney.Format(0));
		Assert.Equal("999", PanelMoney.Format(999));
		Assert.Equal("1,000", PanelMoney.Format(1000));
		Assert.Equal("100,000", PanelMoney.Format(100000));
		Assert.Equal("1,234,567", PanelMoney.Format(1234567));
		// The minus sign counts as a digit, as the code's comment says.
		Assert.Equal("-,100", PanelMoney.Format(-100));
	}

	[Fact]
	public void ExperienceThresholdsAndEnergyByPlayerLevel()
	{
		Assert.Equal(0, GeneratorExp.GetNextExpCount(0));
		Assert.Equal(130, GeneratorExp.GetNextExpCount(1));
		Assert.Equal(180, GeneratorExp.GetNextExpCount(2));
		Assert.Equal(540, GeneratorExp.GetNextExpCount(4));
		Assert.Equal(45, GeneratorExp.GetEnergyCount(1));
		Assert.Equal(70, GeneratorExp.GetEnergyCount(6));
	}

	[Fact]
	public void PanelExperienceLevelsUpOnceAtTheThreshold()
	{
		// Below the threshold: no level gained.
		PlayerPrefs.SetInt("player_level", 1);
		PlayerPrefs.SetInt("current_exp", 129);
		Load("SceneMenu");
		Assert.Equal(1, PlayerPrefs.GetInt("player_level", 0));
		Assert.Equal("129/130", Find<PanelExperience>("PanelExperience").text.text);

		// At 150 of 130: one level, the 20 left over kept, the level-up dialog with +130 coins.
		PlayerPrefs.SetInt("current_exp", 150);
		PlayerPrefs.SetInt("current_money", 100);
		Load("SceneMenu");
		Assert.Equal(2, PlayerPrefs.GetInt("player_level", 0));
		Assert.Equal(20, PlayerPrefs.GetInt("current_exp", -1));
		Assert.Equal("20/180", Find<PanelExperience>("PanelExperience").text.text);
		Assert.True(Find<GameController>("GameController").dialogLevelUp.isVisible);
		Assert.Equal(230, PlayerPrefs.GetInt("current_money", 0));

		// A remainder that would reach another level is dropped: one level a start.
		PlayerPrefs.SetInt("current_exp", 1000);
		Load("SceneMenu");
		Assert.Equal(3, PlayerPrefs.GetInt("player_level", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("current_exp", -1));
	}

	[Fact]
	public void ModesComeInSequenceThenFromFiveEqualBands()
	{
		PlayerPrefs.SetInt("CURRENT_LEVEL_MODE_5", 4);
		GeneratorMode modes = new GameObject("Modes").AddComponent<GeneratorMode>();
		Assert.Equal(1, modes.GetCurrentMode(3));
		Assert.Equal(2, modes.GetCurrentMode(3));
		// The saved position in the sequence is where a level goes on.
		Assert.Equal(4, modes.GetCurrentMode(5));
		modes.Save();
		Assert.Equal(3, PlayerPrefs.GetInt("CURRENT_LEVEL_MODE_3", 0));
		Assert.Equal(0, PlayerPrefs.GetInt("CURRENT_LEVEL_STATUS_5", -1));

		modes = new GameObject("Modes").AddComponent<GeneratorMode>();
		Assert.Equal(3, modes.GetCurrentMode(3));
		Assert.Equal(5, modes.GetCurrentMode(5));
		// Past mode 5 the level draws at random, and is saved as random.
		int[] counts = new int[7];
		for (int i = 0; i < 5000; i++)
		{
			counts[modes.GetCurrentMode(5)]++;
		}
		modes.Save();
		Assert.Equal(1, PlayerPrefs.GetInt("CURRENT_LEVEL_STATUS_5", 0));
		Assert.Equal(0, counts[0] + counts[6]);
		for (int mode = 1; mode <= 5; mode++)
		{
			Assert.InRange(counts[mode], 800, 1200);
		}
	}

	[Fact]
	public void StarsFollowTheShareOfTimeLeftAndEachSecondPaysACoin()
	{
		DialogSuccess dialog = Round(0).dialogSuccess;
		// time left -> stars, of 240 s: 50% five, 40% four, 30% three, 20% two, less one.
		int[,] cases = { { 120, 5 }, { 119, 4 }, { 96, 4 }, { 95, 3 }, { 72, 3 }, { 48, 2 }, { 47, 1 }, { 0, 1 } };
		for (int c = 0; c < cases.GetLength(0); c++)
		{
			foreach (GameObject star in dialog.stars)
			{
				star.SetActive(false);
			}
			int money = PlayerPrefs.GetInt("current_money", 100);
			dialog.Prepare(cases[c, 0], 240);
			dialog.Show();
			Host.Step(3f);
			int shown = 0;
			foreach (GameObject star in dialog.stars)
			{
				shown += star.activeSelf ? 1 : 0;
			}
			Assert.True(cases[c, 1] == shown, cases[c, 0] + " s left: " + shown + " stars");
			Assert.Equal(money + 20 + cases[c, 0], PlayerPrefs.GetInt("current_money", 0));
			dialog.Hide();
		}
	}

	[Fact]
	public void ExtraItemsSetTheItemsToFindAndTheTimeBonus()
	{
		// saved extra items -> seconds: 120 doubled with none, + 5/6 .. 1/6 for 1 to 5, none from 6.
		int[,] times = { { 0, 240 }, { 1, 220 }, { 3, 180 }, { 5, 140 }, { 6, 120 } };
		for (int c = 0; c < times.GetLength(0); c++)
		{
			Assert.Equal(times[c, 1] - 1, Seconds(Round(times[c, 0])));
		}

		// saved extra items -> items to find (10 + at most 10), seconds; a win saves one more.
		int[,] items = { { 2, 12, 200 }, { 12, 20, 120 } };
		for (int c = 0; c < items.GetLength(0); c++)
		{
			ControllerGame game = Round(items[c, 0]);
			Assert.Equal(items[c, 2] - 1, Seconds(game));
			int found = 0;
			while (!game.dialogSuccess.isVisible && found < 30)
			{
				game.RemoveTestHO(Slot(game));
				found++;
				Host.Step(1.2f);
			}
			Assert.Equal(items[c, 1], found);
			Assert.Equal(items[c, 0] + 1, PlayerPrefs.GetInt("EXTRA_ITEMS_1", 0));
		}
	}

	[Fact]
	public void EveryFifthMissCostsFiveMoreSecondsUpToTwentyFive()
	{
		ControllerGame game = Round(0);
		// A point outside the picture, in OnClick's space, never holds an item.
		Vector3 miss = new Vector3(-1000f, 5000f, 0f);
		int before = Seconds(game);
		for (int i = 0; i < 4; i++)
		{
			game.OnClick(miss);
		}
		Host.Step(1f);
		Assert.Equal(before - 1, Seconds(game));
		// Misses older than the 5 s window are forgotten.
		Host.Step(6f);
		foreach (int penalty in new int[] { 5, 10, 15, 20, 25, 25 })
		{
			before = Seconds(game);
			for (int i = 0; i < 5; i++)
			{
				game.OnClick(miss);
			}
			Host.Step(1f);
			Assert.Equal(before - 1 - penalty, Seconds(game));
		}
	}

	[Fact]
	public void EnergyCountsTimeAwayAndFillsOnANewDay()
	{
		string device = AFServerLib.DEVICE_TYPE;
		AFServerLib.DEVICE_TYPE = AFServerLib.EDITOR;
		try
		{
			// 30 s cycle, 10 s left on it, 65 s away: 85 s, two whole cycles.
			Assert.Equal(12, Energy(10, 65, 0));
			Assert.Equal("12/45", energyPanel.text.text);
			// Twenty cycles away, but never past the level's total.
			Assert.Equal(45, Energy(40, 600, 0));
			// Saved on another day: full at once.
			Assert.Equal(45, Energy(5, 0, 1));
			Assert.Equal("45/45", energyPanel.text.text);
			Assert.Equal(45, PlayerPrefs.GetInt("current_energy", 0));
		}
		finally
		{
			AFServerLib.DEVICE_TYPE = device;
		}
	}

	[Fact]
	public void CollectionSwipesSnapToOnePage()
	{
		DialogCollections dialog = new GameObject("Collections").AddComponent<DialogCollections>();
		dialog.content = new GameObject("Content").transform;
		// A slow 300 drag falls short of half a page: back to page 1.
		Assert.Equal(1, Swipe(dialog, 30, -10f));
		Assert.Equal(0f, dialog.content.localPosition.x, 0);
		// A fast 600 fling: its push is capped at 400, so one page on, not four.
		Assert.Equal(2, Swipe(dialog, 2, -300f));
		Assert.Equal(-1200f, dialog.content.localPosition.x, 0);
		// Far past either end: page 25, then page 1.
		Assert.Equal(25, Swipe(dialog, 1, -40000f));
		Assert.Equal(-28800f, dialog.content.localPosition.x, 0);
		Assert.Equal(1, Swipe(dialog, 1, 40000f));
		// 444 dragged at 14.8 a move: the push of the last moves' average, 148, stops short of
		// half a page.
		Assert.Equal(1, Swipe(dialog, 30, -14.8f));
	}

	[Fact]
	public void TextsPickTheLanguagePieceOrASpace()
	{
		Assert.Equal("Bank", Texts.Get("Bank;Банк"));
		Assert.Equal(" ", Texts.Get(null));
		Assert.Equal("", Texts.Get(""));
		Assert.Equal("Банк", Texts.Get("Bank;Банк", 1));
		Assert.Equal(" ", Texts.Get("Bank;Банк", 2));
		Assert.Equal(" ", Texts.Get(null, 0));
		Translate.Set(Translate.RU);
		Assert.Equal("Банк", Texts.Get("Bank;Банк"));
		Assert.Equal(" Купить", Texts.Get(Texts.BUY));
		// One piece only: nothing at the Russian index.
		Assert.Equal(" ", Texts.Get("Bank"));
		Assert.Equal("Bank", Texts.Get("Bank;Банк", 0));
		Translate.Set(Translate.EN);
	}

	private PanelEnergy energyPanel;

	/// <summary>Starts a round of level 1, mode 1, with that many saved extra items.</summary>
	private static ControllerGame Round(int extraItems)
	{
		Constants.DEBUG_SELECT = false;
		Constants.ITEMS_TO_FIND = 0;
		ExchangeData.quest = null;
		ExchangeData.level = new LevelData { levelNo = 1, side = 1, mode = 1, index = 1, bonusExp = 50, bonusMoney = 20 };
		PlayerPrefs.SetInt("EXTRA_ITEMS_1", extraItems);
		Load("SceneGame");
		return Find<ControllerGame>("ControllerGame");
	}

	/// <summary>The round's clock as shown, "m:ss", in seconds.</summary>
	private static int Seconds(ControllerGame game)
	{
		string[] parts = game.textTimer.text.Split(':');
		return int.Parse(parts[0]) * 60 + int.Parse(parts[1]);
	}

	/// <summary>A slot of the bottom panel still waiting to be found.</summary>
	private static HiddenObject Slot(ControllerGame game)
	{
		for (int i = 0; i < game.bottomPanelParent.childCount; i++)
		{
			HiddenObject slot = game.bottomPanelParent.GetChild(i).GetComponent<HiddenObject>();
			if (slot != null && slot.controller == game)
			{
				return slot;
			}
		}
		throw new InvalidOperationException("no slot left");
	}

	/// <summary>
	/// A new energy panel at player level 1 (45 at most) with that energy, saved 10 s into a 30 s
	/// cycle, secondsAway ago (daysAgo days before today); returns the energy once it has started.
	/// </summary>
	private int Energy(int energy, int secondsAway, int daysAgo)
	{
		if (energyPanel != null)
		{
			UnityEngine.Object.Destroy(energyPanel.gameObject);
			Host.Frame();
		}
		DateTime now = DateTime.Now;
		PlayerPrefs.SetInt("player_level", 1);
		PlayerPrefs.SetInt("current_energy", energy);
		PlayerPrefs.SetInt("current_time", 10);
		PlayerPrefs.SetInt("energy_day", now.DayOfYear - daysAgo);
		PlayerPrefs.SetInt("energy_hour", now.Hour);
		PlayerPrefs.SetInt("energy_minute", now.Minute);
		// The code adds the parts up, so seconds below zero stand for earlier minutes.
		PlayerPrefs.SetInt("energy_second", now.Second - secondsAway);
		energyPanel = new GameObject("PanelEnergy").AddComponent<PanelEnergy>();
		energyPanel.text = new GameObject("Text").AddComponent<tk2dTextMesh>();
		energyPanel.textTimer = new GameObject("Timer").AddComponent<tk2dTextMesh>();
		energyPanel.timerPanel = new GameObject("TimerPanel");
		Host.Frame();
		return PanelEnergy.energy;
	}

	/// <summary>
	/// Drags the collections by moves of step each, lets the page settle, then hides the dialog;
	/// returns the page it saves.
	/// </summary>
	private static int Swipe(DialogCollections dialog, int moves, float step)
	{
		Vector3 at = new Vector3(1024f, 600f, 0f);
		dialog.gameObject.SetActive(true);
		dialog.OnTouchDown(at);
		for (int i = 0; i < moves; i++)
		{
			at.x += step;
			dialog.OnTouchMove(at);
			Host.Frame();
		}
		dialog.OnTouchUp(at);
		Host.Step(5f);
		dialog.Hide();
		return PlayerPrefs.GetInt("current_collection", 0);
	}

	// The bonus puzzles.

	[Fact]
	public void LightsOutFlipsNeighboursAndIsWonWhenAllAreOff()
	{
		// A stored board outside 1..52 starts with every lamp off.
		PlayerPrefs.SetInt("lights_out_next_level", 0);
		DialogMinigame dialog = Open(1);
		MiniGameLightsOut game = dialog.miniGame.GetComponent<MiniGameLightsOut>();
		Lamp centre = game.lampsArray[12];
		Lamp corner = game.lampsArray[0];
		centre.OnClick();
		Assert.Equal(5, Lit(game));
		corner.OnClick();
		Assert.Equal(8, Lit(game));
		corner.OnClick();
		Assert.Equal(5, Lit(game));
		Assert.True(dialog.isVisible);
		centre.OnClick();
		Assert.Equal(0, Lit(game));
		AssertWon(dialog);
		// A won board takes no more taps.
		corner.OnClick();
		Assert.Equal(0, Lit(game));
	}

	[Fact]
	public void LightsOutBoardsLightEachLampTheyName()
	{
		// Board 42: the top row, then lamps in rows 1 to 4; board 46: two in the top row, seven below.
		int[,] boards = { { 42, 12 }, { 46, 9 } };
		for (int b = 0; b < boards.GetLength(0); b++)
		{
			PlayerPrefs.SetInt("lights_out_next_level", boards[b, 0]);
			MiniGameLightsOut game = Open(1).miniGame.GetComponent<MiniGameLightsOut>();
			Assert.Equal(boards[b, 1], Lit(game));
		}
	}

	[Fact]
	public void MemoryIsWonAtTheTenthMatchedPair()
	{
		DialogMinigame dialog = Open(2);
		MiniGameMemoryTest game = dialog.miniGame.GetComponent<MiniGameMemoryTest>();
		// A wrong pair is not counted.
		game.ActivateCard(Card(game, 0, 0));
		game.ActivateCard(Card(game, 1, 0));
		for (int index = 0; index < 10; index++)
		{
			Assert.True(dialog.isVisible, "won after " + index + " pairs");
			game.ActivateCard(Card(game, index, 0));
			game.ActivateCard(Card(game, index, 1));
		}
		AssertWon(dialog);
	}

	[Fact]
	public void ConnectIsWonWhenTheLastPathReachesItsEnd()
	{
		ConnectLevel[] levels = ConnectLevel.LEVELS;
		ConnectLevel.LEVELS = new ConnectLevel[]
		{
			new ConnectLevel(new ConnectPair[] { new ConnectPair("0 0 2 0"), new ConnectPair("0 1 2 1") })
		};
		try
		{
			DialogMinigame dialog = Open(3);
			MiniGameConnect game = dialog.miniGame.GetComponent<MiniGameConnect>();
			game.StartPath(new Vector2(0, 0));
			game.GoPath(new Vector2(1, 0));
			game.GoPath(new Vector2(2, 0));
			game.FinishPath(new Vector2(2, 0));
			Assert.True(dialog.isVisible, "won with one path of two");
			// Touched again in its middle, the path is cut back to that ball, kept once, and is no
			// longer complete until it reaches its end again.
			game.StartPath(new Vector2(1, 0));
			game.FinishPath(new Vector2(1, 0));
			ConnectPath first = Ball(game, 0, 0).way;
			Assert.Equal(2, first.tail.Count);
			Assert.False(first.completed);
			game.StartPath(new Vector2(1, 0));
			game.GoPath(new Vector2(2, 0));
			game.FinishPath(new Vector2(2, 0));
			Assert.Equal(3, first.tail.Count);
			// Lifted one cell short of the end.
			game.StartPath(new Vector2(0, 1));
			game.GoPath(new Vector2(1, 1));
			game.FinishPath(new Vector2(1, 1));
			Assert.True(dialog.isVisible, "won with a path short of its end");
			// Onto the other pair's end: blocked.
			game.StartPath(new Vector2(0, 1));
			game.GoPath(new Vector2(0, 0));
			game.GoPath(new Vector2(1, 1));
			game.FinishPath(new Vector2(1, 1));
			Assert.True(dialog.isVisible, "won through another pair's end");
			game.StartPath(new Vector2(0, 1));
			game.GoPath(new Vector2(1, 1));
			game.GoPath(new Vector2(2, 1));
			game.FinishPath(new Vector2(2, 1));
			AssertWon(dialog);
		}
		finally
		{
			ConnectLevel.LEVELS = levels;
		}
	}

	[Fact]
	public void UnblockIsWonWhenTheGoalBlockReachesColumnFour()
	{
		// Layout 0: the goal block at (0, 2) behind a 3-long block at column 2 and a 2-long one at
		// column 4; a 2-long block on row 4 keeps the first from going down far enough.
		PlayerPrefs.SetInt("unblock_next_level", 0);
		DialogMinigame dialog = Open(4);
		MiniGameUnblock game = dialog.miniGame.GetComponent<MiniGameUnblock>();
		Slide(game, 0, 4, 0);
		Assert.Equal(0, game.puzzle.shapes[0].mStartX);
		Slide(game, 3, -1, 0);
		Slide(game, 1, 0, 3);
		Slide(game, 2, 0, -1);
		Slide(game, 0, 2, 0);
		Assert.Equal(2, game.puzzle.shapes[0].mStartX);
		Assert.False(game.puzzle.isOver);
		Assert.True(dialog.isVisible);
		Slide(game, 0, 2, 0);
		Assert.True(game.puzzle.isOver);
		AssertWon(dialog);
	}

	private GameController controller;

	/// <summary>Opens the map and the puzzle of that number as its card does.</summary>
	private DialogMinigame Open(int number)
	{
		Load("SceneMenu");
		controller = Find<GameController>("GameController");
		controller.OnQuestClick(new Quest { isMinigame = true, level = GameController.MINIGAME_LEVEL + number });
		Host.Step(0.5f);
		DialogMinigame dialog = controller.miniGameDialogs[number - 1];
		Assert.True(dialog.isVisible);
		return dialog;
	}

	private void AssertWon(DialogMinigame dialog)
	{
		Host.Step(0.5f);
		Assert.False(dialog.isVisible);
		Assert.True(controller.dialogBonus.isVisible);
	}

	/// <summary>The ball on that cell of the Connect board.</summary>
	private static ConnectBallSprite Ball(MiniGameConnect game, int x, int y)
	{
		for (int i = 0; i < game.parent.childCount; i++)
		{
			ConnectBallSprite ball = game.parent.GetChild(i).GetComponent<ConnectBallSprite>();
			if (ball != null && ball.pair.x1 == x && ball.pair.y1 == y)
			{
				return ball;
			}
		}
		return null;
	}

	/// <summary>The nth card (0 or 1) showing that picture index.</summary>
	private static MemorySprite Card(MiniGameMemoryTest game, int index, int nth)
	{
		foreach (MemorySprite card in game.cards)
		{
			if (card.index == index && nth-- == 0)
			{
				return card;
			}
		}
		return null;
	}

	private static int Lit(MiniGameLightsOut game)
	{
		int lit = 0;
		foreach (Lamp lamp in game.lampsArray)
		{
			lit += lamp.isOff() ? 0 : 1;
		}
		return lit;
	}

	/// <summary>Drags block n by that many cells right and down, in the blocks' own space.</summary>
	private static void Slide(MiniGameUnblock game, int n, int right, int down)
	{
		UnblockSprite block = null;
		for (int i = 0; i < game.parent.childCount; i++)
		{
			if (game.parent.GetChild(i).name == "Block" + n)
			{
				block = game.parent.GetChild(i).GetComponent<UnblockSprite>();
			}
		}
		Vector2 from = block.transform.localPosition;
		block.OnTouchDown(from);
		block.OnTouchUp(from + new Vector2(right, -down) * UnblockShape.BLOCK_SIZE);
	}
}
