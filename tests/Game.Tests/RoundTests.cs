/*
 * Drives whole scenes through the Host the way a player would, then reads the results back from
 * PlayerPrefs, ExchangeData, the active objects and, through reflection, the private slot arrays
 * of ControllerGame. Each test sets the saved values and the round in ExchangeData before loading,
 * because the scenes read them when they start. Round, Slots, Field and Seconds are the shared
 * helpers, and every later check about items or the clock goes through them. Static switches such
 * as Constants.DEBUG_SELECT are restored in finally blocks, since later tests run in the same
 * process.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The loading screen, the round of SceneGame (set-up, finding, the clock, pause and the back key,
/// the hints, the picture) and the mini-game scene, as the program joins them.
/// </summary>
public class RoundTests : Play
{
	[Fact]
	public void LoadingShowsAProverbPicksAnotherVariantAndLoadsTheRound()
	{
		// Variant 2 is saved for level 4, so the loading screen must pick one of the other two.
		PlayerPrefs.SetInt("Level_index_4", 2);
		ExchangeData.level = new LevelData { levelNo = 4, side = 1, mode = 3 };
		Load("SceneLoading");
		string proverb = Find<tk2dTextMesh>("Proverb").text;
		// The proverb appears in quotes, so each WATER text is wrapped in quotes before the match.
		Assert.Contains(proverb, Array.ConvertAll(Texts.WATER, w => "\"" + Texts.Get(w) + "\""));
		int variant = PlayerPrefs.GetInt("Level_index_4", 0);
		// The new variant is saved and also copied into the level that is handed to SceneGame.
		Assert.True(variant == 1 || variant == 3, "variant " + variant);
		Assert.Equal(variant, ExchangeData.level.index);

		// One texture a step after a second: the background and 50 items take some 4 s.
		Host.Step(1.5f);
		Assert.Equal("SceneLoading", Application.loadedLevelName);
		// Partway through loading, the bar has a width but is not yet full.
		Assert.InRange(Find<tk2dSlicedSprite>("ProgressBar").dimensions.x, 1f, 999f);
		Host.Step(3f);
		Assert.Equal("SceneGame", Application.loadedLevelName);

		// Debug select: nothing loads until a Start button picks mode and variant.
		Constants.DEBUG_SELECT = true;
		// DEBUG_SELECT is static, so the finally block resets it even when an assert fails.
		try
		{
			Load("SceneLoading");
			// With no DefaultLayer present, nothing of the round has been built yet.
			Assert.Null(Host.Find("DefaultLayer"));
			Host.Step(3f);
			Assert.Equal("SceneLoading", Application.loadedLevelName);
			// The asserts below show that Start52 chooses mode 5 and index 2.
			Click("Start52");
			Host.Step(4f);
			Assert.Equal("SceneGame", Application.loadedLevelName);
			Assert.Equal(5, ExchangeData.level.mode);
			Assert.Equal(2, ExchangeData.level.index);
		}
		finally
		{
			Constants.DEBUG_SELECT = false;
		}
	}

	[Fact]
	public void ScrambledTextRoundOnTheMirroredSideHoldsTheQuestItem()
	{
		// Two extra items are saved for level 2, so the round holds 12 items, as checked below.
		PlayerPrefs.SetInt("EXTRA_ITEMS_2", 2);
		ExchangeData.quest = new Quest { level = 2, subject = 7 };
		ExchangeData.level = new LevelData { levelNo = 2, side = 2, mode = 4, index = 1 };
		ControllerGame game = Round();
		Dictionary<string, float> mapX = new Dictionary<string, float>();
		// Reads MAPS/2_1 (level 2, index 1) as "name x ..." lines. Lines with fewer than two parts
		// are skipped.
		foreach (string line in (Resources.Load("MAPS/2_1") as TextAsset).text.Split('\n'))
		{
			string[] parts = line.Trim().Split(' ');
			if (parts.Length > 1)
			{
				mapX[parts[0]] = float.Parse(parts[1]);
			}
		}

		HiddenObject[] slots = Slots(game);
		Assert.Equal(6, slots.Length);
		foreach (HiddenObject slot in slots)
		{
			// Each slot names its item with the letters scrambled; the item stands mirrored.
			string name = slot.data.text;
			// A scrambled name differs from the real one but has the same letters, so sorting both
			// must give the same string.
			Assert.NotEqual(name, slot.textName.text);
			Assert.Equal(Sorted(name), Sorted(slot.textName.text));
			// Side 2 mirrors the map, so an item at x 500 in the file stands at 2048 - 500 = 1548.
			Assert.Equal(2048f - mapX[slot.data.name], slot.data.ho.transform.localPosition.x);
		}
		Assert.Equal(-1f, Host.Find("background").transform.localScale.x);

		// 10 items and the 2 saved extra ones, the quest item among them; 120 s and 80 of bonus.
		List<HiddenObject> items = new List<HiddenObject>(slots);
		// objectsToFind holds the items still waiting for a slot. Six in slots plus six waiting
		// makes 12.
		items.AddRange((List<HiddenObject>)Field(game, "objectsToFind"));
		Assert.Equal(12, items.Count);
		Assert.Contains(items, item => item.data.index == 7 && item.data.ho.isQuestObject);
		// 200 s in total, shown as 3:19 once the clock has started.
		Assert.Equal("3:19", game.textTimer.text);
	}

	[Fact]
	public void TapFindsSlotItemsMissesCostTimeAndAllFoundShowsSuccess()
	{
		ExchangeData.quest = new Quest { level = 1, subject = 12 };
		ExchangeData.level = new LevelData { levelNo = 1, side = 1, mode = 1, index = 1, bonusExp = 30, bonusMoney = 20 };
		ControllerGame game = Round();

		// Five taps on nothing: the fifth costs 5 seconds.
		int before = Seconds(game);
		for (int i = 0; i < 5; i++)
		{
			// The tap lands at the top edge, where no item stands. Only the fifth miss in a row is
			// charged.
			Host.Tap(1024f, 1190f);
		}
		Assert.Equal("-5", Find<tk2dTextMesh>("Taxes(Clone)").text);
		Host.Step(0.5f);
		// The clock falls by the one second that passed plus the 5 s penalty.
		Assert.Equal(before - 1 - 5, Seconds(game));

		// Each tap on a slot's item finds it and the slot is refilled, ten in all.
		bool prize = false;
		for (int found = 0; found < 10; found++)
		{
			HiddenObject slot = Slots(game)[0];
			Rect rect = slot.data.rect;
			// The tap uses the rect's centre, with its y shifted by the 1200 screen height that
			// Click checks against.
			Host.Tap(rect.center.x, 1200f + rect.center.y);
			Assert.DoesNotContain(slot, Slots(game));
			// Set only when the item just found is the quest subject 12 and a prize is active
			// right then.
			prize |= slot.data.index == 12 && Host.Find("Prize(Clone)") != null;
		}
		Assert.True(prize, "no prize for the quest item");
		Host.Step(4f);
		Assert.True(game.dialogSuccess.isVisible);
		Assert.Equal("+20", Find<tk2dTextMesh>("TextSuccessMoney").text);
		Assert.Equal("+30", Find<tk2dTextMesh>("TextSuccessExp").text);
		// Each second left on the clock adds one coin on top of 120.
		Assert.Equal(120 + Seconds(game), PlayerPrefs.GetInt("current_money", 0));
		Assert.NotNull(Host.Find("Star5"));
		// A win saves one more extra item for the level.
		Assert.Equal(1, PlayerPrefs.GetInt("EXTRA_ITEMS_1", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("subject_finded_1_12", 0));
	}

	[Fact]
	public void TimeRunsOutThenTryAgainChargesTheRetryAndExitGoesToTheMap()
	{
		// Six extra items give no time bonus, so the clock starts at 120 s (1:59).
		PlayerPrefs.SetInt("EXTRA_ITEMS_1", 6);
		PlayerPrefs.SetInt("current_money", 100);
		PlayerPrefs.SetInt("current_energy", 45);
		ExchangeData.level = new LevelData { levelNo = 1, side = 1, mode = 1, index = 1, requiredMoney = 15, requiredEnergy = 10 };
		ControllerGame game = Round();
		Assert.Equal("1:59", game.textTimer.text);
		Host.Step(110f);
		Assert.Equal("0:09", game.textTimer.text);
		Assert.Equal(new Color(1f, 0f, 0f, 1f), game.textTimer.color);
		Host.Step(10f);
		Assert.True(game.dialogTimesUp.isVisible);
		Assert.Equal("-15", Find<tk2dTextMesh>("TextTimesUpMoney").text);
		Assert.Equal("-10", Find<tk2dTextMesh>("TextTimesUpEnergy").text);
		// Running out of time takes one saved extra item away.
		Assert.Equal(5, PlayerPrefs.GetInt("EXTRA_ITEMS_1", 0));

		Click("ButtonTimesUpAgain");
		// 100 - 15 = 85 coins and 45 - 10 = 35 energy.
		Assert.Equal(85, PlayerPrefs.GetInt("current_money", 0));
		Assert.Equal(35, PlayerPrefs.GetInt("current_energy", 0));
		// Unity's == treats a destroyed component as null, so this shows that the scene was
		// rebuilt.
		Assert.True(game == null, "the round was not replayed");
		game = Find<ControllerGame>("ControllerGame");
		// Five extra items now give 140 s, so 142 s is enough to run out.
		Host.Step(142f);
		Assert.True(game.dialogTimesUp.isVisible);
		Click("ButtonTimesUpExit");
		Assert.Equal("SceneMenu", Application.loadedLevelName);
	}

	[Fact]
	public void EscapePausesTheClockClosesTheTopDialogFirstAndExitGoesToTheMap()
	{
		ExchangeData.level = new LevelData { levelNo = 1, side = 1, mode = 1, index = 1 };
		ControllerGame game = Round();
		Host.Key(KeyCode.Escape);
		Assert.True(game.dialogPaused.isVisible);
		string shown = game.textTimer.text;
		Host.Step(3f);
		Assert.Equal(shown, game.textTimer.text);
		Host.Key(KeyCode.Escape);
		Assert.False(game.dialogPaused.isVisible);
		Host.Step(2f);
		Assert.NotEqual(shown, game.textTimer.text);

		// With the store open over the round, the back key closes the store only.
		PlayerPrefs.SetInt("store_count_6", 0);
		Host.Step(0.5f);
		Click("ButtonHintDinamit");
		Assert.True(game.dialogMarket.isVisible);
		Host.Key(KeyCode.Escape);
		Assert.False(game.dialogMarket.isVisible);
		Assert.False(game.dialogPaused.isVisible);

		Click("ButtonPause");
		Assert.True(game.dialogPaused.isVisible);
		Click("ButtonPausedExit");
		Host.Step(0.5f);
		Assert.Equal("SceneMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FairyMagnetDynamiteAndTheCooldownHint()
	{
		PlayerPrefs.SetInt("store_count_4", 2);
		PlayerPrefs.SetInt("store_count_5", 1);
		PlayerPrefs.SetInt("store_count_6", 1);
		ExchangeData.level = new LevelData { levelNo = 1, side = 1, mode = 1, index = 1 };
		ControllerGame game = Round();

		// The fairy flies to an item of the slots and marks it.
		Click("ButtonHintLights");
		Host.Step(1f);
		Assert.Equal(1, PlayerPrefs.GetInt("store_count_4", 0));
		Assert.Equal("1", Find<tk2dTextMesh>("TextHintLightsCount").text);
		HiddenObject marked = Array.Find(Slots(game), slot => slot.data.ho.hinted);
		Assert.NotNull(marked);
		Assert.NotNull(Host.Find("FairyMark(Clone)"));

		// The magnet points at another slot item and can be dragged about the picture.
		Click("ButtonHintMagneto");
		MagnetoSprite magnet = Find<MagnetoSprite>("Magnet");
		Assert.Equal(0, PlayerPrefs.GetInt("store_count_5", 1));
		// The magnet must aim at a slot item other than the one the fairy marked.
		Assert.Contains(Slots(game), slot => slot != marked && slot.data.ho.transform == magnet.target);
		Host.Drag(1024f, 600f, 1224f, 500f);
		Assert.Equal(1224f, magnet.transform.position.x, 1);
		Assert.Equal(500f, magnet.transform.position.y, 1);

		// The dynamite counts 3, 2, 1, then every slot is collected.
		HiddenObject[] before = Slots(game);
		Click("ButtonHintDinamit");
		Assert.Equal(0, PlayerPrefs.GetInt("store_count_6", 1));
		Host.Step(0.2f);
		Assert.NotNull(Host.Find("BombDigit3(Clone)"));
		Host.Step(4f);
		// Once collected, every item that was in a slot before has been destroyed.
		Assert.All(before, slot => Assert.True(slot.data.ho == null));
		Assert.DoesNotContain(Slots(game), slot => Array.IndexOf(before, slot) >= 0);
		Click("ButtonHintDinamit");
		Assert.True(game.dialogMarket.isVisible);

		// The cooldown hint greys its pips; pressed again meanwhile, it says when it is back.
		Click("ButtonHint");
		Host.Step(2f);
		Assert.All(Find<ControllerHintButton>("ButtonHint").pipki, pip => Assert.Equal("pipka-gray", pip.spriteName));
		Click("ButtonHint");
		Assert.StartsWith("Hint will be available in", Find<tk2dTextMesh>("TextHintNote").text);
		// The last argument sets the precision to 0 decimal places.
		Assert.Equal(853f, Host.Find("HintNote").transform.localPosition.y, 0);
	}

	[Fact]
	public void ZoomButtonsZoomWhileHeldDragPansAndTheFlashlightFollows()
	{
		ExchangeData.level = new LevelData { levelNo = 1, side = 1, mode = 5, index = 1 };
		Round();
		Transform picture = Host.Find("PictureContent").transform;
		tk2dButton zoomIn = Find<tk2dButton>("ButtonZoomIn");
		// Down and Up hold the button. The zoom grows only while it is held and stays put after
		// release.
		zoomIn.Down();
		Host.Step(0.5f);
		zoomIn.Up();
		float zoom = picture.localScale.x;
		Assert.InRange(zoom, 1.3f, 2f);
		Host.Step(0.5f);
		Assert.Equal(zoom, picture.localScale.x);

		Vector3 start = picture.localPosition;
		Host.Drag(1000f, 700f, 1200f, 600f);
		// The picture moves by the drag's +200, -100, and the light ends where the finger stops.
		Assert.Equal(start.x + 200f, picture.localPosition.x, 1);
		Assert.Equal(start.y - 100f, picture.localPosition.y, 1);
		Vector3 light = Host.Find("Lights").transform.position;
		Assert.Equal(1200f, light.x, 1);
		Assert.Equal(600f, light.y, 1);

		tk2dButton zoomOut = Find<tk2dButton>("ButtonZoomOut");
		zoomOut.Down();
		Host.Step(2f);
		zoomOut.Up();
		// Holding zoom-out for long enough ends exactly at scale 1, with no zoom below that.
		Assert.Equal(1f, picture.localScale.x);
	}

	[Fact]
	public void MiniGameCompletesRestartsAndGoesHome()
	{
		Load("SceneMiniGames");
		ControllerMiniGame game = Find<ControllerMiniGame>("ControllerMiniGame");
		// Argument 3 gives the losing text here and 2 gives the winning one.
		game.CompleteGame(3);
		Host.Step(1.5f);
		Assert.Equal("You Lost", Find<tk2dTextMesh>("SolvedText").text);
		Assert.Equal("You Lost", Find<tk2dTextMesh>("SolvedTextShadow").text);
		Click("ButtonCompleteRestart");
		Assert.True(game == null, "not restarted");
		Assert.Null(Host.Find("DialogComplete"));

		game = Find<ControllerMiniGame>("ControllerMiniGame");
		game.CompleteGame(2);
		Host.Step(1.5f);
		Assert.Equal("You Won", Find<tk2dTextMesh>("SolvedText").text);
		Click("ButtonCompleteOk");
		Assert.True(game == null, "not back home");

		game = Find<ControllerMiniGame>("ControllerMiniGame");
		Host.Key(KeyCode.Escape);
		// Escape shows the loading dialog first. After a step, the scene has reloaded itself.
		Assert.NotNull(Host.Find("DialogLoading"));
		Host.Step(0.5f);
		Assert.True(game == null, "Escape did not go home");
		Assert.Equal("SceneMiniGames", Application.loadedLevelName);
	}

	[Fact]
	public void EveryLevelAndMapSetsUpARoundOfFiftyNamedItems()
	{
		for (int level = 1; level <= Constants.LEVELS; level++)
		{
			for (int variant = 1; variant <= 3; variant++)
			{
				ExchangeData.level = new LevelData { levelNo = level, side = 1, mode = 3, index = variant };
				ControllerGame game = Round();
				// Keeps only the placed items, whose data points back to that same HiddenObject,
				// and drops the slot copies.
				List<HiddenObject> items = Host.All().ConvertAll(go => go.GetComponent<HiddenObject>()).FindAll(ho => ho != null && ho.data != null && ho.data.ho == ho);
				Assert.Equal(50, items.Count);
				// No two hit areas overlap, so a tap finds one item only.
				Assert.DoesNotContain(items, a => items.Exists(b => a != b && Math.Abs(a.data.rect.x - b.data.rect.x) < a.data.rect.width && Math.Abs(a.data.rect.y - b.data.rect.y) < a.data.rect.height));
				Assert.All(Slots(game), slot => Assert.False(string.IsNullOrWhiteSpace(slot.textName.text)));
			}
		}
	}

	/// <summary>Starts the round that ExchangeData holds, as the loading screen does.</summary>
	private static ControllerGame Round()
	{
		// Load steps 0.5 s, so ControllerGame exists and has set up the round before Find runs.
		Load("SceneGame");
		return Find<ControllerGame>("ControllerGame");
	}

	/// <summary>The slots of the bottom panel, in order.</summary>
	private static HiddenObject[] Slots(ControllerGame game)
	{
		// Empty slots hold null, so the result counts only the filled ones.
		return Array.FindAll((HiddenObject[])Field(game, "targetObjects"), slot => slot != null);
	}

	private static object Field(object target, string name)
	{
		// Finds only non-public fields declared on the object's own type. A wrong name leaves
		// GetField null, and GetValue then throws.
		return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
	}

	private static int Seconds(ControllerGame game)
	{
		string[] parts = game.textTimer.text.Split(':');
		// "3:19" becomes 3 * 60 + 19 = 199 seconds.
		return int.Parse(parts[0]) * 60 + int.Parse(parts[1]);
	}

	private static string Sorted(string text)
	{
		char[] letters = text.ToCharArray();
		// Anagrams sort to the same string. For example, "tac" and "cat" both become "act".
		Array.Sort(letters);
		return new string(letters);
	}
}
