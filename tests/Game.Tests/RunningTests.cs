/*
 * Drives whole scenes through the test host inherited from Play and checks the services that
 * outlive a single scene, plus the map's menus, dialogs and animated decorations. Each test loads
 * scenes, taps, clicks and steps simulated time, then reads the host's log, PlayerPrefs, static
 * fields and object transforms. The helpers at the end count exact log lines, read private fields
 * by reflection and turn an object's pose and sprite into a comparable string. Tests that change
 * static or global state (billing, device type, temp files) put it back in finally blocks so later
 * tests start clean.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// What keeps running across the scenes (music, sound, analytics, ads, purchases, the device bridge,
/// downloads, the level generator) and the pieces and decorations of the screens, as the program
/// joins them.
/// </summary>
public class RunningTests : Play
{
	/// <summary>
	/// Prefix shared by every logged call on the activity class, so a check only appends the method
	/// and its arguments.
	/// </summary>
	private const string Activity = "AndroidJavaClass com.brinerel.unity3d.MainActivityUnity.";

	[Fact]
	public void MusicCrossfadesFromLobbyToLoadingToGameAndStaysOffWhenOff()
	{
		// The lobby track is expected at full volume as soon as the menu is up.
		Load("SceneMenu");
		MusicManager music = Find<MusicManager>("MusicManager");
		AudioSource lobby = (AudioSource)Field(music, "lobbyAudioSource");
		AudioSource loading = (AudioSource)Field(music, "loadingAudioSource");
		AudioSource[] tracks = (AudioSource[])Field(music, "musicAudioSource");
		Assert.True(lobby.isPlaying);
		Assert.Equal(1f, lobby.volume);

		// SceneLoading reads the level to open from this static, so it is set before the load.
		ExchangeData.level = new LevelData { levelNo = 1, side = 1, mode = 1 };
		Load("SceneLoading");
		Assert.Same(music, Find<MusicManager>("MusicManager"));
		Assert.True(loading.isPlaying);
		// Half a second brings the loading track to full volume and stops the lobby track; four
		// more seconds move on to SceneGame.
		Host.Step(0.5f);
		Assert.Equal(1f, loading.volume);
		Assert.False(lobby.isPlaying);
		Host.Step(4f);
		Assert.Equal("SceneGame", Application.loadedLevelName);
		// Exactly one of the game tracks plays, and at full volume.
		Assert.Single(tracks, track => track.isPlaying && track.volume == 1f);
		Assert.False(loading.isPlaying);

		// Back on the map the lobby comes in and the game track goes; then music off.
		Load("SceneMenu");
		Host.Step(0.5f);
		Assert.True(lobby.isPlaying);
		Assert.DoesNotContain(tracks, track => track.isPlaying);
		Click("ButtonMenu");
		Click("ButtonOptions");
		Click("ButtonOptionsMusic");
		// The default of 1 makes this check fail if the click never wrote the pref.
		Assert.Equal(0, PlayerPrefs.GetInt("pref_music", 1));
		Host.Step(0.5f);
		Assert.False(lobby.isPlaying);
		Load("SceneLoading");
		// With music off, a later loading screen stays silent as well.
		Assert.False(loading.isPlaying);
	}

	[Fact]
	public void SoundManagerServesEveryScenePlayingWhileSoundIsOn()
	{
		// The pref is set before the first load, then changed and followed by Restart before the
		// next load; only after that is sound reported on.
		PlayerPrefs.SetInt("pref_sound", 0);
		Load("SceneMenu");
		Assert.False(SoundManager.soundEnabled);
		PlayerPrefs.SetInt("pref_sound", 1);
		Restart();
		Load("SceneMenu");
		Assert.True(SoundManager.soundEnabled);
		GameObject sound = Host.Find("SoundManager");
		Assert.NotNull(sound.GetComponent<AudioSource>());

		// The round has no manager of its own: the map's plays its clicks, finds and misses.
		ExchangeData.level = new LevelData { levelNo = 1, side = 1, mode = 1, index = 1 };
		Load("SceneGame");
		// The round's scene reuses the very object kept from the menu.
		Assert.Same(sound, Host.Find("SoundManager"));
		// The stand-in keeps no trace of a one-shot: these only show the calls reach it unharmed.
		Host.Tap(1024f, 1190f);
		Click("ButtonPause");
		Click("ButtonPausedContinue");
	}

	[Fact]
	public void AnalyticsLogInstallOnceAndLaunchEachStart()
	{
		Load("SceneMenu");
		Load("SceneMenu");
		// Two loads in one start still give a single install event, a single launch and a single
		// session.
		Assert.Equal(1, Count("Flurry: event APP_INSTALLS"));
		Assert.Equal(1, Count("Flurry: event APP_LAUNCHES"));
		Assert.Equal(1, Count("Flurry: session started"));
		Restart();
		Load("SceneMenu");
		// After Restart the install stays at 1 while launches climb to 2.
		Assert.Equal(1, Count("Flurry: event APP_INSTALLS"));
		Assert.Equal(2, Count("Flurry: event APP_LAUNCHES"));
	}

	[Fact]
	public void AdsShowTheBannerAndEveryFourthRequestAnInterstitial()
	{
		// The static request counter and the loaded flag are reset so the count of four starts
		// from zero whatever earlier tests did.
		AmazonAdsController.REQUEST_COUNT = 0;
		AmazonAds.current.InterstitialLoaded = false;
		Load("SceneMenu");
		Assert.Contains("AmazonAds: Init", log);
		AmazonAdsController.ShowBanner();
		Assert.Equal("AmazonAds: banner shown", log[log.Count - 1]);
		AmazonAdsController.HideBanner();
		Assert.Equal("AmazonAds: banner hidden", log[log.Count - 1]);

		// Kept across loads; the interstitial loaded event comes back to it.
		Load("SceneLoading");
		// Each call adds one request; only the fourth call, with i = 4, also shows one.
		for (int i = 1; i <= 4; i++)
		{
			AmazonAdsController.ShowFullscreenAds();
			Assert.Equal(i, Count("AmazonAds: interstitial requested"));
			Assert.Equal(i == 4 ? 1 : 0, Count("AmazonAds: interstitial shown"));
		}
	}

	[Fact]
	public void PurchasesGrantNothingUnpaidAndAConsumedOneGivesItsCoins()
	{
		Load("SceneMenu");
		// The device type is static, so it is kept here and restored in finally.
		string device = AFServerLib.DEVICE_TYPE;
		try
		{
			AFServerLib.DEVICE_TYPE = AFServerLib.GOOGLE;
			Billing.TestSetSupported(true);
			int money = PlayerPrefs.GetInt("current_money", 100);
			DialogBonus bonus = Find<GameController>("GameController").dialogBonus;
			Click("ButtonBank");
			Assert.Equal("$2.99", Find<tk2dTextMesh>("TextMoneyBuy3").text);
			// The first purchase is not paid: the log records it, coins stay as they were and no
			// bonus dialog opens.
			Click("ButtonMoneyBuy3");
			Assert.Contains("Billing: purchase of " + Constants.SKUS[2] + " not paid", log);
			Assert.Equal(money, PlayerPrefs.GetInt("current_money", 100));
			Assert.False(bonus.isVisible);

			Billing.TestPurchase(Constants.SKUS[2]);
			Click("ButtonBank");
			Click("ButtonMoneyBuy3");
			// Once the SKU is paid, the same button adds 250000 coins, e.g. 100 becomes 250100,
			// shows "+250,000" in the bonus dialog and updates the money panel through
			// PanelMoney.Format.
			Assert.Equal(money + 250000, PlayerPrefs.GetInt("current_money", 0));
			Assert.True(bonus.isVisible);
			Assert.Equal("+250,000", Find<tk2dTextMesh>("TextBonusCount").text);
			Assert.Equal(PanelMoney.Format(money + 250000), Find<tk2dTextMesh>("MoneyText").text);
		}
		finally
		{
			// Restores billing and device type even when an assert fails, so other tests don't
			// inherit them.
			Billing.TestReset();
			AFServerLib.DEVICE_TYPE = device;
		}
	}

	[Fact]
	public void DeviceBridgeCallsTheAndroidSide()
	{
		Load("SceneMenu");
		Load("SceneMenu");
		// Loading the menu twice still runs init and addShelf only once.
		Assert.Equal(1, Count(Activity + "init()"));
		Assert.Equal(1, Count(Activity + "addShelf(True, True, True, False)"));
		Assert.Equal(1, Count("AndroidJavaClass com.brinerel.unitymessaging.UnityMessaging.initCrittercism(YOUR_CRITTERCISM_APP_ID)"));
		Click("ButtonMenu");
		Click("ButtonMoreGames");
		Assert.Contains(Activity + "openMoreGames()", log);
		// The bank's Rate us (its button shows with Google billing only) opens the details page.
		Find<DialogMoney>("DialogMoney").RateUs();
		// The empty first argument is part of the logged call as produced.
		Assert.Contains(Activity + "openDetails(, com.example.hocavemen)", log);
	}

	[Fact]
	public void TextureLoaderSendsTheImageAndGamesListKeepsFindsAndShuffles()
	{
		Load("SceneMenu");
		string file = Path.Combine(Path.GetTempPath(), "icon-" + Guid.NewGuid() + ".png");
		// Only the few bytes the loader needs are written; the asserts expect a 64 by 32 texture
		// from them.
		File.WriteAllBytes(file, new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 64, 0, 0, 0, 32, 8, 6, 0, 0, 0 });
		try
		{
			Receiver receiver = new GameObject("Receiver").AddComponent<Receiver>();
			TextureLoaderCo loader = Find<TextureLoaderCo>("Services");
			loader.LoadTexture(new Uri(file).AbsoluteUri, receiver.gameObject, "OnComplete");
			// A path that doesn't exist must send nothing, so one result is expected for two
			// requests.
			loader.LoadTexture(file + ".missing", receiver.gameObject, "OnComplete");
			// 1.5 s of simulated time lets both loads finish before the checks.
			Host.Step(1.5f);
			Assert.Single(receiver.received);
			// The result carries the requested URI as its name, so the receiver can tell its
			// requests apart.
			Assert.Equal(new Uri(file).AbsoluteUri, receiver.received[0].name);
			Assert.Equal(64, receiver.received[0].texture.width);
			Assert.Equal(32, receiver.received[0].texture.height);
			Assert.Equal(TextureWrapMode.Clamp, receiver.received[0].texture.wrapMode);
		}
		finally
		{
			File.Delete(file);
		}

		// Cleared, the list takes games again.
		HiddenObjectGame.Clear();
		string[] names = { "Cave", "Castle", "Ship", "Train" };
		foreach (string name in names)
		{
			HiddenObjectGame.Add(new HiddenObjectGame(name, "http://x/" + name, "com.x." + name, "1", "$1", true, name == "Ship"));
		}
		// Lookup by name works before the shuffle for any entry, including Ship; an unknown name
		// gives null.
		Assert.Equal("com.x.Ship", HiddenObjectGame.GetGameByName("Ship").package_name);
		Assert.Null(HiddenObjectGame.GetGameByName("Boat"));
		// Shuffle leaves three entries: the one built with true as its last argument (Ship) is the
		// one not among them, as the sorted names show; an index past the end gives null rather
		// than throwing.
		HiddenObjectGame.Shuffle();
		Assert.Equal(3, HiddenObjectGame.Size());
		Assert.Null(HiddenObjectGame.Get(3));
		List<string> shuffled = new List<string> { HiddenObjectGame.Get(0).name, HiddenObjectGame.Get(1).name, HiddenObjectGame.Get(2).name };
		shuffled.Sort();
		Assert.Equal(new List<string> { "Castle", "Cave", "Train" }, shuffled);
	}

	[Fact]
	public void LevelGeneratorWritesALevelClassFromEachMapAndText()
	{
		string dir = Path.Combine(Path.GetTempPath(), "levels-" + Guid.NewGuid());
		Directory.CreateDirectory(Path.Combine(dir, "maps"));
		Directory.CreateDirectory(Path.Combine(dir, "texts"));
		Directory.CreateDirectory(Path.Combine(dir, "levels"));
		try
		{
			// Each of 30 levels gets a map and a text file of Item.COUNT lines; for n = 7 and i =
			// 0 the lines are "0 70 500 0.5 1.25" and "1 red "apple" 7".
			for (int n = 1; n <= 30; n++)
			{
				string[] map = new string[Item.COUNT];
				string[] text = new string[Item.COUNT];
				for (int i = 0; i < Item.COUNT; i++)
				{
					map[i] = i + " " + (n * 10 + i) + " " + (500 - i) + " 0.5 1.25";
					text[i] = (i + 1) + " red \"apple\" " + n;
				}
				File.WriteAllLines(Path.Combine(dir, "maps", n + ".dat"), map);
				File.WriteAllLines(Path.Combine(dir, "texts", n + ".dat"), text);
			}
			// A longer file from an earlier run is overwritten whole.
			File.WriteAllText(Path.Combine(dir, "levels", "SecretPlaceLevel7.cs"), new string('x', 20000));
			LevelGenerator generator = new GameObject("LevelGenerator").AddComponent<LevelGenerator>();
			// The private path field is set by reflection before the first frame, when the
			// generator does its work.
			typeof(LevelGenerator).GetField("path", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(generator, dir);
			Host.Frame();

			Assert.Equal(30, Directory.GetFiles(Path.Combine(dir, "levels")).Length);
			string code = File.ReadAllText(Path.Combine(dir, "levels", "SecretPlaceLevel7.cs"));
			Assert.Contains("public class SecretPlaceLevel7 : Level", code);
			Assert.Contains("\t\tnumber = 7;", code);
			// The map's leading index and the text's leading number are dropped, the quotes
			// escaped; i = 49 gives 7*10+49 = 119 and 500-49 = 451.
			Assert.Contains("\t\titems[0] = new Item (70, 500, 0.5f, 1.25, \"red \\\"apple\\\" 7\");", code);
			Assert.Contains("\t\titems[49] = new Item (119, 451, 0.5f, 1.25, \"red \\\"apple\\\" 7\");", code);
			Assert.EndsWith("\t}" + Environment.NewLine + "}" + Environment.NewLine, code);
		}
		finally
		{
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void ToastsInfoDialogsShelfMenuAndHelpPages()
	{
		Load("SceneMenu");
		// A toast under the tapped panel, gone after its 3 s.
		Click("PanelExperience");
		tk2dTextMesh toast = Find<tk2dTextMesh>("ToastText");
		Assert.Contains("130", toast.text);
		Host.Step(3f);
		// Unity's == reports a destroyed object as null, while Assert.Null checks the reference,
		// so this form is used.
		Assert.True(toast == null, "the toast stayed");

		// DialogInfo closes itself after 3 s; DialogInfoPanel opens and closes from anywhere.
		DialogInfo info = Host.Find("DialogInfo").GetComponent<DialogInfo>();
		info.Show();
		// Still visible at 2.5 s, gone by 3.5 s.
		Host.Step(2.5f);
		Assert.True(info.isVisible);
		Host.Step(1f);
		Assert.False(info.isVisible);
		DialogInfoPanel panel = Find<DialogInfoPanel>("DialogInfoPanel");
		DialogInfoPanel.ShowStatic();
		Assert.True(panel.isVisible);
		DialogInfoPanel.HideStatic();
		Assert.False(panel.isVisible);
		// A dialog with no window of its own shows too.
		Dialog bare = new GameObject("Bare").AddComponent<Dialog>();
		bare.Show();
		Assert.True(bare.isVisible);

		// The top shelf: a tap pulls it down, a drag up pushes it back.
		Transform shelf = Host.Find("TopShelf").transform;
		// A tap and then a drag upward, each followed by a second to settle; precision 0 compares
		// rounded positions.
		Host.Tap(1024f, 1030f);
		Host.Step(1f);
		Assert.Equal(TopShelf.OPENED_Y, shelf.position.y, 0);
		Host.Drag(1024f, 850f, 1024f, 1000f);
		Host.Step(1f);
		Assert.Equal(TopShelf.CLOSED_Y, shelf.position.y, 0);

		// The Align layouts set a sprite's half width, scaled to the screen, from their edge.
		tk2dSpriteCollectionData art = new GameObject("Art").AddComponent<tk2dSpriteCollectionData>();
		art.spriteDefinitions = new[] { new tk2dSpriteDefinition { name = "panel", size = new Vector2(400f, 100f) } };
		tk2dSprite left = new GameObject("Left").AddComponent<tk2dSprite>();
		left.SetSprite(art, "panel");
		left.gameObject.AddComponent<AlignLeft>();
		tk2dSprite right = new GameObject("Right").AddComponent<tk2dSprite>();
		right.SetSprite(art, "panel");
		right.gameObject.AddComponent<AlignRight>();
		Host.Frame();
		// Half of the 400-wide sprite, 200, scaled: 200*1200*600/(2048*1024) is about 68.7, so the
		// right one sits near 531.3.
		float half = 200f * 1200f * 600f / (2048f * 1024f);
		Assert.Equal(half, left.transform.localPosition.x, 1);
		Assert.Equal(600f - half, right.transform.localPosition.x, 1);

		// The menu button slides the closed panel out and the opened one in.
		Vector3 closed = Host.Find("MenuOpened").transform.localPosition;
		Click("ButtonMenu");
		Host.Step(0.2f);
		Vector3 opened = Host.Find("MenuOpened").transform.localPosition;
		// After 0.2 s the opened panel is 250 units left of and 250 below where it started.
		Assert.Equal(closed.x - 250f, opened.x, 1);
		Assert.Equal(closed.y - 250f, opened.y, 1);

		// The help pages: a tab shows its page alone.
		Click("ButtonOptions");
		Click("ButtonOptionsHelp");
		Click("ButtonHelpPage2");
		Assert.NotNull(Host.Find("HelpPage2"));
		Assert.Null(Host.Find("HelpPage1"));
	}

	[Fact]
	public void DecorationsOfTheMapAnimateAndAFishDartsWhenTapped()
	{
		Load("SceneMenu");
		string[] names = { "Fish1", "Butterfly1", "Firefly1", "Tumbleweed", "TumbleweedPath", "Torch1", "Cloud1", "Signpost", "Sun", "Stone", "Bird", "Pumpkin" };
		List<GameObject> moving = new List<GameObject>();
		foreach (string name in names)
		{
			moving.Add(Host.Find(name));
		}
		// Every Mechanism on the map must move as well as the named decorations.
		moving.AddRange(Host.All().FindAll(go => go.GetComponent<Mechanism>() != null));
		Dictionary<GameObject, string> start = new Dictionary<GameObject, string>();
		foreach (GameObject go in moving)
		{
			start[go] = State(go);
		}
		HashSet<GameObject> moved = new HashSet<GameObject>();
		bool lightning = false;
		bool sparkle = false;
		// The signpost swings out to 10 degrees and back again.
		Transform sign = Host.Find("Signpost").transform;
		bool swung = false;
		bool back = false;
		// 27 one-second steps leave room for slow cycles; each flag only needs to become true
		// once.
		for (int second = 0; second < 27; second++)
		{
			Host.Step(1f);
			moved.UnionWith(moving.FindAll(go => State(go) != start[go]));
			lightning |= Host.Find("Light(Clone)") != null;
			sparkle |= Host.Find("StoreSparkle1") == null;
			swung |= Mathf.Abs(sign.eulerAngles.z - 10f) < 0.5f;
			// Back counts only after the 10-degree swing, so a sign that never moved doesn't pass.
			back |= swung && sign.eulerAngles.z < 0.5f;
		}
		Assert.True(back, "the signpost did not swing back");
		Assert.True(lightning, "no lightning");
		Assert.True(sparkle, "the store's sparkles do not blink");
		// Names of decorations whose state never changed, so a failure lists them.
		Assert.Empty(moving.FindAll(go => !moved.Contains(go)).ConvertAll(go => go.name));

		// Dragged into view, a tapped fish darts for half a second.
		Host.Drag(1500f, 600f, 500f, 600f);
		Fish fish = Find<Fish>("Fish1");
		Vector3 before = fish.transform.position;
		Click("Fish1");
		Assert.True(Vector3.Distance(before, fish.transform.position) > 15f, "the fish did not dart");
		Host.Step(0.5f);
		// Half a second after the dart its speed is expected between 10 and 30.
		Assert.InRange(fish.speed, 10f, 30f);
	}

	/// <summary>Where an object is, how it is turned and scaled, and its sprite's name and colour.</summary>
	private static string State(GameObject go)
	{
		tk2dSprite sprite = go.GetComponent<tk2dSprite>();
		// Objects without a sprite compare by transform only.
		string look = sprite == null ? "" : sprite.spriteName + sprite.color + sprite.scale;
		return go.transform.position + " " + go.transform.eulerAngles + " " + look;
	}

	private int Count(string line)
	{
		// Counts lines equal to the given text in full; partial matches don't count.
		return log.FindAll(l => l == line).Count;
	}

	private static object Field(object target, string name)
	{
		// A wrong name makes GetField return null and the call throw, failing the test.
		return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
	}

	/// <summary>A target for TextureLoaderCo: keeps what OnComplete brings.</summary>
	private class Receiver : MonoBehaviour
	{
		public List<MessageData> received = new List<MessageData>();

		/// <summary>
		/// Private, and reached through the method name handed to LoadTexture as a string.
		/// </summary>
		private void OnComplete(MessageData data)
		{
			received.Add(data);
		}
	}
}
