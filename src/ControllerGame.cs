/*
 * Runs one timed round of a hidden-object level. Start reads the level handed over through
 * ExchangeData and PlayerPrefs, builds the scene from a text map and a text list, and picks the
 * objects to find. It then fills a bottom panel with five picture slots or six text slots. Refresh
 * repeats once a second to count the timer down, and ends the round with the times-up dialog.
 * OnClick, BombAll and RemoveTestHO clear matching slots and refill them from the objectsToFind
 * queue. When foundCount reaches totalToFind they set isPaused and schedule Complete; isPaused and
 * isBombCounter both stop the timer and input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ControllerGame : MonoBehaviour
{
	/// <summary>
	/// Y position of the picture slot row used in modes 1, 2 and 5; the two targetY34 fields are
	/// the two row heights of the text grid in modes 3 and 4.
	/// </summary>
	public float targetY125;
	public float targetY34_1;
	public float targetY34_2;

	/// <summary>
	/// When non-zero, replaces the computed item count in Start and adds 10 seconds per item to the
	/// starting time.
	/// </summary>
	public int items_to_find;

	private bool showNumbers;
	public bool debug;
	public GameObject taxesPrefab;
	public GameObject hiddenObjectPrefab;
	public GameObject prizeObjectPrefab;
	public GameObject staticObjectPrefab;
	public GameObject killPrefab;
	public GameObject hiddenObjectMode1Prefab;
	public GameObject hiddenObjectMode2Prefab;
	public GameObject hiddenObjectMode3Prefab;
	public GameObject hiddenObjectMode4Prefab;
	public Dialog dialogMarket;
	public Dialog dialogMarketDetail;
	public Dialog dialogMoney;
	public DialogPaused dialogPaused;
	public DialogSuccess dialogSuccess;
	public DialogTimesUp dialogTimesUp;
	public DialogBonus dialogBonus;
	public Transform parent;
	public Transform bottomPanelParent;
	public tk2dTextMesh textTimer;
	public Progressor progressor;
	private GameObject hiddenObjectModePrefab;
	/// <summary>
	/// Base count of objects to find; Start adds up to 10 for the level's EXTRA_ITEMS value, so a
	/// stored 3 gives 13.
	/// </summary>
	private int totalToFind = 10;
	/// <summary>
	/// Pool of hidden scene objects not yet chosen; Start moves objects from here into
	/// objectsToFind.
	/// </summary>
	private List<HiddenObject> allObjects = new List<HiddenObject>();
	/// <summary>
	/// Queue of chosen objects still waiting for a panel slot; each refill takes index 0.
	/// </summary>
	private List<HiddenObject> objectsToFind = new List<HiddenObject>();
	private List<HiddenObject> objectsInPanel = new List<HiddenObject>();
	private Quest quest;
	private LevelData level;
	private TextAsset assetMap;
	private TextAsset assetText;
	/// <summary>
	/// Bottom panel tiles by slot index, five or six by mode; null marks an empty slot. Each tile's
	/// data.ho points back to the hidden object in the scene, which is what gets killed, hinted or
	/// exploded.
	/// </summary>
	private HiddenObject[] targetObjects;
	private int time_for_level;
	private int time;
	private int foundCount;
	private int missCount;
	/// <summary>
	/// Seconds taken off for a run of five misses; grows 5, 10, 15, 20, 25 and then stays at 25.
	/// </summary>
	private int taxesSeconds = 5;
	/// <summary>
	/// Start of the current five-second window in which misses are counted; Refresh resets
	/// missCount when a window ends.
	/// </summary>
	private float missWindowStart;
	private bool isPaused;
	public int debugIndex = 1;
	public int debugLevel = 1;
	public int debugMode = 1;
	public int debugSide = 1;
	public int debugBonusExp = 100;
	public int debugBonusMoney = 100;
	public int debugRequiredEnergy = 10;
	public int debugRequiredMoney = 15;
	/// <summary>
	/// Hidden object data indexed by the numeric name from the map, so map names must be 0 to 50.
	/// </summary>
	private HiddenObjectData[] datas = new HiddenObjectData[51];
	private TweenScale tresholdAnime;
	private bool extraRotate;
	public Shader shaderDiffuse;
	public Color diffuseColor;
	public DraggablePanel panel;
	public GameObject lights;
	public float CAMERA_WIDTH = 2048f;
	public float CAMERA_HEIGHT = 1200f;
	public float PSD_WIDTH = 1280f;
	public float PSD_HEIGHT = 800f;
	/// <summary>
	/// Starting seconds per mode, indexed by mode - 1, before the EXTRA_ITEMS bonus in Start.
	/// </summary>
	private static int[] TIME_FOR_LEVEL = new int[]
	{
		120,
		120,
		120,
		120,
		120,
		150
	};
	private bool isBombCounter;
	/// <summary>
	/// Quest subject index, or -1 when no quest was handed over; a hit on this index spawns the
	/// prize.
	/// </summary>
	private int questIndex = -1;
	/// <summary>
	/// Escape, Menu and Home all go through the same back handling.
	/// </summary>
	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Home))
		{
			this.OnClickHome();
		}
	}
	/// <summary>
	/// Back handling closes the first visible overlay in a fixed order: money, market detail,
	/// market, bonus. The paused dialog is continued. A paused or finished round returns to the
	/// menu; otherwise the pause dialog opens.
	/// </summary>
	private void OnClickHome()
	{
		if (this.dialogMoney.isVisible)
		{
			this.dialogMoney.Hide();
			return;
		}
		if (this.dialogMarketDetail.isVisible)
		{
			this.dialogMarketDetail.Hide();
			return;
		}
		if (this.dialogMarket.isVisible)
		{
			this.dialogMarket.Hide();
			return;
		}
		if (this.dialogBonus.isVisible)
		{
			this.dialogBonus.Hide();
			return;
		}
		if (this.dialogPaused.isVisible)
		{
			this.dialogPaused.ClickContinue();
		}
		else
		{
			// isPaused is also set on completion, so this branch leaves the scene both when paused
			// and after the last find.
			if (this.isPaused)
			{
				DestroyWithAlpha.Activate("SceneMenu");
				return;
			}
			if (this.dialogSuccess.isVisible)
			{
				DestroyWithAlpha.Activate("SceneMenu");
				return;
			}
			if (this.dialogTimesUp.isVisible)
			{
				DestroyWithAlpha.Activate("SceneMenu");
				return;
			}
			this.OnCLickHome();
		}
	}
	private void Start()
	{
		// The progress bar stays hidden until the first find.
		this.progressor.gameObject.SetActive(false);
		this.diffuseColor = new Color(0.6f, 0.6f, 0.6f, 1f);
		// Each round start adds 100 to TOTAL_BONUS and 1 to GAMES_PLAYED in PlayerPrefs.
		int totalBonus = PlayerPrefs.GetInt("TOTAL_BONUS", 0);
		PlayerPrefs.SetInt("TOTAL_BONUS", totalBonus + 100);
		int gamesPlayed = PlayerPrefs.GetInt("GAMES_PLAYED", 0);
		PlayerPrefs.SetInt("GAMES_PLAYED", gamesPlayed + 1);
		MusicManager.PlayGame();
		this.quest = ExchangeData.quest;
		this.level = ExchangeData.level;
		// Without a level handed over, the scene falls back to level 1, side 1, mode 1, map index
		// 1.
		if (this.level == null)
		{
			this.level = new LevelData();
			this.level.levelNo = 1;
			this.level.side = 1;
			this.level.mode = 1;
			this.level.index = 1;
			ExchangeData.level = this.level;
		}
		// The debug flag replaces the level with the inspector debug values, even when a level was
		// handed over.
		if (this.debug)
		{
			ExchangeData.level = new LevelData
			{
				levelNo = this.debugLevel,
				side = this.debugSide,
				mode = this.debugMode,
				requiredMoney = this.debugRequiredMoney,
				requiredEnergy = this.debugRequiredEnergy,
				bonusExp = this.debugBonusExp,
				bonusMoney = this.debugBonusMoney,
				index = this.debugIndex
			};
			this.level = ExchangeData.level;
		}
		if (ExchangeData.quest != null)
		{
			this.questIndex = ExchangeData.quest.subject;
		}
		// EXTRA_ITEMS for this level drives both the item count and the time bonus below; Complete
		// raises it and a times-up lowers it.
		int extraItems = PlayerPrefs.GetInt("EXTRA_ITEMS_" + this.level.levelNo, 0);
		this.totalToFind += Mathf.Min(extraItems, 10);
		this.extraRotate = false;
		// Priority for the count: base plus extras, then items_to_find, then
		// Constants.ITEMS_TO_FIND last.
		if (this.items_to_find != 0)
		{
			this.totalToFind = this.items_to_find;
		}
		if (Constants.DEBUG_SELECT)
		{
			this.showNumbers = true;
		}
		if (Constants.ITEMS_TO_FIND != 0)
		{
			this.totalToFind = Constants.ITEMS_TO_FIND;
		}
		// Maps are looked up as MAPS/<levelNo>_<index>, texts as TEXTS/<levelNo>; both must exist
		// or the reads below fail.
		this.assetMap = (Resources.Load("MAPS/" + this.level.levelNo + "_" + this.level.index) as TextAsset);
		this.assetText = (Resources.Load("TEXTS/" + this.level.levelNo) as TextAsset);
		// Mode 6 is replaced by a roll: up to 20 gives mode 1, 21–40 mode 2, 41–60 mode 3, 61–80
		// mode 4, anything higher mode 5.
		if (this.level.mode == 6)
		{
			int modeRoll = RND.Range(1, 100);
			if (modeRoll <= 20)
			{
				this.level.mode = 1;
			}
			else if (modeRoll > 20 && modeRoll <= 40)
			{
				this.level.mode = 2;
			}
			else if (modeRoll > 40 && modeRoll <= 60)
			{
				this.level.mode = 3;
			}
			else if (modeRoll > 60 && modeRoll <= 80)
			{
				this.level.mode = 4;
			}
			else
			{
				this.level.mode = 5;
			}
		}
		// Mode 5 reuses the mode 1 picture tile; modes 3 and 4 use text tiles.
		if (this.level.mode == 1)
		{
			this.hiddenObjectModePrefab = this.hiddenObjectMode1Prefab;
		}
		else if (this.level.mode == 2)
		{
			this.hiddenObjectModePrefab = this.hiddenObjectMode2Prefab;
		}
		else if (this.level.mode == 3)
		{
			this.hiddenObjectModePrefab = this.hiddenObjectMode3Prefab;
		}
		else if (this.level.mode == 4)
		{
			this.hiddenObjectModePrefab = this.hiddenObjectMode4Prefab;
		}
		else if (this.level.mode == 5)
		{
			this.hiddenObjectModePrefab = this.hiddenObjectMode1Prefab;
		}
		GameObject background = (GameObject)UnityEngine.Object.Instantiate(this.staticObjectPrefab);
		background.name = "background";
		background.transform.parent = this.parent;
		background.transform.localPosition = new Vector3(1024f, -1024f, 0f);
		tk2dSprite backgroundSprite = background.GetComponent<tk2dSprite>();
		// Mode 5 loads normal maps and the diffuse shader when GL_VERSION is above 1 and a shader
		// is set; otherwise it loads plainly and turns on the lights object.
		if (this.level.mode == 5)
		{
			if (Constants.GL_VERSION > 1 && this.shaderDiffuse != null)
			{
				Utils.LoadWithNormals(backgroundSprite, "Level_" + this.level.levelNo + "/background");
				Utils.SetShader(backgroundSprite, this.shaderDiffuse, this.diffuseColor);
			}
			else
			{
				Utils.Load(backgroundSprite, "Level_" + this.level.levelNo + "/background");
				if (this.lights != null)
				{
					this.lights.SetActive(true);
					this.panel.SetLights(this.lights.transform);
				}
			}
		}
		else
		{
			Utils.Load(backgroundSprite, "Level_" + this.level.levelNo + "/background");
		}
		// Art is scaled from the source layout to the camera size: 2048/1280 = 1.6 across and
		// 1200/800 = 1.5 down.
		backgroundSprite.scale = new Vector3(this.CAMERA_WIDTH / this.PSD_WIDTH, this.CAMERA_HEIGHT / this.PSD_HEIGHT, 1f);
		// Side 2 mirrors the whole scene: negative X scale here, and X positions reflected in the
		// map loop.
		if (this.level.side == 2)
		{
			backgroundSprite.gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
		}
		// Each map line is "name x y [layer]". A name without "_" is a hidden object; any other
		// name is static decoration.
		StringReader stringReader = new StringReader(this.assetMap.text);
		string line = stringReader.ReadLine();
		// Each map line, hidden or static, gets a z 0.01 above the previous line's.
		float depth = -10f;
		while (line != null)
		{
			string[] parts = line.Split(' ');
			if (parts != null)
			{
				// Negative coordinates clamp to 0. On side 2, x = 300 becomes 2048 - 300 = 1748.
				float posX = Mathf.Max((float)Convert.ToDouble(parts[1]), 0f);
				if (this.level.side == 2)
				{
					posX = this.CAMERA_WIDTH - posX;
				}
				// Map Y grows downward, so it is negated to fit the parent's downward-negative
				// layout.
				float posY = -Mathf.Max((float)Convert.ToDouble(parts[2]), 0f);
				bool isHidden = !parts[0].Contains("_");
				GameObject item = (GameObject)UnityEngine.Object.Instantiate(isHidden ? this.hiddenObjectPrefab : this.staticObjectPrefab);
				item.name = parts[0] + " (" + posX + ";" + posY + ") " + (isHidden ? "h" : "s");
				item.transform.parent = this.parent;
				// Layer defaults to the map index unless a fourth column names one.
				string layer = string.Empty + this.level.index;
				if (parts.Length > 3 && parts[3] != null && parts[3].Length > 0)
				{
					layer = parts[3];
				}
				tk2dSprite itemSprite = item.GetComponent<tk2dSprite>();
				if (Constants.GL_VERSION > 1 && this.level.mode == 5 && this.shaderDiffuse != null)
				{
					Utils.LoadWithNormals(itemSprite, "Level_" + this.level.levelNo + "/Layer_" + layer + "/" + parts[0]);
					Utils.SetShader(itemSprite, this.shaderDiffuse, this.diffuseColor);
				}
				else
				{
					Utils.Load(itemSprite, "Level_" + this.level.levelNo + "/Layer_" + layer + "/" + parts[0]);
				}
				itemSprite.scale = new Vector3(this.CAMERA_WIDTH / this.PSD_WIDTH, this.CAMERA_HEIGHT / this.PSD_HEIGHT, 1f);
				if (this.level.side == 2)
				{
					item.transform.localScale = new Vector3(-1f, 1f, 1f);
				}
				Bounds untrimmedBounds = itemSprite.GetUntrimmedBounds();
				// Map coordinates give a corner, so the sprite center is shifted by half its
				// untrimmed size, to the left on side 2 because of the mirror.
				float x = posX + untrimmedBounds.size.x / 2f * ((this.level.side != 2) ? 1 : -1);
				float y = posY - untrimmedBounds.size.y / 2f;
				item.transform.localPosition = new Vector3(x, y, depth);
				if (isHidden)
				{
					HiddenObject itemObject = item.GetComponent<HiddenObject>();
					// The tap area is centered on the object and at least 120 by 120: a sprite of
					// 80 by 200 gets a 120 by 200 rect.
					float hitWidth = Mathf.Max(untrimmedBounds.size.x, 120f);
					float hitHeight = Mathf.Max(untrimmedBounds.size.y, 120f);
					HiddenObjectData hiddenObjectData = new HiddenObjectData();
					hiddenObjectData.index = Convert.ToInt16(parts[0]);
					hiddenObjectData.name = parts[0];
					hiddenObjectData.rect = new Rect(x - hitWidth / 2f, y - hitHeight / 2f, hitWidth, hitHeight);
					hiddenObjectData.ho = itemObject;
					this.datas[hiddenObjectData.index] = hiddenObjectData;
					itemObject.data = hiddenObjectData;
					itemObject.sprite = itemSprite;
					this.allObjects.Add(itemObject);
				}
			}
			depth += 0.01f;
			line = stringReader.ReadLine();
		}
		// Each text line is "index words"; the words after the first space go through Texts.Get,
		// are lowercased, and are stored on the entry with that index. Every index here must
		// already have come from a hidden map object.
		stringReader = new StringReader(this.assetText.text);
		line = stringReader.ReadLine();
		while (line != null)
		{
			string[] textParts = line.Split(' ');
			if (textParts != null && textParts.Length > 0 && line.Length > 0)
			{
				int textIndex = Convert.ToInt16(textParts[0]);
				this.datas[textIndex].text = Texts.Get(line.Substring(textParts[0].Length + 1)).ToLower();
			}
			line = stringReader.ReadLine();
		}
		// The quest object skips the shuffle lottery, so it is always among the objects to find.
		if (this.quest != null)
		{
			HiddenObject questObject = null;
			foreach (HiddenObject current in this.allObjects)
			{
				if (current.data.index == this.quest.subject)
				{
					questObject = current;
				}
			}
			if (questObject != null)
			{
				questObject.isQuestObject = true;
				this.allObjects.Remove(questObject);
				this.objectsToFind.Add(questObject);
			}
		}
		ControllerGame.Shuffle(this.allObjects);
		// The map must contain at least totalToFind hidden objects, counting the quest object.
		// Otherwise allObjects runs out while this loop is still taking items.
		while (this.objectsToFind.Count < this.totalToFind)
		{
			HiddenObject nextObject = this.allObjects[0];
			this.objectsToFind.Add(nextObject);
			this.allObjects.Remove(nextObject);
		}
		// Shuffling again places the quest object at a random point in the queue.
		ControllerGame.Shuffle(this.objectsToFind);
		// Modes 1, 2 and 5 use five picture slots; modes 3 and 4 use six text slots.
		this.targetObjects = new HiddenObject[(this.level.mode == 1 || this.level.mode == 2 || this.level.mode == 5) ? 5 : 6];
		// With fewer items than slots, the remaining slots stay null.
		int targetCount = Mathf.Min((this.level.mode == 1 || this.level.mode == 2 || this.level.mode == 5) ? 5 : 6, this.totalToFind);
		for (int i = 0; i < targetCount; i++)
		{
			HiddenObject target = this.objectsToFind[0];
			this.objectsToFind.Remove(target);
			HiddenObjectData data = target.data;
			// Before target is replaced by the panel tile, data.ho is pointed at the scene object,
			// so the tile can reach it later.
			data.ho = target;
			GameObject slot = (GameObject)UnityEngine.Object.Instantiate(this.hiddenObjectModePrefab);
			slot.transform.parent = this.bottomPanelParent;
			if (Constants.DEBUG_SELECT)
			{
				// Slot colliders are only switched on under DEBUG_SELECT.
				slot.collider.enabled = true;
			}
			target = slot.GetComponent<HiddenObject>();
			if (this.level.mode == 1 || this.level.mode == 2 || this.level.mode == 5)
			{
				tk2dSprite slotSprite = slot.GetComponent<tk2dSprite>();
				Utils.Load(slotSprite, "Level_" + this.level.levelNo + "/Original/" + data.name);
				Bounds slotBounds = slotSprite.GetUntrimmedBounds();
				// The picture shrinks to fit 120 by 120 but never grows: bounds 240 by 100 give
				// min(0.5, 1.2, 1) = 0.5.
				float slotScale = Mathf.Min(Mathf.Min(120f / slotBounds.size.x, 120f / slotBounds.size.y), 1f);
				slotSprite.scale = new Vector3(slotScale, slotScale, 1f);
				slot.transform.localPosition = new Vector3(i * 230, this.targetY125, -1f);
				// extraRotate is false after Start; when true, a roll of 500 or less mirrors the
				// picture.
				if (this.extraRotate)
				{
					int flipRoll = RND.Range(1, 1000);
					if (flipRoll <= 500)
					{
						slotSprite.scale = new Vector3(-slotScale, slotScale, 1f);
					}
				}
			}
			else
			{
				// Text slots fill a grid column by column: X at 50, 450 and 850, each column with
				// rows targetY34_1 then targetY34_2.
				target.SetText(data.text, this.level.mode == 4);
				float slotX = 0f;
				float slotY = 0f;
				if (i == 0)
				{
					slotX = 50f;
					slotY = this.targetY34_1;
				}
				if (i == 1)
				{
					slotX = 50f;
					slotY = this.targetY34_2;
				}
				if (i == 2)
				{
					slotX = 450f;
					slotY = this.targetY34_1;
				}
				if (i == 3)
				{
					slotX = 450f;
					slotY = this.targetY34_2;
				}
				if (i == 4)
				{
					slotX = 850f;
					slotY = this.targetY34_1;
				}
				if (i == 5)
				{
					slotX = 850f;
					slotY = this.targetY34_2;
				}
				slot.transform.localPosition = new Vector3(slotX, slotY, -1f);
			}
			target.data = data;
			target.controller = this;
			if (this.showNumbers)
			{
				target.ShowNumbers(data.name);
			}
			this.targetObjects[i] = target;
		}
		// Time bonus by stored extras for base 120: 0 doubles to 240, 1 gives 220, 2 gives 200, 3
		// gives 180, 4 gives 160, 5 gives 140, and 6 or more keeps 120.
		this.time_for_level = ControllerGame.TIME_FOR_LEVEL[this.level.mode - 1];
		if (extraItems == 0)
		{
			this.time_for_level = (int)(this.time_for_level * 2f);
		}
		if (extraItems == 1)
		{
			this.time_for_level += (int)(this.time_for_level * 5f / 6f);
		}
		if (extraItems == 2)
		{
			this.time_for_level += (int)(this.time_for_level * 4f / 6f);
		}
		if (extraItems == 3)
		{
			this.time_for_level += (int)(this.time_for_level * 3f / 6f);
		}
		if (extraItems == 4)
		{
			this.time_for_level += (int)(this.time_for_level * 2f / 6f);
		}
		if (extraItems == 5)
		{
			this.time_for_level += (int)(this.time_for_level * 1f / 6f);
		}
		if (Constants.DEBUG_SELECT)
		{
			this.time_for_level = 600;
		}
		this.time = this.time_for_level;
		if (this.items_to_find != 0)
		{
			this.time += this.items_to_find * 10;
		}
		// Refresh runs at once and then every second; the first call already takes one second off.
		base.InvokeRepeating("Refresh", 0f, 1f);
	}
	public void OnPauseOn()
	{
		this.isPaused = true;
	}
	public void OnContinue()
	{
		this.isPaused = false;
	}
	/// <summary>
	/// Neither a pause nor a running bomb takes time off, and the miss window is not reset while
	/// they last.
	/// </summary>
	public void Refresh()
	{
		if (this.isPaused)
		{
			return;
		}
		if (this.isBombCounter)
		{
			return;
		}
		this.time--;
		// On times-up, the level's EXTRA_ITEMS drops by one if above 0, open market and money
		// dialogs close, and time is clamped to 0.
		if (this.time < 0)
		{
			base.CancelInvoke("Refresh");
			int extraItems = PlayerPrefs.GetInt("EXTRA_ITEMS_" + this.level.levelNo, 0);
			if (extraItems > 0)
			{
				PlayerPrefs.SetInt("EXTRA_ITEMS_" + this.level.levelNo, Mathf.Min(extraItems - 1, 10));
			}
			if (this.dialogMarket.isVisible)
			{
				this.dialogMarket.Hide();
			}
			if (this.dialogMarketDetail.isVisible)
			{
				this.dialogMarketDetail.Hide();
			}
			if (this.dialogMoney.isVisible)
			{
				this.dialogMoney.Hide();
			}
			this.dialogTimesUp.Prepare(this);
			this.dialogTimesUp.Show();
			this.time = 0;
			SoundManager.PlayTimeout();
		}
		// From 10 seconds down the timer turns red and ticks on each call, including the one that
		// shows times-up.
		if (this.time < 11)
		{
			this.textTimer.color = new Color(1f, 0f, 0f, 1f);
			SoundManager.PlayTick();
		}
		// Format m:ss, so 125 seconds shows as 2:05.
		int minutes = this.time / 60;
		int seconds = this.time - minutes * 60;
		if (minutes < 0 || seconds < 0)
		{
			minutes = 0;
			seconds = 0;
		}
		this.textTimer.text = string.Empty + minutes + ":" + ((seconds > 9) ? (string.Empty + seconds) : ("0" + seconds));
		this.textTimer.Commit();
		if (Time.time - this.missWindowStart >= 5f)
		{
			this.missCount = 0;
			this.missWindowStart = Time.time;
		}
	}
	/// <summary>
	/// Fisher–Yates shuffle in place, seeded from the low 16 bits of the current tick count; lists
	/// of 0 or 1 items are left as they are.
	/// </summary>
	public static void Shuffle(List<HiddenObject> list)
	{
		System.Random random = new System.Random((int)DateTime.Now.Ticks & 65535);
		int remaining = list.Count;
		while (remaining > 1)
		{
			remaining--;
			int index = random.Next(remaining + 1);
			HiddenObject value = list[index];
			list[index] = list[remaining];
			list[remaining] = value;
		}
	}
	/// <summary>
	/// Passes the clicked tile to its scene object's DebugOn.
	/// </summary>
	public void OnClickObject(HiddenObject ho)
	{
		ho.data.ho.DebugOn(this, ho);
	}
	/// <summary>
	/// Clears the slot holding this tile like a find: it counts, drops and refills, with no quest
	/// prize and no kill of the scene object. The tile is destroyed after one second.
	/// </summary>
	public void RemoveTestHO(HiddenObject ho)
	{
		int slotCount = (this.level.mode == 1 || this.level.mode == 2 || this.level.mode == 5) ? 5 : 6;
		for (int i = 0; i < slotCount; i++)
		{
			if (this.targetObjects[i] == ho)
			{
				this.foundCount++;
				this.progressor.gameObject.SetActive(true);
				this.progressor.SetProgress(this.foundCount, this.totalToFind);
				this.targetObjects[i] = null;
				TweenPosition dropTween = ho.gameObject.AddComponent<TweenPosition>();
				Vector3 dropTo = ho.gameObject.transform.localPosition;
				dropTo.y -= 500f;
				dropTween.from = ho.gameObject.transform.localPosition;
				dropTween.to = dropTo;
				dropTween.method = UITweener.Method.EaseIn;
				dropTween.duration = 0.75f;
				dropTween.Play(true);
				UnityEngine.Object.Destroy(ho.gameObject, 1f);
				if (this.objectsToFind.Count > 0)
				{
					ho = this.objectsToFind[0];
					this.objectsToFind.Remove(ho);
					HiddenObjectData data = ho.data;
					data.ho = ho;
					GameObject slot = (GameObject)UnityEngine.Object.Instantiate(this.hiddenObjectModePrefab);
					slot.transform.parent = this.bottomPanelParent;
					if (Constants.DEBUG_SELECT)
					{
						slot.collider.enabled = true;
					}
					ho = slot.GetComponent<HiddenObject>();
					if (this.level.mode == 1 || this.level.mode == 2 || this.level.mode == 5)
					{
						tk2dSprite slotSprite = slot.GetComponent<tk2dSprite>();
						Utils.Load(slotSprite, "Level_" + this.level.levelNo + "/Original/" + data.name);
						Bounds untrimmedBounds = slotSprite.GetUntrimmedBounds();
						float scale = Mathf.Min(Mathf.Min(120f / untrimmedBounds.size.x, 120f / untrimmedBounds.size.y), 1f);
						slotSprite.scale = new Vector3(scale, scale, 1f);
						// New tiles start 500 below their slot and rise into place over one second
						// while the old tile drops out.
						slot.transform.localPosition = new Vector3(i * 230, this.targetY125 - 500f, -1f);
						if (this.extraRotate)
						{
							int flipRoll = RND.Range(1, 1000);
							if (flipRoll <= 500)
							{
								slotSprite.scale = new Vector3(-scale, scale, 1f);
							}
						}
					}
					else
					{
						ho.SetText(data.text, this.level.mode == 4);
						float slotX = 0f;
						float slotY = 0f;
						if (i == 0)
						{
							slotX = 50f;
							slotY = this.targetY34_1;
						}
						if (i == 1)
						{
							slotX = 50f;
							slotY = this.targetY34_2;
						}
						if (i == 2)
						{
							slotX = 450f;
							slotY = this.targetY34_1;
						}
						if (i == 3)
						{
							slotX = 450f;
							slotY = this.targetY34_2;
						}
						if (i == 4)
						{
							slotX = 850f;
							slotY = this.targetY34_1;
						}
						if (i == 5)
						{
							slotX = 850f;
							slotY = this.targetY34_2;
						}
						slot.transform.localPosition = new Vector3(slotX, slotY - 500f, -1f);
					}
					TweenPosition riseTween = slot.AddComponent<TweenPosition>();
					Vector3 riseTo = slot.transform.localPosition;
					riseTo.y += 500f;
					riseTween.from = slot.transform.localPosition;
					riseTween.to = riseTo;
					riseTween.method = UITweener.Method.EaseOut;
					riseTween.duration = 1f;
					riseTween.Play(true);
					ho.data = data;
					ho.controller = this;
					if (this.showNumbers)
					{
						ho.ShowNumbers(data.name);
					}
					this.targetObjects[i] = ho;
				}
				if (this.foundCount == this.totalToFind)
				{
					this.isPaused = true;
					base.Invoke("Complete", 1f);
				}
			}
		}
	}
	/// <summary>
	/// Handles a tap in scene space. A tap inside any active slot's rect counts as a find; any
	/// other tap counts toward the five-miss penalty.
	/// </summary>
	public void OnClick(Vector3 position)
	{
		if (this.isPaused)
		{
			return;
		}
		if (this.IsBombEnabled())
		{
			return;
		}
		// Scene objects hang below the parent origin at negative Y, so the tap is shifted down by
		// the camera height to match the stored rects.
		position.y -= this.CAMERA_HEIGHT;
		int slotCount = (this.level.mode == 1 || this.level.mode == 2 || this.level.mode == 5) ? 5 : 6;
		for (int i = 0; i < slotCount; i++)
		{
			if (!(this.targetObjects[i] == null))
			{
				HiddenObject hiddenObject = this.targetObjects[i];
				HiddenObjectData data = hiddenObject.data;
				if (data.rect.Contains(position))
				{
					SoundManager.PlayCollect();
					this.missCount = 0;
					this.foundCount++;
					this.progressor.gameObject.SetActive(true);
					this.progressor.SetProgress(this.foundCount, this.totalToFind);
					// Finding the quest subject plays the win sound and places a prize 10 units in
					// front of the scene object.
					if (data.index == this.questIndex)
					{
						SoundManager.PlayWins();
						GameObject prize = (GameObject)UnityEngine.Object.Instantiate(this.prizeObjectPrefab);
						prize.transform.parent = this.parent;
						Vector3 prizePosition = data.ho.transform.localPosition;
						prizePosition.z -= 10f;
						prize.transform.localPosition = prizePosition;
					}
					this.targetObjects[i] = null;
					// The scene object is killed through data.ho, while the panel tile animates
					// out and is destroyed after two seconds.
					data.ho.Kill();
					TweenPosition dropTween = hiddenObject.gameObject.AddComponent<TweenPosition>();
					Vector3 dropTo = hiddenObject.gameObject.transform.localPosition;
					dropTo.y -= 500f;
					dropTween.from = hiddenObject.gameObject.transform.localPosition;
					dropTween.to = dropTo;
					dropTween.method = UITweener.Method.EaseIn;
					dropTween.duration = 0.75f;
					dropTween.Play(true);
					UnityEngine.Object.Destroy(hiddenObject.gameObject, 2f);
					// After a refill the method returns, so the completion check only runs once
					// the queue is empty.
					if (this.objectsToFind.Count > 0)
					{
						hiddenObject = this.objectsToFind[0];
						this.objectsToFind.Remove(hiddenObject);
						data = hiddenObject.data;
						data.ho = hiddenObject;
						GameObject slot = (GameObject)UnityEngine.Object.Instantiate(this.hiddenObjectModePrefab);
						slot.transform.parent = this.bottomPanelParent;
						if (Constants.DEBUG_SELECT)
						{
							slot.collider.enabled = true;
						}
						hiddenObject = slot.GetComponent<HiddenObject>();
						if (this.level.mode == 1 || this.level.mode == 2 || this.level.mode == 5)
						{
							tk2dSprite slotSprite = slot.GetComponent<tk2dSprite>();
							Utils.Load(slotSprite, "Level_" + this.level.levelNo + "/Original/" + data.name);
							Bounds untrimmedBounds = slotSprite.GetUntrimmedBounds();
							float scale = Mathf.Min(Mathf.Min(120f / untrimmedBounds.size.x, 120f / untrimmedBounds.size.y), 1f);
							slotSprite.scale = new Vector3(scale, scale, 1f);
							slot.transform.localPosition = new Vector3(i * 230, this.targetY125 - 500f, -1f);
							if (this.extraRotate)
							{
								int flipRoll = RND.Range(1, 1000);
								if (flipRoll <= 500)
								{
									slotSprite.scale = new Vector3(-scale, scale, 1f);
								}
							}
						}
						else
						{
							hiddenObject.SetText(data.text, this.level.mode == 4);
							float slotX = 0f;
							float slotY = 0f;
							if (i == 0)
							{
								slotX = 50f;
								slotY = this.targetY34_1;
							}
							if (i == 1)
							{
								slotX = 50f;
								slotY = this.targetY34_2;
							}
							if (i == 2)
							{
								slotX = 450f;
								slotY = this.targetY34_1;
							}
							if (i == 3)
							{
								slotX = 450f;
								slotY = this.targetY34_2;
							}
							if (i == 4)
							{
								slotX = 850f;
								slotY = this.targetY34_1;
							}
							if (i == 5)
							{
								slotX = 850f;
								slotY = this.targetY34_2;
							}
							slot.transform.localPosition = new Vector3(slotX, slotY - 500f, -1f);
						}
						TweenPosition riseTween = slot.AddComponent<TweenPosition>();
						Vector3 riseTo = slot.transform.localPosition;
						riseTo.y += 500f;
						riseTween.from = slot.transform.localPosition;
						riseTween.to = riseTo;
						riseTween.method = UITweener.Method.EaseOut;
						riseTween.duration = 1f;
						riseTween.Play(true);
						hiddenObject.data = data;
						hiddenObject.controller = this;
						if (this.showNumbers)
						{
							hiddenObject.ShowNumbers(data.name);
						}
						this.targetObjects[i] = hiddenObject;
						return;
					}
					if (this.foundCount >= this.totalToFind)
					{
						this.isPaused = true;
						base.Invoke("Complete", 1f);
						return;
					}
					// A hit that leaves its slot empty is not a miss either.
					return;
				}
			}
		}
		// Five misses within one window cost taxesSeconds and show a floating minus label at the
		// tap. The penalty then grows, so later runs cost 10, 15, 20 and then 25 each.
		this.missCount++;
		if (this.missCount >= 5)
		{
			SoundManager.PlayError();
			this.time -= this.taxesSeconds;
			this.missCount = 0;
			GameObject taxes = (GameObject)UnityEngine.Object.Instantiate(this.taxesPrefab);
			taxes.transform.parent = this.parent;
			position.z = -50f;
			taxes.transform.localPosition = position;
			tk2dTextMesh taxesText = taxes.GetComponent<tk2dTextMesh>();
			taxesText.text = "-" + this.taxesSeconds;
			TweenScale tweenScale = taxes.AddComponent<TweenScale>();
			tweenScale.from = new Vector3(1.5f, 1.5f, 1.5f);
			tweenScale.to = new Vector3(1f, 1f, 1f);
			tweenScale.duration = 1.5f;
			tweenScale.Play(true);
			TweenPosition taxesTween = taxes.AddComponent<TweenPosition>();
			Vector3 taxesTo = taxes.transform.localPosition;
			taxesTo.y = 200f;
			taxesTween.from = taxes.transform.localPosition;
			taxesTween.to = taxesTo;
			taxesTween.method = UITweener.Method.EaseIn;
			taxesTween.duration = 1.5f;
			taxesTween.Play(true);
			if (this.taxesSeconds < 25)
			{
				this.taxesSeconds += 5;
			}
		}
		else
		{
			SoundManager.PlayTouch();
		}
	}
	/// <summary>
	/// Called one second after the last find. It raises this level's EXTRA_ITEMS, so the next round
	/// has more items and less bonus time, records the quest subject as found, shows the success
	/// dialog with the time left, and saves PlayerPrefs.
	/// </summary>
	private void Complete()
	{
		int extraItems = PlayerPrefs.GetInt("EXTRA_ITEMS_" + this.level.levelNo, 0);
		PlayerPrefs.SetInt("EXTRA_ITEMS_" + this.level.levelNo, extraItems + 1);
		SoundManager.PlayWin();
		if (this.questIndex != -1)
		{
			PlayerPrefs.SetInt("subject_finded_" + this.level.levelNo + "_" + this.questIndex, 1);
		}
		this.dialogSuccess.Prepare(this.time, this.time_for_level);
		this.dialogSuccess.Show();
		PlayerPrefs.Save();
	}
	/// <summary>
	/// Returns the scene object of an unhinted slot, or null when paused or none is left. The scan
	/// starts at a random slot and wraps to the earlier ones. Each object is hinted once, and the
	/// lights move to it when a lights object exists.
	/// </summary>
	public HiddenObject OnClickHint1()
	{
		if (this.isPaused)
		{
			return null;
		}
		if (this.level != null)
		{
			int slotCount = (this.level.mode == 1 || this.level.mode == 2 || this.level.mode == 5) ? 5 : 6;
			int start = RND.Range(1, slotCount);
			for (int i = start; i < slotCount; i++)
			{
				HiddenObject hiddenObject = this.targetObjects[i];
				if (hiddenObject != null && !hiddenObject.data.isHinted)
				{
					if (this.lights != null)
					{
						this.panel.LightsTo(hiddenObject.data.ho.transform.localPosition);
					}
					hiddenObject.data.isHinted = true;
					return hiddenObject.data.ho;
				}
			}
			for (int j = 0; j < start; j++)
			{
				HiddenObject candidate = this.targetObjects[j];
				if (candidate != null && !candidate.data.isHinted)
				{
					if (this.lights != null)
					{
						this.panel.LightsTo(candidate.data.ho.transform.localPosition);
					}
					candidate.data.isHinted = true;
					return candidate.data.ho;
				}
			}
		}
		return null;
	}
	/// <summary>
	/// While the bomb counter runs, Refresh stops the clock and OnClick ignores taps.
	/// </summary>
	public void StartBomb()
	{
		this.isBombCounter = true;
	}
	public void FinishBomb()
	{
		this.isBombCounter = false;
	}
	public bool IsBombEnabled()
	{
		return this.isBombCounter;
	}
	/// <summary>
	/// Mirrors isPaused, so it also reads true while the player has paused.
	/// </summary>
	public bool IsComplete()
	{
		return this.isPaused;
	}
	/// <summary>
	/// Explodes every active slot's scene object and counts each one as found. Each slot is then
	/// refilled from the queue as in OnClick.
	/// </summary>
	public void BombAll(GameObject explosionPrefab)
	{
		int slotCount = (this.level.mode == 1 || this.level.mode == 2 || this.level.mode == 5) ? 5 : 6;
		for (int i = 0; i < slotCount; i++)
		{
			if (!(this.targetObjects[i] == null))
			{
				HiddenObject hiddenObject = this.targetObjects[i];
				HiddenObjectData data = hiddenObject.data;
				data.ho.Hint3(explosionPrefab);
				TweenPosition dropTween = hiddenObject.gameObject.AddComponent<TweenPosition>();
				Vector3 dropTo = hiddenObject.gameObject.transform.localPosition;
				dropTo.y -= 500f;
				dropTween.from = hiddenObject.gameObject.transform.localPosition;
				dropTween.to = dropTo;
				dropTween.method = UITweener.Method.EaseIn;
				// Drop time is RND.Range(60, 90) divided by 100, so each tile falls for a slightly
				// different time.
				dropTween.duration = RND.Range(60, 90) / 100f;
				dropTween.Play(true);
				UnityEngine.Object.Destroy(hiddenObject.gameObject, 2f);
				this.foundCount++;
				this.progressor.gameObject.SetActive(true);
				this.progressor.SetProgress(this.foundCount, this.totalToFind);
				this.targetObjects[i] = null;
				if (this.objectsToFind.Count > 0)
				{
					hiddenObject = this.objectsToFind[0];
					this.objectsToFind.Remove(hiddenObject);
					HiddenObjectData nextData = hiddenObject.data;
					nextData.ho = hiddenObject;
					GameObject slot = (GameObject)UnityEngine.Object.Instantiate(this.hiddenObjectModePrefab);
					slot.transform.parent = this.bottomPanelParent;
					if (Constants.DEBUG_SELECT)
					{
						slot.collider.enabled = true;
					}
					hiddenObject = slot.GetComponent<HiddenObject>();
					if (this.level.mode == 1 || this.level.mode == 2 || this.level.mode == 5)
					{
						tk2dSprite slotSprite = slot.GetComponent<tk2dSprite>();
						Utils.Load(slotSprite, "Level_" + this.level.levelNo + "/Original/" + nextData.name);
						Bounds untrimmedBounds = slotSprite.GetUntrimmedBounds();
						float scale = Mathf.Min(Mathf.Min(120f / untrimmedBounds.size.x, 120f / untrimmedBounds.size.y), 1f);
						slotSprite.scale = new Vector3(scale, scale, 1f);
						slot.transform.localPosition = new Vector3(i * 230, this.targetY125 - 500f, -1f);
						if (this.extraRotate)
						{
							int flipRoll = RND.Range(1, 1000);
							if (flipRoll <= 500)
							{
								slotSprite.scale = new Vector3(-scale, scale, 1f);
							}
						}
					}
					else
					{
						hiddenObject.SetText(nextData.text, this.level.mode == 4);
						float slotX = 0f;
						float slotY = 0f;
						if (i == 0)
						{
							slotX = 50f;
							slotY = this.targetY34_1;
						}
						if (i == 1)
						{
							slotX = 50f;
							slotY = this.targetY34_2;
						}
						if (i == 2)
						{
							slotX = 450f;
							slotY = this.targetY34_1;
						}
						if (i == 3)
						{
							slotX = 450f;
							slotY = this.targetY34_2;
						}
						if (i == 4)
						{
							slotX = 850f;
							slotY = this.targetY34_1;
						}
						if (i == 5)
						{
							slotX = 850f;
							slotY = this.targetY34_2;
						}
						slot.transform.localPosition = new Vector3(slotX, slotY - 500f, -1f);
					}
					TweenPosition riseTween = slot.AddComponent<TweenPosition>();
					Vector3 riseTo = slot.transform.localPosition;
					riseTo.y += 500f;
					riseTween.from = slot.transform.localPosition;
					riseTween.to = riseTo;
					riseTween.method = UITweener.Method.EaseOut;
					riseTween.duration = 1f;
					riseTween.Play(true);
					hiddenObject.data = nextData;
					hiddenObject.controller = this;
					if (this.showNumbers)
					{
						hiddenObject.ShowNumbers(nextData.name);
					}
					this.targetObjects[i] = hiddenObject;
				}
			}
		}
		// If the bomb finished the round, tiles refilled in the loop are also dropped and cleared,
		// so no slot stays active in the success view.
		if (this.foundCount >= this.totalToFind)
		{
			this.isPaused = true;
			base.Invoke("Complete", 1f);
			for (int j = 0; j < slotCount; j++)
			{
				if (!(this.targetObjects[j] == null))
				{
					HiddenObject remaining = this.targetObjects[j];
					TweenPosition dropTween = remaining.gameObject.AddComponent<TweenPosition>();
					Vector3 dropTo = remaining.gameObject.transform.localPosition;
					dropTo.y -= 500f;
					dropTween.from = remaining.gameObject.transform.localPosition;
					dropTween.to = dropTo;
					dropTween.method = UITweener.Method.EaseIn;
					dropTween.duration = RND.Range(60, 90) / 100f;
					dropTween.Play(true);
					this.targetObjects[j] = null;
				}
			}
		}
	}
	/// <summary>
	/// Opens the pause dialog with its sound unless the round is paused or finished.
	/// </summary>
	public void OnCLickHome()
	{
		if (!this.isPaused)
		{
			SoundManager.PlayPauseOn();
			this.dialogPaused.Show();
		}
	}
}
