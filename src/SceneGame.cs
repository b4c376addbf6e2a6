using UnityEngine;

/// <summary>
/// The round as the editor saved it. The picture is a DraggablePanel over ControllerGame's parent,
/// whose top-left corner is the screen's top-left, so a map point (x, y) is drawn at screen
/// (x, 1200 - y); the mode-5 flashlight and the magnet are in the picture. In front of it: the
/// bottom panel (pause, timer, progress, the cooldown hint with its pips, the slots, the fairy,
/// magnet and dynamite), the zoom buttons, the money and energy panels, then the dialogs (pause,
/// success, time's up, the store, its item page, the bank, the bonus). ControllerGame lays out the
/// items and the slots itself from its prefabs when it starts.
/// </summary>
public class SceneGame
{
	public static void Build()
	{
		ControllerGame controller = SceneParts.Make("ControllerGame", null, 0f, 0f, 0f).AddComponent<ControllerGame>();
		GameObject game = controller.gameObject;
		controller.targetY125 = 100f;
		controller.targetY34_1 = 140f;
		controller.targetY34_2 = 60f;

		// The picture: the panel is the screen; its content is the picture, drawn at negative y.
		GameObject view = SceneParts.Make("Picture", null, 1024f, 600f, 0f);
		SceneParts.Box(view, 2048f, 1200f);
		TouchController touch = view.AddComponent<TouchController>();
		touch.target = view;
		DraggablePanel panel = view.AddComponent<DraggablePanel>();
		Transform picture = SceneParts.Make("PictureContent", view.transform, -1024f, 600f, 0f).transform;
		panel.content = picture;
		panel.contentRect = new Rect(0f, -1200f, 2048f, 1200f);
		panel.target = game;
		panel.clickOffset = new Vector3(0f, 1200f, 0f);
		controller.panel = panel;
		controller.parent = picture;
		controller.lights = SceneParts.Sprite("Lights", picture, 1024f, -600f, -15f, "flashlight").gameObject;
		controller.lights.SetActive(false);
		MagnetoSprite magnet = SceneParts.Sprite("Magnet", picture, 1024f, -600f, -55f, "magnet").gameObject.AddComponent<MagnetoSprite>();
		magnet.center = SceneParts.Make("MagnetCenter", magnet.transform, 0f, 0f, 0f).transform;
		magnet.magnetoCenter = SceneParts.Make("MagnetGrip", magnet.transform, 0f, 0f, 0f).transform;
		panel.magnet = magnet;

		// The prefabs ControllerGame copies: picture items, scenery, the prize, the miss penalty.
		GameObject kill = Host.Prefab("KillEffect");
		kill.AddComponent<tk2dSprite>().SetSprite("kill_effect");
		controller.killPrefab = kill;
		GameObject item = Host.Prefab("HiddenItem");
		HiddenObject itemObject = item.AddComponent<HiddenObject>();
		itemObject.sprite = item.AddComponent<tk2dSprite>();
		itemObject.killPrefab = kill;
		controller.hiddenObjectPrefab = item;
		controller.staticObjectPrefab = Host.Prefab("StaticItem");
		controller.staticObjectPrefab.AddComponent<tk2dSprite>();
		controller.prizeObjectPrefab = Host.Prefab("Prize");
		controller.prizeObjectPrefab.AddComponent<tk2dSprite>().SetSprite("prize");
		controller.prizeObjectPrefab.AddComponent<PrizeObject>();
		controller.taxesPrefab = Host.Prefab("Taxes");
		controller.taxesPrefab.AddComponent<tk2dTextMesh>().color = new Color(1f, 0f, 0f, 1f);
		// The slots: by image (1, 5), by silhouette (2, the image drawn black), by text (3), by
		// scrambled text (4).
		controller.hiddenObjectMode1Prefab = Slot("SlotImage", 200f, 120f, false);
		controller.hiddenObjectMode2Prefab = Slot("SlotSilhouette", 200f, 120f, false);
		controller.hiddenObjectMode2Prefab.GetComponent<tk2dSprite>().color = new Color(0f, 0f, 0f, 1f);
		controller.hiddenObjectMode3Prefab = Slot("SlotText", 300f, 70f, true);
		controller.hiddenObjectMode4Prefab = Slot("SlotScrambled", 300f, 70f, true);

		// The bottom panel, in front of the picture; its collider keeps touches from the picture.
		GameObject bottom = SceneParts.Make("BottomPanel", null, 0f, 0f, -30f);
		SceneParts.Box(bottom, 2048f, 200f).center = new Vector3(1024f, 100f, 0f);
		SceneParts.Sprite("BottomPanelBackground", bottom.transform, 1024f, 100f, 0f, "bottom_panel");
		Transform hud = bottom.transform;
		controller.bottomPanelParent = SceneParts.Make("Slots", hud, 564f, 0f, -1f).transform;
		SceneParts.Button("ButtonPause", hud, 80f, 100f, -1f, game, "OnCLickHome");
		controller.textTimer = SceneParts.Text("TextTimer", hud, 250f, 140f, -1f, "0:00");
		GameObject progress = SceneParts.Make("Progressor", hud, 180f, 60f, -1f);
		tk2dSlicedSprite bar = SceneParts.Make("ProgressBar", progress.transform, 0f, 0f, 0f).AddComponent<tk2dSlicedSprite>();
		bar.dimensions = new Vector2(0f, 24f);
		controller.progressor = progress.AddComponent<Progressor>();
		controller.progressor.progressor2 = bar;
		controller.progressor.Max = 150;

		// The cooldown hint: a press while it cools down slides the note in; otherwise it is used
		// and its eight pips grey out and light up again one by one.
		GameObject hint = SceneParts.Sprite("ButtonHint", hud, 430f, 100f, -1f, "hint").gameObject;
		SceneParts.Box(hint, 150f, 100f);
		ControllerHintButton hintButton = hint.AddComponent<ControllerHintButton>();
		hintButton.pipki = new tk2dSprite[8];
		for (int i = 0; i < 8; i++)
		{
			float angle = (90f - i * 45f) * Mathf.PI / 180f;
			hintButton.pipki[i] = SceneParts.Sprite("Pip" + (i + 1), hint.transform, 80f * Mathf.Cos(angle), 80f * Mathf.Sin(angle), -1f, "pipka-blue");
		}
		tk2dUIItem hintItem = hint.AddComponent<tk2dUIItem>();
		hintItem.sendMessageTarget = hint;
		hintItem.SendMessageOnDownMethodName = "ShowDialog";
		hintItem.SendMessageOnClickMethodName = "Use";
		hintButton.hintDialog = SceneParts.Make("HintNote", hud, 65f, 1080f, -50f);
		SceneParts.Sprite("HintNoteBackground", hintButton.hintDialog.transform, 300f, 150f, 0f, "hint_note");
		hintButton.hintShadow = SceneParts.Text("TextHintShadow", hintButton.hintDialog.transform, 303f, 147f, -1f, " ");
		hintButton.hintShadow.color = new Color(0f, 0f, 0f, 1f);
		hintButton.hintText = SceneParts.Text("TextHintNote", hintButton.hintDialog.transform, 300f, 150f, -2f, " ");

		// The dialogs, centred on the screen when shown, in front of everything else.
		Transform dialogs = SceneParts.Make("Dialogs", null, 1024f, 600f, 0f).transform;
		DialogBonus dialogBonus = SceneParts.DialogBonus(dialogs, -260f);
		InAppPurchases iap = SceneParts.Make("InAppPurchases", null, 0f, 0f, 0f).AddComponent<InAppPurchases>();
		iap.dialogBonus = dialogBonus;
		DialogMoney dialogMoney = SceneParts.DialogMoney(dialogs, -240f, iap);
		DialogMarketDetail dialogMarketDetail = SceneParts.DialogMarketDetail(dialogs, -220f, dialogMoney);
		DialogMarket dialogMarket = SceneParts.DialogMarket(dialogs, -200f, dialogMarketDetail);
		controller.dialogBonus = dialogBonus;
		controller.dialogMoney = dialogMoney;
		controller.dialogMarketDetail = dialogMarketDetail;
		controller.dialogMarket = dialogMarket;

		// The three hint items, each with its count from the store.
		ButtonHintLights lights = HintButton("ButtonHintLights", hud, 1650f).AddComponent<ButtonHintLights>();
		lights.textCount = SceneParts.Text("TextHintLightsCount", lights.transform, 50f, 35f, -1f, " ");
		lights.probka = SceneParts.Sprite("Probka", lights.transform, 0f, 40f, -1f, "probka").gameObject;
		lights.parent = lights.transform;
		lights.gameParent = picture;
		lights.controller = controller;
		lights.dialogMarket = dialogMarket;
		GameObject fairy = Host.Prefab("Fairy");
		LightsSprite fairySprite = fairy.AddComponent<LightsSprite>();
		fairySprite.sprite = fairy.AddComponent<tk2dSprite>();
		fairySprite.sprite.SetSprite("fairy");
		lights.lightsPrefab = fairy;
		lights.bombPrefab = Host.Prefab("FairyMark");
		lights.bombPrefab.AddComponent<tk2dSprite>().SetSprite("fairy_mark");

		ButtonHintMagneto magneto = HintButton("ButtonHintMagneto", hud, 1805f).AddComponent<ButtonHintMagneto>();
		magneto.textCount = SceneParts.Text("TextHintMagnetoCount", magneto.transform, 50f, 35f, -1f, " ");
		magneto.magneto = magnet;
		magneto.controller = controller;
		magneto.dialogMarket = dialogMarket;

		// The dynamite counts 3, 2, 1 in the middle of the screen, then every slot goes at once.
		ButtonHintDinamit dinamit = HintButton("ButtonHintDinamit", hud, 1960f).AddComponent<ButtonHintDinamit>();
		dinamit.textCount = SceneParts.Text("TextHintDinamitCount", dinamit.transform, 50f, 35f, -1f, " ");
		dinamit.controller = controller;
		dinamit.dialogMarket = dialogMarket;
		dinamit.timerParent = SceneParts.Make("BombCountdown", null, 1024f, 600f, -60f).transform;
		dinamit.timer1 = Digit("BombDigit1", "1");
		dinamit.timer2 = Digit("BombDigit2", "2");
		dinamit.timer3 = Digit("BombDigit3", "3");
		dinamit.explosionPrefab = Host.Prefab("Explosion");
		dinamit.explosionPrefab.AddComponent<tk2dSprite>().SetSprite("explosion");

		// The zoom buttons on the right edge work while held.
		ControllerZoom zoomIn = SceneParts.Button("ButtonZoomIn", null, 1975f, 700f, -30f, null, null).gameObject.AddComponent<ControllerZoom>();
		zoomIn.road = panel;
		zoomIn.ZoomIn = true;
		zoomIn.ZoomOut = false;
		ControllerZoom zoomOut = SceneParts.Button("ButtonZoomOut", null, 1975f, 560f, -30f, null, null).gameObject.AddComponent<ControllerZoom>();
		zoomOut.road = panel;
		zoomOut.ZoomIn = false;
		zoomOut.ZoomOut = true;

		// Coins and energy at the top left, read from the saved values (the retry and the store
		// compare against them); they take no touches.
		PanelMoney money = SceneParts.Sprite("PanelMoney", null, 160f, 1150f, -30f, "panel_money").gameObject.AddComponent<PanelMoney>();
		money.text = SceneParts.Text("TextMoney", money.transform, 20f, 0f, -1f, " ");
		PanelEnergy energy = SceneParts.Sprite("PanelEnergy", null, 460f, 1150f, -30f, "panel_energy").gameObject.AddComponent<PanelEnergy>();
		energy.text = SceneParts.Text("TextEnergy", energy.transform, 20f, 0f, -1f, " ");
		energy.timerPanel = SceneParts.Sprite("EnergyTimerPanel", energy.transform, 0f, 0f, 8f, "panel_timer").gameObject;
		energy.textTimer = SceneParts.Text("TextEnergyTimer", energy.timerPanel.transform, 0f, 0f, -1f, " ");

		DialogPaused paused = SceneParts.Dialog<DialogPaused>("DialogPaused", dialogs, -100f);
		Transform window = paused.window.transform;
		paused.controller = controller;
		paused.textTitle = SceneParts.Text("TextPausedTitle", window, 0f, 250f, -1f, " ");
		paused.text = SceneParts.Text("TextPaused", window, 0f, 100f, -1f, " ");
		paused.textButtonExit = LabelledButton("ButtonPausedExit", window, -200f, -200f, paused.gameObject, "ClickMenu");
		paused.textButtonContinue = LabelledButton("ButtonPausedContinue", window, 200f, -200f, paused.gameObject, "ClickContinue");
		controller.dialogPaused = paused;

		// Success: five stars that light up one by one, the bonuses, Continue to the map.
		DialogSuccess success = SceneParts.Dialog<DialogSuccess>("DialogSuccess", dialogs, -110f);
		window = success.window.transform;
		success.textTitle = SceneParts.Text("TextSuccessTitle", window, 0f, 350f, -1f, " ");
		success.stars = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			success.stars[i] = SceneParts.Sprite("Star" + (i + 1), window, (i - 2) * 150f, 200f, -1f, "star").gameObject;
			success.stars[i].SetActive(false);
		}
		success.textMoneyBonus = SceneParts.Text("TextSuccessMoney", window, -200f, 30f, -1f, " ");
		success.textBonus = SceneParts.Text("TextSuccessTimeBonus", window, -200f, -50f, -1f, " ");
		success.textExpBonus = SceneParts.Text("TextSuccessExp", window, 200f, 30f, -1f, " ");
		success.textButtonExit = LabelledButton("ButtonSuccessExit", window, 0f, -250f, success.gameObject, "ClickMenu");
		controller.dialogSuccess = success;

		// Time's up: the retry cost (a cost short in red opens the bank or the store), Exit, Try
		// again, whose label is also the colour of whether a retry is possible.
		DialogTimesUp timesUp = SceneParts.Dialog<DialogTimesUp>("DialogTimesUp", dialogs, -120f);
		window = timesUp.window.transform;
		timesUp.dialogMoney = dialogMoney;
		timesUp.dialogMarket = dialogMarket;
		timesUp.textTitle = SceneParts.Text("TextTimesUpTitle", window, 0f, 350f, -1f, " ");
		timesUp.textMessage = SceneParts.Text("TextTimesUpMessage", window, 0f, 220f, -1f, " ");
		timesUp.textMoneyRequired = LabelledButton("ButtonTimesUpMoney", window, -200f, 50f, timesUp.gameObject, "OnClickMoney");
		timesUp.textEnergyRequired = LabelledButton("ButtonTimesUpEnergy", window, 200f, 50f, timesUp.gameObject, "OnClickEnergy");
		timesUp.textButtonExit = LabelledButton("ButtonTimesUpExit", window, -200f, -250f, timesUp.gameObject, "ClickMenu");
		timesUp.textButtonAgain = LabelledButton("ButtonTimesUpAgain", window, 200f, -250f, timesUp.gameObject, "ClickPlayAgain");
		timesUp.textPlay = timesUp.textButtonAgain;
		controller.dialogTimesUp = timesUp;

		Toast toast = SceneParts.Make("Toast", null, 0f, 0f, 0f).AddComponent<Toast>();
		toast.prefab = Host.Prefab("ToastNote");
		ToastSprite note = toast.prefab.AddComponent<ToastSprite>();
		note.sprite = SceneParts.Sprite("ToastBackground", toast.prefab.transform, 0f, 0f, 0f, "toast");
		note.textSprite = SceneParts.Text("ToastText", toast.prefab.transform, 0f, 0f, -1f, " ");
		SceneParts.Make("EffectCreator", null, 0f, 0f, 0f).AddComponent<EffectCreator>();
	}

	/// <summary>
	/// A button of a dialog with its label (TextX for ButtonX), which the dialog fills in.
	/// </summary>
	private static tk2dTextMesh LabelledButton(string name, Transform parent, float x, float y, GameObject target, string message)
	{
		tk2dButton button = SceneParts.Button(name, parent, x, y, -1f, target, message);
		return SceneParts.Text("Text" + name.Substring("Button".Length), button.transform, 0f, 0f, -1f, " ");
	}

	/// <summary>
	/// A hint item of the bottom panel: its button sends OnClick to the hint on the same object.
	/// </summary>
	private static GameObject HintButton(string name, Transform parent, float x)
	{
		tk2dButton button = SceneParts.Button(name, parent, x, 100f, -1f, null, "OnClick");
		button.targetObject = button.gameObject;
		return button.gameObject;
	}

	/// <summary>
	/// A slot of the bottom panel: the item's thumbnail, or its name for the text modes. Its
	/// button reaches HiddenObject.OnClick only in debug select, where ControllerGame enables the
	/// collider.
	/// </summary>
	private static GameObject Slot(string name, float width, float height, bool text)
	{
		GameObject slot = Host.Prefab(name);
		HiddenObject ho = slot.AddComponent<HiddenObject>();
		ho.sprite = slot.AddComponent<tk2dSprite>();
		if (text)
		{
			ho.sprite.SetSprite("slot_text");
			ho.textName = SceneParts.Text("SlotName", slot.transform, 0f, 0f, -1f, " ");
		}
		ho.textNumber = SceneParts.Text("SlotNumber", slot.transform, 20f - width / 2f, height / 2f - 20f, -2f, string.Empty);
		SceneParts.Box(slot, width, height).enabled = false;
		tk2dButton button = slot.AddComponent<tk2dButton>();
		button.targetObject = slot;
		button.messageName = "OnClick";
		return slot;
	}

	/// <summary>
	/// A countdown digit of the dynamite, which fades out once shown.
	/// </summary>
	private static GameObject Digit(string name, string digit)
	{
		GameObject go = Host.Prefab(name);
		go.AddComponent<tk2dTextMesh>().text = digit;
		go.AddComponent<BombTimer>();
		return go;
	}
}
