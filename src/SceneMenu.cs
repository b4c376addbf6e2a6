/*
 * Builds the map scene in code and wires its parts to each other. Build starts with the managers,
 * then creates the UI root with GameController, the panning road, every dialog, the top panels,
 * the corner menu, the bottom buttons, the toast and a group of service objects. The order of
 * those calls matters because later parts take references to earlier ones. The quest card prefab
 * must be on GameController before the quest panels copy it, each store dialog needs the one it
 * opens, and the shelf must exist before the settings' feedback button can target it. The small
 * helpers Press, Label, Self, Touches and Zoom repeat the usual z offset and message-target wiring
 * on top of SceneParts.
 */
using UnityEngine;

/// <summary>
/// The map scene as the editor saved it, and the game's first scene: the persistent managers, the
/// road with the 21 level tiles and its decorations, the money, energy and experience panels, the
/// quest panels, the top shelf and the menu, and every dialog of the map wired to GameController
/// and to each other.
/// </summary>
public class SceneMenu
{
	/// <summary>
	/// Everything except the managers and the top shelf hangs under one UI root, so positions given
	/// to children are offsets from that root.
	/// </summary>
	public static void Build()
	{
		// Managers come first, so the sound and music objects already exist when the UI objects
		// below are created.
		Managers();

		// The root sits at (1024, 600), so a child at (0, 0) lands there and the bottom buttons at
		// y -520 land at 80.
		GameObject root = SceneParts.Make("UI", null, 1024f, 600f, 0f);
		Transform ui = root.transform;
		GameController controller = SceneParts.Make("GameController", ui, 0f, 0f, 0f).AddComponent<GameController>();
		// One quest card prefab is shared three ways: the menu controller, GameController, and
		// through controller.questPrefab both quest panels that Panels builds later.
		GameObject quest = QuestCard();
		root.AddComponent<ControllerMenu>().questPrefab = quest;
		controller.questPrefab = quest;
		// Road fills controller.levels with the tiles and returns the panel, which the two zoom
		// buttons need further down.
		DraggablePanel road = Road(ui, controller);

		// Dialogs first: the panels and buttons below point at them.
		DialogBonus bonus = SceneParts.DialogBonus(ui, -200f);
		// The purchase object is created before the bank dialog because DialogMoney takes it, and
		// it in turn gets the bonus dialog.
		InAppPurchases iap = SceneParts.Make("InAppPurchases", ui, 0f, 0f, 0f).AddComponent<InAppPurchases>();
		iap.dialogBonus = bonus;
		// The store dialogs form a chain, each getting the one it leads to: the item page gets the
		// bank and the store gets the item page. Their z values step from -170 to -150 in that
		// order.
		DialogMoney bank = SceneParts.DialogMoney(ui, -170f, iap);
		ShowMoney(bank.window.transform, "Bank", -600f, -450f);
		DialogMarketDetail item = SceneParts.DialogMarketDetail(ui, -160f, bank);
		ShowMoney(item.window.transform, "Detail", -600f, -450f);
		DialogMarket market = SceneParts.DialogMarket(ui, -150f, item);
		// In the store the coin readout sits left at x -300 so that the energy readout can take x
		// 300 on the same row.
		ShowMoney(market.window.transform, "Market", -300f, -450f);
		PanelEnergyShow energy = SceneParts.Make("MarketEnergy", market.window.transform, 300f, -450f, -1f).AddComponent<PanelEnergyShow>();
		energy.text = SceneParts.Text("MarketEnergyText", energy.transform, 0f, 0f, -1f, "");
		// The error dialog is made before the level details, which keeps a reference to it
		// alongside the bank and the store.
		DialogLevelError error = LevelError(ui);
		DialogLevelDetails details = LevelDetails(ui, bank, market, error);
		DialogLevelUp levelUp = LevelUp(ui, controller);
		DialogCollections collections = Collections(ui);
		// The shelf is built here, before Options, because the settings' feedback button sends its
		// message to the shelf object.
		GameObject shelf = Shelf();
		DialogOptions options = Options(ui, controller, shelf);
		// Welcome and Exit reuse the DialogOptions component with different text fields;
		// GameController reaches them only through otherDialogs.
		DialogOptions welcome = Welcome(ui, controller);
		DialogOptions exit = Exit(ui, controller);
		DialogDebug debug = DebugTools(ui);
		DialogText about = About(ui);
		// The info dialogs get the most negative z of all the dialogs here, -250 and -260. Only
		// the info panel gets a close button.
		DialogInfo info = SceneParts.Dialog<DialogInfo>("DialogInfo", ui, -250f);
		SceneParts.Text("InfoText", info.window.transform, 0f, 0f, -1f, "");
		DialogInfoPanel infoPanel = SceneParts.Dialog<DialogInfoPanel>("DialogInfoPanel", ui, -260f);
		SceneParts.Text("InfoPanelText", infoPanel.window.transform, 0f, 50f, -1f, "");
		Press("ButtonInfoPanelClose", infoPanel.window.transform, 0f, -250f, infoPanel, "OnClickClose");

		DialogUnlock unlock = Unlock(ui, market);

		// With every dialog made, GameController receives its references in one place;
		// QuestDetails and MiniGames are built inline as they are assigned.
		controller.dialogLevelDetails = details;
		controller.dialogLevelError = error;
		controller.dialogQuestDetails = QuestDetails(ui);
		controller.dialogLevelUp = levelUp;
		controller.dialogUnlock = unlock;
		controller.dialogBonus = bonus;
		controller.dialogMarket = market;
		controller.dialogCollections = collections;
		controller.dialogMoney = bank;
		// MiniGames returns five dialogs in a fixed order, and that index order is the order
		// GameController gets them in.
		controller.miniGameDialogs = MiniGames(ui, controller);
		controller.dialogOptions = options;
		controller.dialogDebug = debug;
		controller.dialogAbout = about;
		// Eight dialogs go into otherDialogs, among them options, debug and about, which also have
		// fields of their own.
		controller.otherDialogs = new Dialog[] { options, welcome, exit, debug, item, about, info, infoPanel };

		// Panels reads controller.questPrefab for the quest panels, so it has to run after the
		// prefab was assigned near the top.
		Panels(ui, controller, levelUp, bonus, collections);
		Menu(ui, controller);

		// The map's buttons along the bottom.
		GameObject target = controller.gameObject;
		// The bottom row shares y -520 and z -20: store at -620, collections at -440, key at -260,
		// then zoom out at 440 and zoom in at 620. The debug button sits alone at x 0, y -540.
		tk2dButton store = SceneParts.Button("ButtonStore", ui, -620f, -520f, -20f, target, "OnClickMarket");
		// The two sparkle sprites sit on opposite corners of the store button, at (-50, 30) and
		// (50, -30).
		ButtonAnimeSprite sparkle = store.gameObject.AddComponent<ButtonAnimeSprite>();
		sparkle.anime1 = SceneParts.Sprite("StoreSparkle1", store.transform, -50f, 30f, -1f, "sparkle").gameObject;
		sparkle.anime2 = SceneParts.Sprite("StoreSparkle2", store.transform, 50f, -30f, -1f, "sparkle").gameObject;
		tk2dButton collectionsButton = SceneParts.Button("ButtonCollections", ui, -440f, -520f, -20f, target, "OnClickCollections");
		// Only the store and collections buttons get a TouchableButton, with a press offset of 5
		// units down.
		store.gameObject.AddComponent<TouchableButton>().pressOffset = new Vector3(0f, -5f, 0f);
		collectionsButton.gameObject.AddComponent<TouchableButton>().pressOffset = new Vector3(0f, -5f, 0f);
		SceneParts.Button("ButtonKey", ui, -260f, -520f, -20f, target, "OnClickKey");
		SceneParts.Button("ButtonDebug", ui, 0f, -540f, -20f, target, "OnClickDebug");
		Zoom("ButtonZoomOut", ui, 440f, road, false);
		Zoom("ButtonZoomIn", ui, 620f, road, true);

		// The toast root at z -60 lies between the bottom buttons at -20 and the dialogs, whose z
		// runs from -100 to -260.
		Toast toast = SceneParts.Make("Toast", ui, 0f, 0f, -60f).AddComponent<Toast>();
		toast.prefab = Host.Prefab("ToastSprite");
		ToastSprite toastSprite = toast.prefab.AddComponent<ToastSprite>();
		toastSprite.sprite = SceneParts.Sprite("ToastBack", toast.prefab.transform, 0f, 0f, 0f, "toast");
		toastSprite.textSprite = SceneParts.Text("ToastText", toast.prefab.transform, 0f, 0f, -1f, "");
		toast.destructTime = 3f;

		// Parts the game keeps in the scene with no behaviour of their own here.
		GameObject services = SceneParts.Make("Services", ui, 0f, 0f, 0f);
		services.AddComponent<FacebookUnity>();
		services.AddComponent<Screenshot>();
		services.AddComponent<Loader>();
		services.AddComponent<TextureLoaderCo>();
		services.AddComponent<DownloadComponent>();
	}

	/// <summary>
	/// The managers keep themselves across loads; the copies a later build makes destroy themselves
	/// in their Awake.
	/// </summary>
	private static void Managers()
	{
		// The three in-game tracks go into one array in the order game1, game2, game3.
		MusicManager music = new GameObject("MusicManager").AddComponent<MusicManager>();
		music.lobbyAudioClip = Clip("lobby");
		music.loadingAudioClip = Clip("loading");
		music.musicAudioClip = new AudioClip[] { Clip("game1"), Clip("game2"), Clip("game3") };

		// The AudioSource is added before SoundManager and set not to play on awake, so creating
		// the object makes no sound.
		GameObject go = new GameObject("SoundManager");
		go.AddComponent<AudioSource>().playOnAwake = false;
		SoundManager sound = go.AddComponent<SoundManager>();
		sound.clickAudioClip = Clip("click");
		sound.collectAudioClip = Clip("collect");
		sound.touchAudioClip = Clip("touch");
		sound.errorAudioClip = Clip("error");
		sound.timeoutAudioClip = Clip("timeout");
		sound.tickAudioClip = Clip("tick");
		sound.winAudioClip = Clip("win");
		sound.openDialogAudioClip = Clip("open_dialog");
		sound.openMarketAudioClip = Clip("open_market");
		sound.buyAudioClip = Clip("buy");
		sound.useAudioClip = Clip("use");
		sound.imposibleAudioClip = Clip("imposible");
		sound.startAudioClip = Clip("start");
		sound.bonusAudioClip = Clip("bonus");
		sound.bombStepAudioClip = Clip("bomb_step");
		sound.explosionAudioClip = Clip("explosion");
		sound.magnetoAudioClip = Clip("magneto");
		sound.fairyStartAudioClip = Clip("fairy_start");
		sound.fairyFinishAudioClip = Clip("fairy_finish");
		sound.coinAudioClip = Clip("coin");
		sound.questAudioClip = Clip("quest");
		sound.pauseOnAudioClip = Clip("pause_on");
		sound.pauseOffAudioClip = Clip("pause_off");
		sound.winsAudioClip = Clip("wins");

		// These four managers get no fields set here; each is just its component on a new root
		// object.
		new GameObject("Analitics").AddComponent<Analitics>();
		new GameObject("AFServerLib").AddComponent<AFServerLib>();
		new GameObject("AmazonAdsController").AddComponent<AmazonAdsController>();
		new GameObject("Crittercism").AddComponent<Crittercism>();
	}

	/// <summary>
	/// Produces an AudioClip that only carries the given name; no sample data is assigned in this
	/// method.
	/// </summary>
	private static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	/// <summary>
	/// A button at z -1 in front of its parent; a null target makes a button that sends nothing.
	/// </summary>
	private static tk2dButton Press(string name, Transform parent, float x, float y, Component target, string message)
	{
		// A null target component becomes a null target object, which is how the Exit dialog's Yes
		// button ends up sending nothing.
		return SceneParts.Button(name, parent, x, y, -1f, target != null ? target.gameObject : null, message);
	}

	/// <summary>
	/// The text on a button.
	/// </summary>
	private static tk2dTextMesh Label(tk2dButton button, string text)
	{
		// The label is named after its button with "Label" appended and sits at the button's
		// centre, one unit nearer in z.
		return SceneParts.Text(button.name + "Label", button.transform, 0f, 0f, -1f, text);
	}

	/// <summary>
	/// A button that sends its message to a component of its own object.
	/// </summary>
	private static T Self<T>(string name, Transform parent, float x, float y, string message) where T : Component
	{
		// The button is first made with no target and then pointed at its own object, so the
		// message reaches the T component added on the next line.
		tk2dButton button = SceneParts.Button(name, parent, x, y, -1f, null, message);
		button.targetObject = button.gameObject;
		return button.gameObject.AddComponent<T>();
	}

	private static void Touches(GameObject go, GameObject target)
	{
		// The TouchController's target decides which object its touch handlers run on; every
		// caller in this file passes the same object as both arguments.
		go.AddComponent<TouchController>().target = target;
	}

	private static void Zoom(string name, Transform ui, float x, DraggablePanel road, bool zoomIn)
	{
		// Zoom buttons share the bottom row's y -520 and z -20. Exactly one of ZoomIn and ZoomOut
		// is true, taken from zoomIn.
		ControllerZoom zoom = SceneParts.Button(name, ui, x, -520f, -20f, null, null).gameObject.AddComponent<ControllerZoom>();
		zoom.road = road;
		zoom.ZoomIn = zoomIn;
		zoom.ZoomOut = !zoomIn;
	}

	//--------------------------------------
	//  THE ROAD
	//--------------------------------------

	/// <summary>
	/// The road pans over a map three screens wide; its taps go to GameController, which finds the
	/// tile. The tiles wind in columns of three from the left.
	/// </summary>
	private static DraggablePanel Road(Transform ui, GameController controller)
	{
		// The road's collider covers 2048 x 1200 around the UI centre, which is the full screen,
		// so a touch anywhere not taken by something in front reaches the road.
		GameObject go = SceneParts.Make("Road", ui, 0f, 0f, 0f);
		SceneParts.Box(go, 2048f, 1200f);
		Touches(go, go);
		go.AddComponent<ControllerMap>();
		go.AddComponent<AntiscaleIPhone>();
		DraggablePanel road = go.AddComponent<DraggablePanel>();
		Transform map = SceneParts.Make("RoadContent", go.transform, 0f, 0f, 0f).transform;
		road.content = map;
		// The content rectangle runs from x -1024 to 2048 and from y -600 to 600, so the road pans
		// only sideways, over 3072 units.
		road.contentRect = new Rect(-1024f, -600f, 3072f, 1200f);
		road.target = controller.gameObject;
		// Taps are passed on to GameController with no offset, so they arrive in the same
		// coordinates the tiles are placed in.
		road.sendTouches = true;
		road.clickOffset = Vector3.zero;
		// The background sits at x 512, the middle of the content rectangle: (-1024 + 2048) / 2 =
		// 512.
		SceneParts.Sprite("MapBackground", map, 512f, 0f, 10f, "map").gameObject.AddComponent<Antiscale>().isTk2dSprite = true;

		// Tiles run in columns of three, with every other column reversed. For example, tiles 1 to
		// 3 (i 0 to 2) go down column 0 at y 300, 40 and -220. Tiles 4 to 6 start at the bottom of
		// column 1 (i 3 gives row 2 - 0 = 2) and climb back up.
		LevelSprite[] levels = new LevelSprite[Constants.LEVELS];
		for (int i = 0; i < levels.Length; i++)
		{
			int column = i / 3;
			int row = column % 2 == 0 ? i % 3 : 2 - i % 3;
			// Each column moves 420 units right of the one before, so column 6, which holds tiles
			// 19 to 21, sits at x -620 + 6 * 420 = 1900.
			levels[i] = Tile("Level" + (i + 1), map, -620f + column * 420f, 300f - row * 260f, i + 1, true);
		}
		// controller.levels is zero-based, so level n lives at index n - 1.
		controller.levels = levels;
		Decorations(map, ui);
		return road;
	}

	/// <summary>
	/// A level tile; the copy in the level details dialog has no shadow, name or arrow.
	/// </summary>
	private static LevelSprite Tile(string name, Transform parent, float x, float y, int levelNo, bool full)
	{
		GameObject go = SceneParts.Make(name, parent, x, y, -1f);
		LevelSprite level = go.AddComponent<LevelSprite>();
		level.levelNo = levelNo;
		// The icon sprite is named by the level number as text. The copy in the details dialog is
		// built with level 0, so it starts with sprite "0".
		level.levelIconSprite = SceneParts.Sprite(name + "Icon", go.transform, 0f, 0f, 0f, string.Empty + levelNo);
		level.cornerLeft = SceneParts.Sprite(name + "CornerLeft", go.transform, -110f, 60f, -1f, "corner_left").gameObject;
		// Both corner badges start on the "mode6" sprite.
		level.modeLeftSprite = SceneParts.Sprite(name + "ModeLeft", level.cornerLeft.transform, 0f, 0f, -1f, "mode6");
		level.cornerRight = SceneParts.Sprite(name + "CornerRight", go.transform, 110f, 60f, -1f, "corner_right").gameObject;
		level.modeRightSprite = SceneParts.Sprite(name + "ModeRight", level.cornerRight.transform, 0f, 0f, -1f, "mode6");
		// Shadow, name and arrow are made only for tiles on the road; the details copy leaves
		// those fields unset.
		if (full)
		{
			level.shadow = SceneParts.Sprite(name + "Shadow", go.transform, 0f, 0f, -3f, "level_locked").gameObject;
			level.levelNameTextSprite = SceneParts.Text(name + "Name", go.transform, 0f, -110f, -1f, "");
			level.arrow = SceneParts.Sprite(name + "Arrow", go.transform, 0f, 150f, -4f, "arrow").gameObject;
		}
		return level;
	}

	/// <summary>
	/// What lives on the map. Only the fish can be touched; their sea lies where no tile is, above
	/// the buttons along the bottom.
	/// </summary>
	private static void Decorations(Transform map, Transform ui)
	{
		// The sea is scaled to a tenth, so its children's numbers shrink tenfold. A fish's 600 x
		// 300 box covers 60 x 30 of the map, and the ship at y 500 sits 50 units above the sea's
		// origin.
		Transform sea = SceneParts.Make("Sea", map, 1690f, -360f, -1f).transform;
		sea.localScale = new Vector3(0.1f, 0.1f, 1f);
		for (int i = 1; i <= 3; i++)
		{
			GameObject fish = SceneParts.Sprite("Fish" + i, sea, 0f, 0f, -1f, "1_1").gameObject;
			SceneParts.Box(fish, 600f, 300f);
			// Each fish reports the start of a press as OnDown to the components on its own
			// object.
			fish.AddComponent<tk2dUIItem>().SendMessageOnDownMethodName = "OnDown";
			fish.AddComponent<Fish>();
		}
		SceneParts.Sprite("Ship", sea, 0f, 500f, 0f, "1").gameObject.AddComponent<Ship>();

		ButterflyParent butterflies = SceneParts.Make("Butterflies", map, 760f, -430f, -2f).AddComponent<ButterflyParent>();
		butterflies.b1 = SceneParts.Sprite("Butterfly1", butterflies.transform, 0f, 0f, 0f, "butterfly").gameObject;
		butterflies.b2 = SceneParts.Sprite("Butterfly2", butterflies.transform, 60f, 30f, 0f, "butterfly").gameObject;
		butterflies.b3 = SceneParts.Sprite("Butterfly3", butterflies.transform, -50f, 20f, 0f, "butterfly").gameObject;
		butterflies.b1.AddComponent<Butterfly>();
		butterflies.b2.AddComponent<Butterfly>();
		butterflies.b3.AddComponent<Butterfly>();

		Transform bugs = SceneParts.Make("Fireflies", map, 1100f, 170f, -2f).transform;
		for (int i = 1; i <= 4; i++)
		{
			// Fireflies 2 and 4 get useAlphaOnly set, and 1 and 3 do not.
			SceneParts.Sprite("Firefly" + i, bugs, 0f, 0f, 0f, "bug").gameObject.AddComponent<Bugz>().useAlphaOnly = i % 2 == 0;
		}

		SceneParts.Sprite("Pumpkin", map, -420f, -470f, -1f, "1_1").gameObject.AddComponent<Pumpkin>();

		MechnizmParent mechanism = SceneParts.Make("Mechanism", map, 1700f, 470f, -1f).AddComponent<MechnizmParent>();
		mechanism.childs = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The gears step 70 units right and alternate up and down: (0, 0), (70, 50), (140, 0).
			mechanism.childs[i] = SceneParts.Sprite("Gear" + (i + 1), mechanism.transform, i * 70f, (i % 2) * 50f, 0f, "gear").gameObject;
			mechanism.childs[i].AddComponent<Mechanism>();
		}

		// A tumbleweed crosses the map, bouncing as it rolls.
		ThumbleweedParent path = SceneParts.Make("TumbleweedPath", map, 0f, 0f, -5f).AddComponent<ThumbleweedParent>();
		// The outer parent carries the left-right movement and the inner one the up-down movement,
		// so the sprite under both combines the two motions.
		path.isLeftRight = true;
		ThumbleweedParent bounce = SceneParts.Make("TumbleweedBounce", path.transform, 0f, 0f, 0f).AddComponent<ThumbleweedParent>();
		bounce.isUpDown = true;
		SceneParts.Sprite("Tumbleweed", bounce.transform, 0f, 0f, 0f, "thumbleweed").gameObject.AddComponent<Thumbleweed>();

		Lighting lighting = SceneParts.Make("Lighting", map, 1000f, 0f, -3f).AddComponent<Lighting>();
		lighting.LightPrefab = Host.Prefab("Light");
		lighting.LightPrefab.AddComponent<tk2dSprite>().SetSprite("lighting");
		// The lighting effect copies the prefab built just above and gets a duration of 8.
		lighting.duration = 8;

		SceneParts.Sprite("Torch1", map, -410f, 170f, -1f, "torch_light").gameObject.AddComponent<LampOn>();
		SceneParts.Sprite("Torch2", map, 850f, 170f, -1f, "torch_light").gameObject.AddComponent<LampOn>();

		RotateSometime sign = SceneParts.Sprite("Signpost", map, -870f, -330f, -1f, "signpost").gameObject.AddComponent<RotateSometime>();
		sign.duration = 1f;
		sign.pause = 3f;
		sign.angle = 10f;
		SceneParts.Sprite("Sun", map, 1950f, 520f, 1f, "sun").gameObject.AddComponent<RotateAndRotate>();
		SceneParts.Sprite("Stone", map, 300f, -480f, -1f, "stone").gameObject.AddComponent<SixternSprite>();
		// The bird's RotateWithRadius is given radius 60 and speed 40.
		RotateWithRadius bird = SceneParts.Sprite("Bird", map, 900f, 480f, -2f, "bird").gameObject.AddComponent<RotateWithRadius>();
		bird.radius = 60f;
		bird.speed = 40f;
		SceneParts.Sprite("BranchLeft", map, -1000f, 520f, -1f, "branch_left").gameObject.AddComponent<BranchLeft>();

		// Clouds drift over the whole screen.
		Transform clouds = SceneParts.Make("Clouds", ui, 0f, 0f, -5f).transform;
		for (int i = 1; i <= 3; i++)
		{
			SceneParts.Sprite("Cloud" + i, clouds, 0f, 0f, 0f, "cloud").gameObject.AddComponent<MenuAnimeObject>();
		}
	}

	//--------------------------------------
	//  PANELS, SHELF AND MENU
	//--------------------------------------

	/// <summary>
	/// Experience, money and energy along the top, and the quest panels on both sides.
	/// </summary>
	private static void Panels(Transform ui, GameController controller, DialogLevelUp levelUp, DialogBonus bonus, DialogCollections collections)
	{
		// The experience panel is itself a button that sends OnClick to its own object. Its
		// collider is set to 300 x 100, so the whole panel takes the tap.
		tk2dButton button = SceneParts.Button("PanelExperience", ui, -820f, 530f, -20f, null, "OnClick");
		button.targetObject = button.gameObject;
		button.GetComponent<BoxCollider>().size = new Vector3(300f, 100f, 1f);
		PanelExperience experience = button.gameObject.AddComponent<PanelExperience>();
		SceneParts.Sprite("ExperienceBack", button.transform, 0f, 0f, 1f, "panel_experience").gameObject.AddComponent<AlignLeft>();
		experience.textLevel = SceneParts.Text("ExperienceLevel", button.transform, -110f, 0f, -2f, "1");
		experience.text = SceneParts.Text("ExperienceText", button.transform, 50f, 10f, -2f, "");
		// The bar starts at the panel's left side; progressMax 185 is the value handed to
		// PanelExperience alongside it.
		experience.progressor = SceneParts.Make("ExperienceBar", button.transform, -40f, -25f, -1f).AddComponent<tk2dSlicedSprite>();
		experience.progressMax = 185f;
		experience.levelUpDialog = levelUp;
		experience.bonusDialog = bonus;
		experience.dialogCollections = collections;

		// Top row: experience at x -820, coins at -450, energy at 450, all at y 530 and z -20.
		PanelMoney money = SceneParts.Make("PanelMoney", ui, -450f, 530f, -20f).AddComponent<PanelMoney>();
		SceneParts.Sprite("MoneyBack", money.transform, 0f, 0f, 1f, "panel_money");
		money.text = SceneParts.Text("MoneyText", money.transform, -20f, 0f, -1f, "");
		money.animePrefab = AnimePrefab("MoneyAnime", "coins_anime");
		// The "+" button beside the coins opens the bank through GameController, while the one
		// beside energy opens the store.
		SceneParts.Button("ButtonBank", money.transform, 130f, 0f, -1f, controller.gameObject, "OnClickBank");

		// The timer hangs behind the panel and slides out below it while energy is short.
		PanelEnergy energy = SceneParts.Make("PanelEnergy", ui, 450f, 530f, -20f).AddComponent<PanelEnergy>();
		SceneParts.Sprite("EnergyBack", energy.transform, 0f, 0f, 1f, "panel_energy").gameObject.AddComponent<AlignRight>().offset = new Vector3(-600f, 0f, 0f);
		energy.text = SceneParts.Text("EnergyText", energy.transform, -20f, 0f, -1f, "");
		energy.animePrefab = AnimePrefab("EnergyAnime", "energy_anime");
		SceneParts.Button("ButtonEnergy", energy.transform, 130f, 0f, -1f, controller.gameObject, "OnClickMarket");
		// The timer button is at z 8, behind the panel background at z 1, and sends OnClickTimer
		// to the energy panel itself.
		tk2dButton timer = SceneParts.Button("EnergyTimer", energy.transform, 0f, 0f, 8f, energy.gameObject, "OnClickTimer");
		energy.timerPanel = timer.gameObject;
		energy.textTimer = SceneParts.Text("EnergyTimerText", timer.transform, 0f, -20f, -1f, "");

		// Panel 1 goes left at x -900 and panel 2 right at 900. The same x is also handed to
		// AntiscalePosition.
		for (int panel = 1; panel <= 2; panel++)
		{
			float x = panel == 1 ? -900f : 900f;
			GameObject go = SceneParts.Make(panel == 1 ? "QuestPanelLeft" : "QuestPanelRight", ui, x, 0f, -20f);
			SceneParts.Sprite(go.name + "Back", go.transform, 0f, 50f, 1f, "quest_panel");
			go.AddComponent<ControllerQuestPanel>().questPrefab = controller.questPrefab;
			go.AddComponent<AntiscalePosition>().positionX = x;
			if (panel == 1)
			{
				// GameController keeps the two panels apart, the left one as questPanel1 and the
				// right one as questPanel2.
				controller.questPanel1 = go.transform;
			}
			else
			{
				controller.questPanel2 = go.transform;
			}
		}
	}

	/// <summary>
	/// The sparkle a panel shows when its count grows.
	/// </summary>
	private static GameObject AnimePrefab(string name, string sprite)
	{
		GameObject go = Host.Prefab(name);
		go.AddComponent<tk2dSprite>().SetSprite(sprite);
		return go;
	}

	/// <summary>
	/// A quest card: the item with its shadow, the prize, the time bar and the arrow toward the map.
	/// </summary>
	private static GameObject QuestCard()
	{
		// The card is a prefab that is copied later. Its 180 x 190 box and button send OnClick to
		// the card, where QuestSprite sits.
		GameObject card = Host.Prefab("QuestCard");
		card.AddComponent<tk2dSprite>().SetSprite("quest_card");
		SceneParts.Box(card, 180f, 190f);
		tk2dButton button = card.AddComponent<tk2dButton>();
		button.targetObject = card;
		button.messageName = "OnClick";
		QuestSprite quest = card.AddComponent<QuestSprite>();
		// Shadow, item and example are layered at z -1, -2 and -3. The shadow is offset by (4, -4)
		// from the item at (0, 20).
		quest.spriteObjectShadow = SceneParts.Sprite("QuestObjectShadow", card.transform, 4f, 16f, -1f, "");
		quest.spriteObject = SceneParts.Sprite("QuestObject", card.transform, 0f, 20f, -2f, "");
		quest.spriteObjectExample = SceneParts.Sprite("QuestObjectExample", card.transform, 0f, 20f, -3f, "");
		quest.textPrize = SceneParts.Text("QuestPrize", card.transform, 0f, -50f, -2f, "$");
		quest.progressor = SceneParts.Make("QuestTimer", card.transform, -75f, -80f, -2f).AddComponent<Progressor>();
		quest.progressor.progressor2 = SceneParts.Make("QuestTimerBar", quest.progressor.transform, 0f, 0f, 0f).AddComponent<tk2dSlicedSprite>();
		// The time bar starts full: 150 units wide, matching Max 150.
		quest.progressor.progressor2.dimensions = new Vector2(150f, 16f);
		quest.progressor.Max = 150;
		// The two arrows sit at x -60 and 60 over the card's top.
		quest.arrowLeft = SceneParts.Sprite("QuestArrowLeft", card.transform, -60f, 70f, -2f, "arrow_left").gameObject;
		quest.arrowRight = SceneParts.Sprite("QuestArrowRight", card.transform, 60f, 70f, -2f, "arrow_right").gameObject;
		return card;
	}

	/// <summary>
	/// The shelf hangs from the top of the screen (its own coordinates are the screen's); a tap or
	/// a drag pulls it down or pushes it back. It lies in front of everything: TopShelf takes
	/// touches only within 100 units of the camera.
	/// </summary>
	private static GameObject Shelf()
	{
		// The shelf has no parent, so its x 1024 and y TopShelf.CLOSED_Y are its own values, not
		// offsets from the UI root.
		GameObject go = SceneParts.Make("TopShelf", null, 1024f, TopShelf.CLOSED_Y, -930f);
		go.AddComponent<tk2dSprite>().SetSprite("top_shelf");
		SceneParts.Box(go, 560f, 200f);
		go.AddComponent<TopShelf>();
		ControllerTopShelf shelf = go.AddComponent<ControllerTopShelf>();
		// The music and sound buttons hand their sprites to ControllerTopShelf; feedback and more
		// games are only wired to their messages.
		shelf.buttonMusic = Press("ButtonShelfMusic", go.transform, -200f, 20f, shelf, "OnMusicClick").GetComponent<tk2dSprite>();
		shelf.buttonSound = Press("ButtonShelfSound", go.transform, -70f, 20f, shelf, "OnSoundClick").GetComponent<tk2dSprite>();
		Press("ButtonShelfFeedback", go.transform, 70f, 20f, shelf, "OnFeedbackClick");
		Press("ButtonShelfMoreGames", go.transform, 200f, 20f, shelf, "OnMoregamesClick");
		return go;
	}

	/// <summary>
	/// The corner menu: the menu button slides its panel out and the opened one in.
	/// </summary>
	private static void Menu(Transform ui, GameController controller)
	{
		// The menu sits in the top-right area at (880, 480), z -40.
		ButtonMenu menu = SceneParts.Make("Menu", ui, 880f, 480f, -40f).AddComponent<ButtonMenu>();
		menu.menuClosed = SceneParts.Make("MenuClosed", menu.transform, 0f, 0f, 0f);
		// The open button and the close button both send OnMenuClick to ButtonMenu, which switches
		// between the two groups.
		Press("ButtonMenu", menu.menuClosed.transform, 0f, 0f, menu, "OnMenuClick");
		menu.menuOpened = SceneParts.Make("MenuOpened", menu.transform, 0f, 0f, -1f);
		Transform opened = menu.menuOpened.transform;
		Press("ButtonMenuClose", opened, 0f, 0f, menu, "OnMenuClick");
		// Options and About go to GameController, while More games goes to its own MoreGamesButton
		// through Self.
		Press("ButtonOptions", opened, -170f, 0f, controller, "OnClickOptions");
		Press("ButtonAbout", opened, -170f, -120f, controller, "OnClickAbout");
		Self<MoreGamesButton>("ButtonMoreGames", opened, 0f, -120f, "OnClick");
	}

	//--------------------------------------
	//  DIALOGS
	//--------------------------------------

	/// <summary>
	/// Cost and rewards of a level, with the copy of its tile; Play, or the bank and store when
	/// money or energy is short.
	/// </summary>
	private static DialogLevelDetails LevelDetails(Transform ui, DialogMoney bank, DialogMarket market, DialogLevelError error)
	{
		DialogLevelDetails dialog = SceneParts.Dialog<DialogLevelDetails>("DialogLevelDetails", ui, -130f);
		Transform w = dialog.window.transform;
		dialog.textLevel = SceneParts.Text("DetailsTitle", w, 0f, 330f, -1f, "");
		// The tile copy is built with level 0 and full false, so it has only the icon and the two
		// corner badges.
		dialog.levelSprite = Tile("DetailsLevel", w, -300f, 100f, 0, false);

		Transform required = SceneParts.Make("DetailsRequired", w, 250f, 170f, -1f).transform;
		dialog.textTitleRequired = SceneParts.Text("DetailsRequiredTitle", required, 0f, 90f, -1f, "");
		// The money and energy buttons sit at z -5 within the required group. Each holds its label
		// and an arrow above it, 80 units up.
		tk2dButton money = SceneParts.Button("ButtonDetailsMoney", required, -80f, 0f, -5f, dialog.gameObject, "OnClickMoney");
		dialog.panelRequiredMoney = money.gameObject;
		dialog.textMoneyRequired = Label(money, "");
		dialog.arrowMoney = SceneParts.Sprite("DetailsArrowMoney", money.transform, 0f, 80f, -2f, "arrow").gameObject;
		tk2dButton energy = SceneParts.Button("ButtonDetailsEnergy", required, 80f, 0f, -5f, dialog.gameObject, "OnClickEnergy");
		dialog.panelRequiredEnergy = energy.gameObject;
		dialog.textEnergyRequired = Label(energy, "");
		dialog.arrowEnergy = SceneParts.Sprite("DetailsArrowEnergy", energy.transform, 0f, 80f, -2f, "arrow").gameObject;

		dialog.wantedPanel = SceneParts.Make("DetailsWanted", w, 250f, -30f, -1f);
		Transform wanted = dialog.wantedPanel.transform;
		dialog.textTitleCollectible = SceneParts.Text("DetailsWantedTitle", wanted, 0f, 80f, -1f, "");
		dialog.questSpriteShadow = SceneParts.Sprite("DetailsWantedShadow", wanted, 4f, -4f, -1f, "");
		dialog.questSprite = SceneParts.Sprite("DetailsWantedObject", wanted, 0f, 0f, -2f, "");

		Transform rewards = SceneParts.Make("DetailsRewards", w, 250f, -200f, -1f).transform;
		dialog.textTitleRewards = SceneParts.Text("DetailsRewardsTitle", rewards, 0f, 50f, -1f, "");
		dialog.textExpBonus = SceneParts.Text("DetailsExpBonus", rewards, -80f, -20f, -1f, "");
		dialog.textMoneyBonus = SceneParts.Text("DetailsMoneyBonus", rewards, 80f, -20f, -1f, "");

		tk2dButton play = Press("ButtonDetailsPlay", w, -300f, -230f, dialog, "OnClickPlay");
		dialog.buttonPlaySprite = play.GetComponent<tk2dSprite>();
		dialog.textTitlePlay = Label(play, "");
		// textPlay and textTitlePlay refer to the same text mesh.
		dialog.textPlay = dialog.textTitlePlay;
		dialog.arrowPlay = SceneParts.Sprite("DetailsArrowPlay", play.transform, 0f, 90f, -2f, "arrow").gameObject;
		// The close button sits at the window's top right, at (440, 330).
		Press("ButtonDetailsClose", w, 440f, 330f, dialog, "OnClickClose");

		// The bank, store and error dialogs are handed to the details dialog so it can open them.
		dialog.dialogMoney = bank;
		dialog.dialogMarket = market;
		dialog.dialogError = error;
		return dialog;
	}

	/// <summary>
	/// "Locked" with the locked level, or a plain message.
	/// </summary>
	private static DialogLevelError LevelError(Transform ui)
	{
		DialogLevelError dialog = SceneParts.Dialog<DialogLevelError>("DialogLevelError", ui, -180f);
		Transform w = dialog.window.transform;
		dialog.dialogTitle = SceneParts.Text("ErrorTitle", w, 0f, 250f, -1f, "");
		// The level icon and name share one parent object, which the dialog keeps as levelObject.
		dialog.levelObject = SceneParts.Make("ErrorLevel", w, 0f, 80f, -1f);
		dialog.levelSprite = SceneParts.Sprite("ErrorLevelIcon", dialog.levelObject.transform, 0f, 0f, 0f, "1");
		dialog.levelName = SceneParts.Text("ErrorLevelName", dialog.levelObject.transform, 0f, -100f, -1f, "");
		dialog.messageText = SceneParts.Text("ErrorMessage", w, 0f, -80f, -1f, "");
		// Only the OK button's label is kept; the button itself is not stored.
		dialog.buttonOk = Label(Press("ButtonErrorOk", w, 0f, -250f, dialog, "OnClickClose"), "");
		return dialog;
	}

	/// <summary>
	/// Opening it accepts the quest; Refuse, Quest location and Play.
	/// </summary>
	private static DialogQuestDetails QuestDetails(Transform ui)
	{
		DialogQuestDetails dialog = SceneParts.Dialog<DialogQuestDetails>("DialogQuestDetails", ui, -120f);
		Transform w = dialog.window.transform;
		dialog.textTitle = SceneParts.Text("QuestTitle", w, 0f, 320f, -1f, "");
		// The title's game object is stored a second time as dialogDetailsTitle.
		dialog.dialogDetailsTitle = dialog.textTitle.gameObject;
		dialog.face = SceneParts.Sprite("QuestFace", w, -320f, 100f, -1f, "1");
		dialog.spriteObject = SceneParts.Sprite("QuestDetailsObject", w, 0f, 120f, -1f, "");
		dialog.textAbout = SceneParts.Text("QuestAbout", w, 0f, -60f, -1f, "");
		dialog.textExp = SceneParts.Text("QuestExp", w, 300f, 160f, -1f, "");
		dialog.textMoney = SceneParts.Text("QuestMoney", w, 300f, 70f, -1f, "");
		// Refuse, Quest location and Play are spaced across the bottom at x -320, 0 and 320; only
		// Play gets an arrow.
		dialog.textButtonExit = Label(Press("ButtonQuestRefuse", w, -320f, -260f, dialog, "OnRefuseClick"), "");
		dialog.textButtonShow = Label(Press("ButtonQuestShow", w, 0f, -260f, dialog, "OnShowClick"), "");
		tk2dButton play = Press("ButtonQuestPlay", w, 320f, -260f, dialog, "OnPlayClick");
		dialog.textButtonPlay = Label(play, "");
		dialog.arrowPlay = SceneParts.Sprite("QuestArrowPlay", play.transform, 0f, 90f, -2f, "arrow").gameObject;
		return dialog;
	}

	/// <summary>
	/// Level up: the coins and energy granted and the tile of the level it unlocks.
	/// </summary>
	private static DialogLevelUp LevelUp(Transform ui, GameController controller)
	{
		DialogLevelUp dialog = SceneParts.Dialog<DialogLevelUp>("DialogLevelUp", ui, -190f);
		Transform w = dialog.window.transform;
		dialog.controller = controller;
		dialog.textTitle = SceneParts.Text("LevelUpTitle", w, 0f, 320f, -1f, "");
		dialog.textMessage = SceneParts.Text("LevelUpMessage", w, 0f, 220f, -1f, "");
		SceneParts.Sprite("LevelUpCoins", w, -230f, 60f, -1f, "coins");
		dialog.textMoney = SceneParts.Text("LevelUpMoney", w, -130f, 60f, -1f, "");
		SceneParts.Sprite("LevelUpEnergy", w, 100f, 60f, -1f, "energy");
		dialog.textEnergy = SceneParts.Text("LevelUpEnergyText", w, 200f, 60f, -1f, "");
		// The unlocked level's icon and name share one parent object, kept as panelKey.
		dialog.panelKey = SceneParts.Make("LevelUpKey", w, 0f, -120f, -1f);
		dialog.levelSprite = SceneParts.Sprite("LevelUpLevel", dialog.panelKey.transform, 0f, 0f, 0f, "2");
		dialog.levelName = SceneParts.Text("LevelUpLevelName", dialog.panelKey.transform, 0f, -100f, -1f, "");
		dialog.textOk = Label(Press("ButtonLevelUpOk", w, 0f, -320f, dialog, "OnClickClose"), "");
		return dialog;
	}

	/// <summary>
	/// The coins the player holds, as a dialog shows them.
	/// </summary>
	private static void ShowMoney(Transform window, string prefix, float x, float y)
	{
		// Each coin readout is named by prefix, so the bank, item page and store copies get
		// distinct names.
		PanelMoneyShow show = SceneParts.Make(prefix + "Money", window, x, y, -1f).AddComponent<PanelMoneyShow>();
		show.text = SceneParts.Text(prefix + "MoneyText", show.transform, 0f, 0f, -1f, "");
	}

	/// <summary>
	/// 25 pages of nine items, swiped sideways (the dialog's own collider takes the touches), and a
	/// row of page buttons coloured by how much of each level is found.
	/// </summary>
	private static DialogCollections Collections(Transform ui)
	{
		DialogCollections dialog = SceneParts.Dialog<DialogCollections>("DialogCollections", ui, -100f);
		Transform w = dialog.window.transform;
		// The dialog's own object takes the touches; the page widgets below have no colliders of
		// their own.
		Touches(dialog.gameObject, dialog.gameObject);
		dialog.content = SceneParts.Make("CollectionsContent", w, 0f, 0f, -1f).transform;
		dialog.collections = new WidgetCollection[25];
		for (int i = 0; i < 25; i++)
		{
			string name = "Collection" + (i + 1);
			// Page i sits i * 1200 units to the right inside the content, so page 25 is at x
			// 28800.
			WidgetCollection widget = SceneParts.Make(name, dialog.content, i * 1200f, 0f, 0f).AddComponent<WidgetCollection>();
			dialog.collections[i] = widget;
			widget.title = SceneParts.Text(name + "Title", widget.transform, 0f, 330f, -1f, "");
			widget.images = new tk2dSprite[9];
			for (int j = 0; j < 9; j++)
			{
				// Nine images form a 3 x 3 grid, with j % 3 the column and j / 3 the row. For
				// example, image 5 (j 4) lands at (0, 0) and image 9 (j 8) at (250, -200).
				widget.images[j] = SceneParts.Sprite(name + "Image" + (j + 1), widget.transform, -250f + (j % 3) * 250f, 200f - (j / 3) * 200f, -1f, "");
			}
			// The page buttons run from x -720 for page 1 to -720 + 24 * 60 = 720 for page 25.
			// Each sends its own ClickLevel message and has a 50 x 50 collider on a 60-unit pitch.
			tk2dButton page = SceneParts.Button("ButtonCollection" + (i + 1), w, -720f + i * 60f, -360f, -3f, dialog.gameObject, "ClickLevel" + (i + 1));
			page.GetComponent<BoxCollider>().size = new Vector3(50f, 50f, 1f);
			// The widget keeps the page button's sprite, not the button.
			widget.button = page.GetComponent<tk2dSprite>();
		}
		Press("ButtonCollectionsClose", w, 460f, 340f, dialog, "OnClickClose");
		return dialog;
	}

	/// <summary>
	/// Settings: relax mode, reset progress (asked again in its own dialog), language, music,
	/// sound, feedback, and the help pages.
	/// </summary>
	private static DialogOptions Options(Transform ui, GameController controller, GameObject shelf)
	{
		DialogOptions dialog = SceneParts.Dialog<DialogOptions>("DialogOptions", ui, -102f);
		Transform w = dialog.window.transform;
		dialog.controller = controller;
		dialog.textTitle = SceneParts.Text("OptionsTitle", w, 0f, 330f, -1f, "");

		ControllerOptionsDialog options = dialog.gameObject.AddComponent<ControllerOptionsDialog>();
		tk2dButton relax = Press("ButtonRelax", w, -300f, 180f, options, "SwitchMode");
		SceneParts.Text("ButtonRelaxLabel", relax.transform, 0f, -70f, -1f, "Relax");
		options.modeIcon = SceneParts.Sprite("RelaxIcon", relax.transform, 0f, 0f, -1f, "x");

		// The reset confirmation is its own dialog at z -210. The settings dialog's DialogCloser
		// also points at it.
		ControllerCommonDialog reset = SceneParts.CommonDialog("DialogReset", ui, -210f);
		options.dialog = reset;
		dialog.gameObject.AddComponent<DialogCloser>().dialog = reset;
		// Reset progress sends OnOpenClick to the settings dialog, while Proceed and Cancel in the
		// confirmation go to ControllerOptionsDialog.
		dialog.textButtonRestart = Label(Press("ButtonResetProgress", w, 300f, 180f, dialog, "OnOpenClick"), "");
		Transform r = reset.window.transform;
		dialog.textMessage = SceneParts.Text("ResetMessage", r, 0f, 100f, -1f, "");
		dialog.textReset = Label(Press("ButtonResetProceed", r, -200f, -200f, options, "ResetProgress"), "");
		dialog.textClose = Label(Press("ButtonResetCancel", r, 200f, -200f, options, "Close"), "");

		LanguageController language = dialog.gameObject.AddComponent<LanguageController>();
		tk2dButton english = Press("ButtonEnglish", w, -300f, 40f, language, "SetEnglish");
		Label(english, "English");
		language.selectedEnglish = SceneParts.Sprite("EnglishSelected", english.transform, 0f, -60f, -1f, "selected").gameObject;
		tk2dButton russian = Press("ButtonRussian", w, -100f, 40f, language, "SetRussian");
		Label(russian, "Русский");
		language.selectedRussian = SceneParts.Sprite("RussianSelected", russian.transform, 0f, -60f, -1f, "selected").gameObject;

		// The two sound buttons send different messages to their own components: OnClick for music
		// and OnCheckSound for sound.
		ButtonMusic music = Self<ButtonMusic>("ButtonOptionsMusic", w, 100f, 40f, "OnClick");
		music.disabledIcon = SceneParts.Sprite("OptionsMusicOff", music.transform, 0f, 0f, -1f, "disabled").gameObject;
		ButtonSound sound = Self<ButtonSound>("ButtonOptionsSound", w, 300f, 40f, "OnCheckSound");
		sound.disabledIcon = SceneParts.Sprite("OptionsSoundOff", sound.transform, 0f, 0f, -1f, "disabled").gameObject;

		ButtonChallengeMode challenge = Self<ButtonChallengeMode>("ButtonChallengeMode", w, -300f, -100f, "OnClick");
		challenge.iconOff = SceneParts.Sprite("ChallengeModeOff", challenge.transform, 0f, 0f, -1f, "x").gameObject;
		challenge.iconOn = SceneParts.Sprite("ChallengeModeOn", challenge.transform, 0f, 0f, -1f, "v").gameObject;
		// Both toggles start showing their "x" icon, with the "v" icon hidden.
		challenge.iconOn.SetActive(false);
		ButtonLockModes lockModes = Self<ButtonLockModes>("ButtonLockModes", w, -100f, -100f, "OnClick");
		lockModes.iconOff = SceneParts.Sprite("LockModesOff", lockModes.transform, 0f, 0f, -1f, "x").gameObject;
		lockModes.iconOn = SceneParts.Sprite("LockModesOn", lockModes.transform, 0f, 0f, -1f, "v").gameObject;
		lockModes.iconOn.SetActive(false);
		// Feedback is sent to the shelf object, whose ControllerTopShelf handles OnFeedbackClick
		// for the shelf's own button too.
		dialog.textButtonFeedback = Label(SceneParts.Button("ButtonFeedback", w, 200f, -100f, -1f, shelf, "OnFeedbackClick"), "");

		Press("ButtonOptionsHelp", w, -200f, -270f, dialog, "OnClickHelp");
		Press("ButtonOptionsClose", w, 200f, -270f, dialog, "OnClickClose");
		Help(dialog);
		return dialog;
	}

	/// <summary>
	/// The help window over the settings: two pages (Menu-tagged; a tab shows one of them).
	/// </summary>
	private static void Help(DialogOptions dialog)
	{
		// The help window is a child of the settings window, 10 units nearer. Its 1400 x 900 box
		// takes the touches over the settings below it.
		dialog.helpWindow = SceneParts.Make("HelpWindow", dialog.window.transform, 0f, 0f, -10f);
		Transform help = dialog.helpWindow.transform;
		SceneParts.Box(dialog.helpWindow, 1400f, 900f);
		SceneParts.Sprite("HelpBackground", help, 0f, 0f, 0f, "dialog_background");
		Transform page1 = HelpPage(help, 1);
		Transform page2 = HelpPage(help, 2);
		// Page 1 is left showing and page 2 hidden, so the help opens on page 1.
		page2.gameObject.SetActive(false);

		dialog.textExperience = SceneParts.Text("HelpExperience", page1, 0f, 280f, -1f, "");
		dialog.textCoins = SceneParts.Text("HelpCoins", page1, 0f, 180f, -1f, "");
		dialog.textEnergy = SceneParts.Text("HelpEnergy", page1, 0f, 80f, -1f, "");
		dialog.textStore = SceneParts.Text("HelpStore", page1, -300f, -40f, -1f, "");
		dialog.textCollections = SceneParts.Text("HelpCollections", page1, 0f, -40f, -1f, "");
		dialog.textOptions = SceneParts.Text("HelpOptions", page1, 300f, -40f, -1f, "");
		dialog.textSoundFX = SceneParts.Text("HelpSoundFX", page1, -150f, -140f, -1f, "");
		dialog.textMusic = SceneParts.Text("HelpMusic", page1, 150f, -140f, -1f, "");

		dialog.textQuests = SceneParts.Text("HelpQuests", page2, 0f, 300f, -1f, "");
		dialog.textBonus = SceneParts.Text("HelpBonus", page2, -400f, 200f, -1f, "");
		dialog.textBonusAbout = SceneParts.Text("HelpBonusAbout", page2, 0f, 200f, -1f, "");
		dialog.textLevels = SceneParts.Text("HelpLevels", page2, 0f, 100f, -1f, "");
		dialog.textLevel1 = SceneParts.Text("HelpLevel1", page2, -400f, 20f, -1f, "");
		dialog.textLevel2 = SceneParts.Text("HelpLevel2", page2, 0f, 20f, -1f, "");
		dialog.textLevel3 = SceneParts.Text("HelpLevel3", page2, 400f, 20f, -1f, "");
		dialog.textModes = SceneParts.Text("HelpModes", page2, -400f, -60f, -1f, "");
		dialog.textByImage = SceneParts.Text("HelpByImage", page2, -200f, -110f, -1f, "");
		dialog.textBySilhouette = SceneParts.Text("HelpBySilhouette", page2, -200f, -160f, -1f, "");
		dialog.textByText = SceneParts.Text("HelpByText", page2, -200f, -210f, -1f, "");
		dialog.textByScrambledText = SceneParts.Text("HelpByScrambledText", page2, 200f, -110f, -1f, "");
		dialog.textWithFlashlight = SceneParts.Text("HelpWithFlashlight", page2, 200f, -160f, -1f, "");
		dialog.mode5icon = SceneParts.Sprite("HelpMode5", page2, 100f, -160f, -1f, "mode5");
		dialog.textRandom = SceneParts.Text("HelpRandom", page2, 200f, -210f, -1f, "");

		// The close button sends the same OnClickHelp as the settings' Help button.
		Press("ButtonHelpClose", help, 600f, 370f, dialog, "OnClickHelp");
		// The window is hidden only after all its children are made, so it starts closed.
		dialog.helpWindow.SetActive(false);
	}

	private static Transform HelpPage(Transform help, int number)
	{
		GameObject page = SceneParts.Make("HelpPage" + number, help, 0f, 0f, -1f);
		// Unity throws if the "Menu" tag is not defined in the project's tag list.
		page.tag = "Menu";
		// Tabs for pages 1 and 2 sit at x -150 and 150 along the bottom of the help window, each
		// given its page.
		OpenMenu tab = Self<OpenMenu>("ButtonHelpPage" + number, help, -150f + (number - 1) * 300f, -380f, "OnClick");
		tab.menu = page;
		return page.transform;
	}

	/// <summary>
	/// The welcome page: its texts and Start.
	/// </summary>
	private static DialogOptions Welcome(Transform ui, GameController controller)
	{
		DialogOptions dialog = SceneParts.Dialog<DialogOptions>("DialogWelcome", ui, -108f);
		Transform w = dialog.window.transform;
		dialog.controller = controller;
		dialog.textWelcomeTitle = SceneParts.Text("WelcomeTitle", w, 0f, 330f, -1f, "");
		dialog.textWelcomeMessage = SceneParts.Text("WelcomeMessage", w, 0f, 50f, -1f, "");
		// Start only closes the welcome dialog.
		dialog.textWelcomeStart = Label(Press("ButtonWelcomeStart", w, 0f, -300f, dialog, "OnClickClose"), "");
		return dialog;
	}

	/// <summary>
	/// "Do you want to exit the game?"; no handler in the game quits it, so Yes sends nothing.
	/// </summary>
	private static DialogOptions Exit(Transform ui, GameController controller)
	{
		DialogOptions dialog = SceneParts.Dialog<DialogOptions>("DialogExit", ui, -110f);
		Transform w = dialog.window.transform;
		dialog.controller = controller;
		dialog.textExitTitle = SceneParts.Text("ExitTitle", w, 0f, 250f, -1f, "");
		dialog.textExitMessage = SceneParts.Text("ExitMessage", w, 0f, 50f, -1f, "");
		dialog.textExitYes = Label(Press("ButtonExitYes", w, -200f, -200f, null, null), "");
		dialog.textExitNo = Label(Press("ButtonExitNo", w, 200f, -200f, dialog, "OnClickClose"), "");
		return dialog;
	}

	/// <summary>
	/// The Ancient Key: Yes spends a key (store item 7), or opens the store when none is held.
	/// </summary>
	private static DialogUnlock Unlock(Transform ui, DialogMarket market)
	{
		DialogUnlock dialog = SceneParts.Dialog<DialogUnlock>("DialogUnlock", ui, -132f);
		Transform w = dialog.window.transform;
		dialog.dialogMarket = market;
		// STORE_NAME is indexed from zero, so index 6 is the name of store item 7, whose sprite is
		// market_7.
		SceneParts.Text("UnlockTitle", w, 0f, 300f, -1f, Texts.Get(Texts.STORE_NAME[6]));
		SceneParts.Sprite("UnlockKey", w, 0f, 100f, -1f, "market_7");
		dialog.textCount = SceneParts.Text("UnlockCount", w, 100f, 40f, -1f, "0");
		// The Unlock buttons take fixed texts from Texts at build time, unlike most labels here,
		// which start empty.
		dialog.textYes = Label(Press("ButtonUnlockYes", w, -200f, -250f, dialog, "OnYes"), Texts.Get(Texts.EXIT_YES));
		Label(Press("ButtonUnlockNo", w, 200f, -250f, dialog, "OnClickClose"), Texts.Get(Texts.EXIT_NO));
		return dialog;
	}

	/// <summary>
	/// Debug tools: unlock every level, a million coins, debug select, and how many items a round
	/// asks for.
	/// </summary>
	private static DialogDebug DebugTools(Transform ui)
	{
		DialogDebug dialog = SceneParts.Dialog<DialogDebug>("DialogDebug", ui, -104f);
		Transform w = dialog.window.transform;
		SceneParts.Text("DebugTitle", w, 0f, 330f, -1f, "Debug");
		Label(Press("ButtonDebugUnlockAll", w, -300f, 180f, dialog, "UnlockAllLevels"), "Unlock all");
		Label(Press("ButtonDebugMillion", w, 0f, 180f, dialog, "Give1Million"), "+1,000,000");
		Label(Press("ButtonDebugSelect", w, 300f, 180f, dialog, "DebugSelect"), "Debug select");
		tk2dButton one = Press("ButtonDebugItems1", w, -300f, 0f, dialog, "Click1");
		tk2dButton fifteen = Press("ButtonDebugItems15", w, 0f, 0f, dialog, "Click15");
		tk2dButton fifty = Press("ButtonDebugItems50", w, 300f, 0f, dialog, "Click50");
		Label(one, "1");
		Label(fifteen, "15");
		Label(fifty, "50");
		dialog.icon1 = SceneParts.Sprite("DebugIcon1", one.transform, 50f, 40f, -2f, "v").gameObject;
		dialog.icon2 = SceneParts.Sprite("DebugIcon15", fifteen.transform, 50f, 40f, -2f, "v").gameObject;
		dialog.icon3 = SceneParts.Sprite("DebugIcon50", fifty.transform, 50f, 40f, -2f, "v").gameObject;
		// Of the three check icons, only the one on 15 stays visible after building.
		dialog.icon1.SetActive(false);
		dialog.icon3.SetActive(false);
		Press("ButtonDebugClose", w, 0f, -250f, dialog, "OnClickClose");
		return dialog;
	}

	/// <summary>
	/// The about page.
	/// </summary>
	private static DialogText About(Transform ui)
	{
		DialogText dialog = SceneParts.Dialog<DialogText>("DialogText", ui, -106f);
		Transform w = dialog.window.transform;
		DialogAbout about = SceneParts.Make("About", w, 0f, 0f, -1f).AddComponent<DialogAbout>();
		about.sprite = SceneParts.Sprite("AboutLogo", about.transform, 0f, 200f, -1f, "logo");
		// The version text is set once here from Constants.BUNDLE_VERSION.
		about.text = SceneParts.Text("AboutVersion", about.transform, 0f, 60f, -1f, "" + Constants.BUNDLE_VERSION);
		dialog.text = SceneParts.Text("AboutText", w, 0f, -80f, -1f, "");
		Press("ButtonTextClose", w, 0f, -300f, dialog, "OnClickClose");
		return dialog;
	}

	//--------------------------------------
	//  BONUS PUZZLES
	//--------------------------------------

	/// <summary>
	/// One dialog a puzzle, in GameController's order: Lights Out, Memory, Connect, Unblock,
	/// Cosmic. Each board sits at the centre of the screen, as their touch code assumes.
	/// </summary>
	private static DialogMinigame[] MiniGames(Transform ui, GameController controller)
	{
		DialogMinigame[] dialogs = new DialogMinigame[5];

		// Lights Out is a 5 x 5 grid on a 150-unit pitch with 130 x 130 colliders. For example, i
		// 7 gives row 1 and column 2, the name "Lamp12" and the position (0, 150).
		Transform board = Puzzle(ui, "LightsOut", dialogs, 0);
		MiniGameLightsOut lightsOut = board.gameObject.AddComponent<MiniGameLightsOut>();
		lightsOut.controller = controller;
		lightsOut.lampsArray = new Lamp[25];
		for (int i = 0; i < 25; i++)
		{
			Lamp lamp = Self<Lamp>("Lamp" + (i / 5) + (i % 5), board, -300f + (i % 5) * 150f, 300f - (i / 5) * 150f, "OnClick");
			lamp.GetComponent<tk2dSprite>().SetSprite("candle-2");
			lamp.GetComponent<BoxCollider>().size = new Vector3(130f, 130f, 1f);
			lamp.controller = lightsOut;
			// Each lamp keeps its row and column and a link back to the puzzle, which holds all 25
			// lamps in lampsArray.
			lamp.row = i / 5;
			lamp.col = i % 5;
			lightsOut.lampsArray[i] = lamp;
		}

		board = Puzzle(ui, "Memory", dialogs, 1);
		MiniGameMemoryTest memory = board.gameObject.AddComponent<MiniGameMemoryTest>();
		memory.controller = controller;
		memory.cards = new MemorySprite[20];
		for (int i = 0; i < 20; i++)
		{
			// The 20 cards form 5 columns and 4 rows, so card 20 (i 19) is at (340, -300). Each
			// card gets its own collider and touches.
			GameObject card = SceneParts.Sprite("Card" + (i + 1), board, -340f + (i % 5) * 170f, 300f - (i / 5) * 200f, -1f, "card").gameObject;
			SceneParts.Box(card, 150f, 180f);
			Touches(card, card);
			memory.cards[i] = card.AddComponent<MemorySprite>();
			memory.cards[i].icon = SceneParts.Sprite("Card" + (i + 1) + "Icon", card.transform, 0f, 0f, -1f, "");
		}

		board = Puzzle(ui, "Connect", dialogs, 2);
		// The balls are the board's only children: a restart clears them all.
		board.gameObject.AddComponent<tk2dSprite>().SetSprite("connect_board");
		// The Connect board's 900 x 900 collider takes the touches for the whole board.
		SceneParts.Box(board.gameObject, 900f, 900f);
		Touches(board.gameObject, board.gameObject);
		MiniGameConnect connect = board.gameObject.AddComponent<MiniGameConnect>();
		connect.controller = controller;
		connect.parent = board;
		connect.ballPrefab = Ball("ConnectBall", "ball");
		connect.ballSmallPrefab = Ball("ConnectBallSmall", "ball_small");
		connect.connectPrefab = Host.Prefab("Connector");
		connect.connectPrefab.AddComponent<tk2dSprite>().SetSprite("connector");

		board = Puzzle(ui, "Unblock", dialogs, 3);
		board.gameObject.AddComponent<tk2dSprite>().SetSprite("unblock_board");
		// The collider and touch controller go on before MiniGameUnblock is added. Its Awake then
		// reads its size from this 820 x 836 box and, finding a TouchController, adds none of its
		// own.
		SceneParts.Box(board.gameObject, 820f, 836f);
		Touches(board.gameObject, board.gameObject);
		MiniGameUnblock unblock = board.gameObject.AddComponent<MiniGameUnblock>();
		unblock.controller = controller;
		unblock.parent = board;
		unblock.blockPrefab = Host.Prefab("UnblockBlock");
		unblock.blockPrefab.AddComponent<tk2dSprite>().SetSprite("unblockit_small_land");
		// The block prefab carries the UnblockSprite that MiniGameUnblock fills in for each shape
		// on every restart.
		unblock.blockPrefab.AddComponent<UnblockSprite>();

		board = Puzzle(ui, "Cosmic", dialogs, 4);
		SceneParts.Box(board.gameObject, 910f, 650f);
		Touches(board.gameObject, board.gameObject);
		MiniGameCosmic cosmic = board.gameObject.AddComponent<MiniGameCosmic>();
		cosmic.parent = board;
		// Boxes are spaced 130 units apart, against a 120 x 120 box collider each.
		cosmic.dx = 130f;
		cosmic.dy = 130f;
		GameObject box = Host.Prefab("CosmicBox");
		box.AddComponent<tk2dSprite>().SetSprite("cosmic_box");
		SceneParts.Box(box, 120f, 120f);
		Touches(box, box);
		box.AddComponent<CosmicBox>().selector = SceneParts.Sprite("CosmicSelector", box.transform, 0f, 0f, -1f, "selector").gameObject;
		cosmic.boxPrefab = box;
		cosmic.candyPrefab = Host.Prefab("Candy");
		cosmic.candyPrefab.AddComponent<tk2dSprite>().SetSprite("1");
		cosmic.candyPrefab.AddComponent<CandySprite>();
		return dialogs;
	}

	/// <summary>
	/// A puzzle's dialog with its close button; returns the board, the dialog's miniGame.
	/// </summary>
	private static Transform Puzzle(Transform ui, string name, DialogMinigame[] dialogs, int index)
	{
		// Every puzzle dialog uses z -125.
		DialogMinigame dialog = SceneParts.Dialog<DialogMinigame>("Dialog" + name, ui, -125f);
		// The close button sits at (900, 500) in the window and sends OnClickClose to the dialog.
		Press("Button" + name + "Close", dialog.window.transform, 900f, 500f, dialog, "OnClickClose");
		// The board is an empty child one unit in front of the window. It becomes the dialog's
		// miniGame, and the caller adds the puzzle to it.
		dialog.miniGame = SceneParts.Make(name + "Board", dialog.window.transform, 0f, 0f, -1f);
		dialogs[index] = dialog;
		return dialog.miniGame.transform;
	}

	/// <summary>
	/// Both ball prefabs differ only in name and sprite, and each gets a ConnectBallSprite.
	/// </summary>
	private static GameObject Ball(string name, string sprite)
	{
		GameObject ball = Host.Prefab(name);
		ball.AddComponent<tk2dSprite>().SetSprite(sprite);
		ball.AddComponent<ConnectBallSprite>();
		return ball;
	}
}
