using UnityEngine;

/// <summary>
/// The pieces the scene builders (SceneMenu, SceneLoading, SceneGame, SceneMiniGames) make their
/// scenes of, as the editor would: objects placed under a parent, blank sprites, text meshes,
/// buttons that send a message to their target, and dialogs that start away from the centre.
/// </summary>
public class SceneParts
{
	/// <summary>
	/// A new object under parent (or at the top when parent is null) at the given local position.
	/// </summary>
	public static GameObject Make(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// A box collider of the given size, the hit area for touches and raycasts.
	/// </summary>
	public static BoxCollider Box(GameObject go, float width, float height)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1f);
		return box;
	}

	/// <summary>
	/// A sprite with no art: only its name is kept.
	/// </summary>
	public static tk2dSprite Sprite(string name, Transform parent, float x, float y, float z, string sprite)
	{
		tk2dSprite component = Make(name, parent, x, y, z).AddComponent<tk2dSprite>();
		component.SetSprite(sprite);
		return component;
	}

	public static tk2dTextMesh Text(string name, Transform parent, float x, float y, float z, string text)
	{
		tk2dTextMesh component = Make(name, parent, x, y, z).AddComponent<tk2dTextMesh>();
		component.text = text;
		return component;
	}

	/// <summary>
	/// A button that sends message to target when pressed.
	/// </summary>
	public static tk2dButton Button(string name, Transform parent, float x, float y, float z, GameObject target, string message)
	{
		GameObject go = Sprite(name, parent, x, y, z, name).gameObject;
		Box(go, 150f, 100f);
		tk2dButton button = go.AddComponent<tk2dButton>();
		button.targetObject = target;
		button.messageName = message;
		return button;
	}

	/// <summary>
	/// A dialog as the saved scene holds it: active, away from the centre (Show moves it there),
	/// with a window that the show tween scales and a full-screen collider that keeps touches
	/// from what lies below.
	/// </summary>
	public static T Dialog<T>(string name, Transform parent, float z) where T : Dialog
	{
		GameObject go = Make(name, parent, 0f, 3000f, z);
		Box(go, 2048f, 1200f);
		T dialog = go.AddComponent<T>();
		dialog.window = Make("Window", go.transform, 0f, 0f, -1f);
		Sprite("Background", dialog.window.transform, 0f, 0f, 0f, "dialog_background");
		return dialog;
	}

	/// <summary>
	/// A ControllerCommonDialog as the mini-game scenes hold it: centred, in front at z, with a
	/// full-screen collider that keeps touches from what lies below, a window that Show scales in,
	/// and inactive until Show.
	/// </summary>
	public static ControllerCommonDialog CommonDialog(string name, Transform parent, float z)
	{
		GameObject go = Make(name, parent, 0f, 0f, z);
		Box(go, 2048f, 1200f);
		ControllerCommonDialog dialog = go.AddComponent<ControllerCommonDialog>();
		dialog.window = Make("Window", go.transform, 0f, 0f, -1f);
		Sprite("Background", dialog.window.transform, 0f, 0f, 0f, "dialog_background");
		go.SetActive(false);
		return dialog;
	}

	/// <summary>
	/// The reward dialog (DialogBonus): title, message, count and Ok, over seven icons (the six
	/// store items and the coins) that start hidden until Prepare lights one.
	/// </summary>
	public static DialogBonus DialogBonus(Transform parent, float z)
	{
		DialogBonus dialog = Dialog<DialogBonus>("DialogBonus", parent, z);
		Transform window = dialog.window.transform;
		dialog.textTitle = Text("TextBonusTitle", window, 0f, 300f, -1f, " ");
		dialog.textMessage = Text("TextBonusMessage", window, 0f, 180f, -1f, " ");
		dialog.textCount = Text("TextBonusCount", window, 150f, 0f, -1f, " ");
		dialog.icons = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			dialog.icons[i] = Sprite("BonusIcon" + (i + 1), window, -150f, 0f, -1f, (i < 6) ? ("market_" + (i + 1)) : "coins").gameObject;
			dialog.icons[i].SetActive(false);
		}
		tk2dButton ok = Button("ButtonBonusOk", window, 0f, -250f, -1f, dialog.gameObject, "OnClickClose");
		dialog.textOk = Text("TextBonusOk", ok.transform, 0f, 0f, -1f, " ");
		return dialog;
	}

	/// <summary>
	/// The bank (DialogMoney). Its window carries the sprite it switches between "fon 3" (the
	/// billing panel) and "fon 8" (the banked-coins panel). The IAP panel: the free daily bonus,
	/// four coin packs and the rate-us reward; the free panel: the banked coins and Collect.
	/// </summary>
	public static DialogMoney DialogMoney(Transform parent, float z, InAppPurchases iap)
	{
		DialogMoney dialog = Dialog<DialogMoney>("DialogMoney", parent, z);
		dialog.window.AddComponent<tk2dSprite>().SetSprite("fon 8");
		dialog.iap = iap;
		GameObject target = dialog.gameObject;
		Transform window = dialog.window.transform;
		Button("ButtonMoneyClose", window, 800f, 450f, -2f, target, "OnClickClose");

		dialog.IAPPanel = Make("IAPPanel", window, 0f, 0f, -1f);
		Transform panel = dialog.IAPPanel.transform;
		dialog.textTitle = Text("TextMoneyTitle", panel, 0f, 450f, -1f, " ");
		dialog.textPrice1 = Text("TextMoneyPrice1", panel, -300f, 300f, -1f, " ");
		dialog.textFree = Text("TextMoneyFree", panel, 100f, 300f, -1f, " ");
		tk2dButton free = Button("ButtonMoneyFree", panel, 400f, 300f, -1f, target, "OnClickFree");
		dialog.textGetFree = Text("TextMoneyGetFree", free.transform, 0f, 0f, -1f, " ");
		tk2dTextMesh[] prices = new tk2dTextMesh[4];
		tk2dTextMesh[] moneys = new tk2dTextMesh[4];
		for (int i = 0; i < 4; i++)
		{
			float y = 150f - i * 150f;
			prices[i] = Text("TextMoneyPrice" + (i + 2), panel, -300f, y, -1f, " ");
			tk2dButton buy = Button("ButtonMoneyBuy" + (i + 1), panel, 400f, y, -1f, target, "OnClick" + (i + 1));
			moneys[i] = Text("TextMoneyBuy" + (i + 1), buy.transform, 0f, 0f, -1f, " ");
		}
		dialog.textPrice2 = prices[0];
		dialog.textPrice3 = prices[1];
		dialog.textPrice4 = prices[2];
		dialog.textPrice5 = prices[3];
		dialog.textMoney1 = moneys[0];
		dialog.textMoney2 = moneys[1];
		dialog.textMoney3 = moneys[2];
		dialog.textMoney4 = moneys[3];
		dialog.RatePanel = Make("RatePanel", panel, 0f, -450f, 0f);
		dialog.textRateUs = Text("TextMoneyRateUs", dialog.RatePanel.transform, -300f, 0f, -1f, " ");
		Button("ButtonMoneyRate", dialog.RatePanel.transform, 400f, 0f, -1f, target, "RateUs");

		dialog.FreePanel = Make("FreePanel", window, 0f, 0f, -1f);
		panel = dialog.FreePanel.transform;
		dialog.textTitleFree = Text("TextMoneyTitleFree", panel, 0f, 300f, -1f, " ");
		dialog.textMessageFree = Text("TextMoneyMessageFree", panel, 0f, 150f, -1f, " ");
		dialog.textCollected = Text("TextMoneyCollected", panel, 0f, 0f, -1f, "0");
		tk2dButton collect = Button("ButtonMoneyCollect", panel, 0f, -200f, -1f, target, "OnClickWithdraw");
		dialog.buttonCollect = collect.gameObject;
		dialog.textButtonFree = Text("TextMoneyCollect", collect.transform, 0f, 0f, -1f, " ");
		return dialog;
	}

	/// <summary>
	/// A store item's page (DialogMarketDetail): name, picture, about, effect, price and count;
	/// Use and Buy for items 1-3, a centred Buy for 4-6; the "not enough coins" note starts hidden.
	/// </summary>
	public static DialogMarketDetail DialogMarketDetail(Transform parent, float z, DialogMoney money)
	{
		DialogMarketDetail dialog = Dialog<DialogMarketDetail>("DialogMarketDetail", parent, z);
		dialog.dialogMoney = money;
		GameObject target = dialog.gameObject;
		Transform window = dialog.window.transform;
		dialog.titleText = Text("TextDetailTitle", window, 0f, 400f, -1f, " ");
		dialog.itemSprite = Sprite("DetailItem", window, -400f, 100f, -1f, "market_1");
		dialog.light = Sprite("DetailLight", window, -400f, 100f, -2f, "market_light").gameObject;
		dialog.aboutText = Text("TextDetailAbout", window, 200f, 250f, -1f, " ");
		dialog.effectText = Text("TextDetailEffect", window, 200f, 150f, -1f, " ");
		dialog.textPrice = Text("TextDetailPrice", window, 200f, 50f, -1f, " ");
		dialog.priceText = Text("TextDetailPriceValue", window, 200f, 0f, -1f, " ");
		dialog.textYouHave = Text("TextDetailYouHave", window, 200f, -50f, -1f, " ");
		dialog.countText = Text("TextDetailCount", window, 200f, -100f, -1f, " ");
		tk2dButton use = Button("ButtonDetailUse", window, -200f, -300f, -1f, target, "OnClickUse");
		dialog.buttonUse = use.gameObject;
		dialog.useText = Text("TextDetailUse", use.transform, 0f, 0f, -1f, " ");
		tk2dButton buy = Button("ButtonDetailBuy", window, 200f, -300f, -1f, target, "OnClickBuy");
		dialog.buttonBuy = buy.gameObject;
		dialog.buyText = Text("TextDetailBuy", buy.transform, 0f, 0f, -1f, " ");
		tk2dButton buyCenter = Button("ButtonDetailBuyCenter", window, 0f, -300f, -1f, target, "OnClickBuy");
		dialog.buttonBuyCenter = buyCenter.gameObject;
		dialog.buyCenterText = Text("TextDetailBuyCenter", buyCenter.transform, 0f, 0f, -1f, " ");
		Button("ButtonDetailClose", window, 700f, 400f, -1f, target, "OnClickClose");
		dialog.textDisabled = Make("DetailNotEnough", window, 0f, -180f, -3f);
		Sprite("DetailNotEnoughBackground", dialog.textDisabled.transform, 0f, 0f, 0f, "toast");
		dialog.textError = Text("TextDetailError", dialog.textDisabled.transform, 0f, 0f, -1f, " ");
		dialog.textDisabled.SetActive(false);
		return dialog;
	}

	/// <summary>
	/// The store (DialogMarket): six items in two rows, each a button with its picture, count and
	/// help text; the fairy's item (4) has its light.
	/// </summary>
	public static DialogMarket DialogMarket(Transform parent, float z, DialogMarketDetail detail)
	{
		DialogMarket dialog = Dialog<DialogMarket>("DialogMarket", parent, z);
		dialog.dialogMarketDetail = detail;
		GameObject target = dialog.gameObject;
		Transform window = dialog.window.transform;
		dialog.textTitle = Text("TextMarketTitle", window, 0f, 450f, -1f, " ");
		Button("ButtonMarketClose", window, 800f, 450f, -1f, target, "OnClickClose");
		tk2dSprite[] sprites = new tk2dSprite[6];
		tk2dTextMesh[] helps = new tk2dTextMesh[6];
		tk2dTextMesh[] counts = new tk2dTextMesh[6];
		for (int i = 0; i < 6; i++)
		{
			float x = (i % 3 - 1) * 550f;
			float y = (i < 3) ? 200f : -200f;
			tk2dButton item = Button("ButtonMarketItem" + (i + 1), window, x, y, -1f, target, "OnClick" + (i + 1));
			sprites[i] = item.GetComponent<tk2dSprite>();
			sprites[i].SetSprite("market_" + (i + 1));
			counts[i] = Text("TextMarketCount" + (i + 1), item.transform, 60f, 40f, -1f, " ");
			helps[i] = Text("TextMarketHelp" + (i + 1), window, x, y - 120f, -1f, " ");
		}
		dialog.light = Sprite("MarketLight", sprites[3].transform, 0f, 0f, -2f, "market_light");
		dialog.sprite1 = sprites[0];
		dialog.sprite2 = sprites[1];
		dialog.sprite3 = sprites[2];
		dialog.sprite4 = sprites[3];
		dialog.sprite5 = sprites[4];
		dialog.sprite6 = sprites[5];
		dialog.text1 = counts[0];
		dialog.text2 = counts[1];
		dialog.text3 = counts[2];
		dialog.text4 = counts[3];
		dialog.text5 = counts[4];
		dialog.text6 = counts[5];
		dialog.textHelp1 = helps[0];
		dialog.textHelp2 = helps[1];
		dialog.textHelp3 = helps[2];
		dialog.textHelp4 = helps[3];
		dialog.textHelp5 = helps[4];
		dialog.textHelp6 = helps[5];
		return dialog;
	}
}
