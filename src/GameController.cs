using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The map screen's controller: the level tiles on the road, the quest cards on the two side
/// panels and the map's dialogs. Quests are made by the generators, one every QUEST_DELAY seconds
/// while a panel has room; each lives Quest.TIME seconds of map time. The open quests are saved in
/// PlayerPrefs ("quest_count", "quest_&lt;i&gt;_&lt;field&gt;") when the map closes, so they come back
/// after a round; the quest being played goes to the round through ExchangeData.quest.
/// </summary>
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Cards a panel holds; the cards stack 210 units apart from y 360.
	/// </summary>
	public const int QUESTS_IN_PANEL = 3;

	/// <summary>
	/// Seconds between two new quests, and before the first one.
	/// </summary>
	public const float QUEST_DELAY = 5f;

	public const float QUEST_FIRST_DELAY = 1f;

	/// <summary>
	/// Puzzle quests carry 100 plus the puzzle's number as their level.
	/// </summary>
	public const int MINIGAME_LEVEL = 100;

	/// <summary>
	/// The 21 level tiles on the road, found by their levelNo.
	/// </summary>
	public LevelSprite[] levels;

	/// <summary>
	/// Template of a quest card: a QuestSprite with a button that sends it "OnClick".
	/// </summary>
	public GameObject questPrefab;

	public Transform questPanel1;

	public Transform questPanel2;

	public DialogLevelDetails dialogLevelDetails;

	public DialogLevelError dialogLevelError;

	public DialogQuestDetails dialogQuestDetails;

	public DialogLevelUp dialogLevelUp;

	public DialogUnlock dialogUnlock;

	public DialogBonus dialogBonus;

	public DialogMarket dialogMarket;

	public DialogCollections dialogCollections;

	public DialogMoney dialogMoney;

	public Dialog dialogOptions;

	public Dialog dialogDebug;

	public Dialog dialogAbout;

	/// <summary>
	/// The bonus puzzles by number less one: 1 Lights Out, 2 Memory, 3 Connect, 4 Unblock, 5 Cosmic.
	/// </summary>
	public DialogMinigame[] miniGameDialogs;

	/// <summary>
	/// The map's other dialogs (options, debug, market detail...): only looked at by
	/// IsDialogVisible, so the quest timers stop while one is open.
	/// </summary>
	public Dialog[] otherDialogs;

	/// <summary>
	/// Counts the quests made in this run; every GeneratorLevel.EXTRA_LEVELS_AFTER-th is a puzzle.
	/// </summary>
	private static int questsMade = 0;

	private GeneratorLevel generatorLevel;

	private GeneratorFace generatorFace;

	private GeneratorSubject generatorSubject;

	private GeneratorMode generatorMode;

	private List<QuestSprite> questSprites = new List<QuestSprite>();

	private LevelSprite pressedLevel;

	private Quest shownQuest;

	private Quest miniGameQuest;

	private DialogMinigame miniGameDialog;

	private void Awake()
	{
		// The generators live on this object; the scene may have put them there already.
		generatorLevel = GetGenerator<GeneratorLevel>();
		generatorFace = GetGenerator<GeneratorFace>();
		generatorSubject = GetGenerator<GeneratorSubject>();
		generatorMode = GetGenerator<GeneratorMode>();

		// Handed over in Awake: PanelExperience's Start may already level up and unlock a tile.
		for (int i = 0; i < levels.Length; i++)
		{
			levels[i].Init(this);
		}
		if (dialogLevelUp != null)
		{
			dialogLevelUp.controller = this;
		}
	}

	private T GetGenerator<T>() where T : Component
	{
		T generator = GetComponent<T>();
		if (generator == null)
		{
			generator = gameObject.AddComponent<T>();
		}
		return generator;
	}

	private void Start()
	{
		// In Start, once the dialog's own Awake has set its colours.
		if (dialogUnlock != null)
		{
			dialogUnlock.Prepare(this);
		}

		MusicManager.PlayLobby();
		LoadQuests();
		InvokeRepeating("NextQuest", QUEST_FIRST_DELAY, QUEST_DELAY);
	}

	private void Update()
	{
		// A quest whose time has run out leaves its panel.
		for (int i = questSprites.Count - 1; i >= 0; i--)
		{
			if (i < questSprites.Count && questSprites[i].quest.time <= 0)
			{
				RemoveQuest(questSprites[i].quest);
			}
		}
	}

	private void OnDestroy()
	{
		SaveQuests();
	}

	//--------------------------------------
	//  LEVELS
	//--------------------------------------
	public void OnLevelClick(LevelSprite level)
	{
		SoundManager.OpenDialog();
		dialogLevelDetails.Prepare(this, level);
		dialogLevelDetails.Show();
	}

	public void OnLockedLevelClick(LevelSprite level)
	{
		SoundManager.Imposible();
		dialogLevelError.Prepare(level.levelNo);
		dialogLevelError.Show();
	}

	public void UnlockLevel(int levelNo)
	{
		LevelSprite level = GetLevel(levelNo);
		if (level != null)
		{
			level.Unlock();
		}
	}

	private LevelSprite GetLevel(int levelNo)
	{
		for (int i = 0; i < levels.Length; i++)
		{
			if (levels[i].levelNo == levelNo)
			{
				return levels[i];
			}
		}
		return null;
	}

	private LevelSprite GetLevel(Vector3 position)
	{
		Vector2 point = new Vector2(position.x, position.y);
		for (int i = 0; i < levels.Length; i++)
		{
			if (levels[i].Contains(point))
			{
				return levels[i];
			}
		}
		return null;
	}

	/// <summary>
	/// The road (a DraggablePanel) sends its touches here, in the tiles' parent's space.
	/// </summary>
	public void OnTouchDown(Vector3 position)
	{
		if (IsDialogVisible())
		{
			return;
		}
		pressedLevel = GetLevel(position);
		if (pressedLevel != null)
		{
			pressedLevel.OnTouchDown();
		}
	}

	public void OnTouchUp(Vector3 position)
	{
		if (pressedLevel != null)
		{
			pressedLevel.OnTouchUp();
			pressedLevel = null;
		}
	}

	public void OnClick(Vector3 position)
	{
		if (IsDialogVisible())
		{
			return;
		}
		LevelSprite level = GetLevel(position);
		if (level != null)
		{
			level.OnClick();
		}
	}

	//--------------------------------------
	//  BUTTONS OF THE MAP
	//--------------------------------------
	public void OnClickMarket()
	{
		SoundManager.OpenMarket();
		dialogMarket.Prepare();
		dialogMarket.Show();
	}

	public void OnClickCollections()
	{
		SoundManager.OpenDialog();
		dialogCollections.Prepare();
		dialogCollections.Show();
	}

	public void OnClickBank()
	{
		SoundManager.OpenMarket();
		dialogMoney.Show();
	}

	/// <summary>
	/// A hidden dialog is inactive and takes no message, so the map opens these for their buttons.
	/// </summary>
	public void OnClickOptions()
	{
		SoundManager.OpenDialog();
		dialogOptions.Show();
	}

	public void OnClickDebug()
	{
		SoundManager.OpenDialog();
		dialogDebug.Show();
	}

	public void OnClickAbout()
	{
		SoundManager.OpenDialog();
		dialogAbout.Show();
	}

	public void OnClickKey()
	{
		SoundManager.OpenDialog();
		dialogUnlock.Prepare(this);
		dialogUnlock.Show();
	}

	public bool IsDialogVisible()
	{
		if (IsVisible(dialogLevelDetails) || IsVisible(dialogLevelError) || IsVisible(dialogQuestDetails)
			|| IsVisible(dialogLevelUp) || IsVisible(dialogUnlock) || IsVisible(dialogBonus)
			|| IsVisible(dialogMarket) || IsVisible(dialogCollections) || IsVisible(dialogMoney))
		{
			return true;
		}
		if (miniGameDialogs != null)
		{
			for (int i = 0; i < miniGameDialogs.Length; i++)
			{
				if (IsVisible(miniGameDialogs[i]))
				{
					return true;
				}
			}
		}
		if (otherDialogs != null)
		{
			for (int i = 0; i < otherDialogs.Length; i++)
			{
				if (IsVisible(otherDialogs[i]))
				{
					return true;
				}
			}
		}
		return false;
	}

	private bool IsVisible(Dialog dialog)
	{
		return dialog != null && dialog.isVisible;
	}

	//--------------------------------------
	//  QUESTS
	//--------------------------------------
	public int GetQuestsCount(int panel)
	{
		int count = 0;
		for (int i = 0; i < questSprites.Count; i++)
		{
			if (questSprites[i].quest.panel == panel)
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Adds a quest to the emptier panel while it has room; none while a dialog is open.
	/// </summary>
	private void NextQuest()
	{
		if (IsDialogVisible())
		{
			return;
		}
		int panel = GetQuestsCount(1) <= GetQuestsCount(2) ? 1 : 2;
		if (GetQuestsCount(panel) >= QUESTS_IN_PANEL)
		{
			return;
		}

		Quest quest = null;
		if (questsMade % GeneratorLevel.EXTRA_LEVELS_AFTER == 1)
		{
			quest = CreateMiniGameQuest();
		}
		if (quest == null)
		{
			quest = CreateQuest();
		}
		quest.index = questsMade;
		quest.panel = panel;
		questsMade++;

		SoundManager.PlayQuest();
		AddQuest(quest, true);
	}

	private Quest CreateQuest()
	{
		// The generator's rotation may pass the 21 levels that have tiles; those turns are skipped.
		int level = generatorLevel.GetCurrentLevel();
		for (int i = 0; i < 25 && level > Constants.LEVELS; i++)
		{
			level = generatorLevel.GetCurrentLevel();
		}
		level = Mathf.Clamp(level, 1, Constants.LEVELS);

		Quest quest = new Quest();
		quest.level = level;
		quest.subject = generatorSubject.GetCurrentSubject(level);
		quest.face = generatorFace.GetCurrentFace();
		quest.mode = generatorMode.GetCurrentMode(level);
		quest.side = RND.TrueFalse() ? 1 : 2;
		quest.money = GeneratorMoney.GetMoney(quest.level, quest.mode, quest.side);
		quest.time = Quest.TIME;
		quest.isMinigame = false;

		string name = GetSubjectName(quest.level, quest.subject);
		quest.text_en = GeneratorText.GetText(quest.face, name, 0);
		quest.text_ru = GeneratorText.GetText(quest.face, name, 1);
		return quest;
	}

	/// <summary>
	/// A bonus puzzle of a number whose dialog the map has; null when it has none.
	/// </summary>
	private Quest CreateMiniGameQuest()
	{
		List<int> numbers = new List<int>();
		for (int i = 1; miniGameDialogs != null && i <= miniGameDialogs.Length; i++)
		{
			if (HasMiniGame(i))
			{
				numbers.Add(i);
			}
		}
		if (numbers.Count == 0)
		{
			return null;
		}

		Quest quest = new Quest();
		quest.isMinigame = true;
		quest.level = MINIGAME_LEVEL + numbers[RND.Range(0, numbers.Count - 1)];
		quest.time = Quest.TIME;
		quest.text_en = string.Empty;
		quest.text_ru = string.Empty;
		return quest;
	}

	/// <summary>
	/// The item's line of TEXTS/&lt;level&gt; after its index: "apple;яблоко" for "1 apple;яблоко".
	/// </summary>
	private string GetSubjectName(int level, int subject)
	{
		TextAsset asset = Resources.Load("TEXTS/" + level) as TextAsset;
		if (asset == null)
		{
			return string.Empty;
		}
		StringReader reader = new StringReader(asset.text);
		string line = reader.ReadLine();
		while (line != null)
		{
			string[] parts = line.Split(' ');
			if (parts.Length > 1 && parts[0] == string.Empty + subject)
			{
				return line.Substring(parts[0].Length + 1).Trim();
			}
			line = reader.ReadLine();
		}
		return string.Empty;
	}

	private void AddQuest(Quest quest, bool animated)
	{
		GameObject go = (GameObject)Object.Instantiate(questPrefab);
		QuestSprite questSprite = go.GetComponent<QuestSprite>();
		// Init places the card below the ones already in its panel, so it is listed after.
		questSprite.Init(this, quest, quest.panel == 2 ? questPanel2 : questPanel1, animated);
		questSprites.Add(questSprite);
	}

	private QuestSprite GetQuestSprite(Quest quest)
	{
		for (int i = 0; i < questSprites.Count; i++)
		{
			if (questSprites[i].Contains(quest))
			{
				return questSprites[i];
			}
		}
		return null;
	}

	public void OnQuestClick(Quest quest)
	{
		if (IsDialogVisible())
		{
			return;
		}
		if (quest.isMinigame)
		{
			SoundManager.OpenDialog();
			AcceptQuest(quest);
			miniGameQuest = quest;
			miniGameDialog = miniGameDialogs[quest.level - MINIGAME_LEVEL - 1];
			miniGameDialog.Show();
		}
		else
		{
			SoundManager.OpenDialog();
			dialogQuestDetails.Show(this, quest);
		}
	}

	public void AcceptQuest(Quest quest)
	{
		quest.accepted = true;
		QuestSprite questSprite = GetQuestSprite(quest);
		if (questSprite != null)
		{
			questSprite.Accept();
		}
	}

	public void RefuseQuest(Quest quest)
	{
		RemoveQuest(quest);
	}

	/// <summary>
	/// The card slides out and the rest of its panel closes up; a tile holding the quest lets it
	/// go. Takes null when no quest is played.
	/// </summary>
	public void RemoveQuest(Quest quest)
	{
		if (quest == null)
		{
			return;
		}
		QuestSprite questSprite = GetQuestSprite(quest);
		if (questSprite != null)
		{
			questSprites.Remove(questSprite);
			questSprite.Kill();

			int index = 0;
			for (int i = 0; i < questSprites.Count; i++)
			{
				if (questSprites[i].quest.panel == quest.panel)
				{
					questSprites[i].Refresh(index);
					index++;
				}
			}
		}

		for (int i = 0; i < levels.Length; i++)
		{
			if (levels[i].quest == quest)
			{
				levels[i].SetQuest(null);
			}
		}
		if (shownQuest == quest)
		{
			shownQuest = null;
			for (int i = 0; i < levels.Length; i++)
			{
				levels[i].DeActivate();
			}
		}
	}

	/// <summary>
	/// The quest's tile takes it and its level details open (for a locked tile, the locked message).
	/// </summary>
	public void PlayQuest(Quest quest)
	{
		LevelSprite level = GetLevel(quest.level);
		if (level == null)
		{
			return;
		}
		level.SetQuest(quest);
		level.OnClick();
	}

	/// <summary>
	/// The arrow over the quest's tile shows; the other tiles' arrows go.
	/// </summary>
	public void ShowQuest(Quest quest)
	{
		shownQuest = quest;
		for (int i = 0; i < levels.Length; i++)
		{
			if (levels[i].levelNo == quest.level)
			{
				levels[i].Activate();
			}
			else
			{
				levels[i].DeActivate();
			}
		}
	}

	/// <summary>
	/// A bonus puzzle is solved: its dialog closes, its card leaves and the bonus dialog rewards.
	/// </summary>
	public void SuccessMiniGame()
	{
		if (miniGameDialog == null)
		{
			return;
		}
		miniGameDialog.Hide();
		miniGameDialog = null;
		RemoveQuest(miniGameQuest);
		miniGameQuest = null;

		SoundManager.PlayBonus();
		dialogBonus.Prepare(RND.Range(1, 7), 3);
		dialogBonus.Show();
	}

	//--------------------------------------
	//  SAVE / LOAD  ( PlayerPrefs )
	//--------------------------------------
	private void SaveQuests()
	{
		int count = 0;
		for (int i = 0; i < questSprites.Count; i++)
		{
			Quest quest = questSprites[i].quest;
			if (quest.time <= 0)
			{
				continue;
			}
			string key = "quest_" + count + "_";
			PlayerPrefs.SetInt(key + "index", quest.index);
			PlayerPrefs.SetInt(key + "level", quest.level);
			PlayerPrefs.SetInt(key + "subject", quest.subject);
			PlayerPrefs.SetInt(key + "face", quest.face);
			PlayerPrefs.SetInt(key + "mode", quest.mode);
			PlayerPrefs.SetInt(key + "side", quest.side);
			PlayerPrefs.SetInt(key + "money", quest.money);
			PlayerPrefs.SetInt(key + "panel", quest.panel);
			// Kept in tenths of a second, the step of the card's timer.
			PlayerPrefs.SetInt(key + "time", Mathf.RoundToInt(quest.time * 10));
			PlayerPrefs.SetInt(key + "minigame", quest.isMinigame ? 1 : 0);
			PlayerPrefs.SetInt(key + "accepted", quest.accepted ? 1 : 0);
			PlayerPrefs.SetString(key + "text_en", quest.text_en);
			PlayerPrefs.SetString(key + "text_ru", quest.text_ru);
			count++;
		}
		PlayerPrefs.SetInt("quest_count", count);
	}

	private void LoadQuests()
	{
		int count = PlayerPrefs.GetInt("quest_count", 0);
		for (int i = 0; i < count; i++)
		{
			string key = "quest_" + i + "_";
			Quest quest = new Quest();
			quest.index = PlayerPrefs.GetInt(key + "index", 0);
			quest.level = PlayerPrefs.GetInt(key + "level", 1);
			quest.subject = PlayerPrefs.GetInt(key + "subject", 1);
			quest.face = PlayerPrefs.GetInt(key + "face", 1);
			quest.mode = PlayerPrefs.GetInt(key + "mode", 1);
			quest.side = PlayerPrefs.GetInt(key + "side", 1);
			quest.money = PlayerPrefs.GetInt(key + "money", 0);
			quest.panel = PlayerPrefs.GetInt(key + "panel", 1);
			quest.time = PlayerPrefs.GetInt(key + "time", 0) / 10f;
			quest.isMinigame = PlayerPrefs.GetInt(key + "minigame", 0) == 1;
			quest.accepted = PlayerPrefs.GetInt(key + "accepted", 0) == 1;
			quest.text_en = PlayerPrefs.GetString(key + "text_en", string.Empty);
			quest.text_ru = PlayerPrefs.GetString(key + "text_ru", string.Empty);

			// A card that no longer fits its panel, or whose puzzle the map lacks, is dropped.
			if (quest.time <= 0 || GetQuestsCount(quest.panel) >= QUESTS_IN_PANEL)
			{
				continue;
			}
			if (quest.isMinigame && !HasMiniGame(quest.level - MINIGAME_LEVEL))
			{
				continue;
			}
			AddQuest(quest, false);
		}
	}

	private bool HasMiniGame(int number)
	{
		return miniGameDialogs != null && number >= 1 && number <= miniGameDialogs.Length
			&& miniGameDialogs[number - 1] != null;
	}
}
