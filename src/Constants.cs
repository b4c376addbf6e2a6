/// <summary>
/// Game-wide settings read by other classes: level and face counts, store item identifiers with
/// their shown prices, preference keys, and flags such as GL_VERSION and SHOW_ARROW that change how
/// dialogs are drawn.
/// </summary>
public class Constants
{
	public const bool USE_TEXTURE_HOLDER = false;

	public const string FLURRY_ANDROID_KEY = "FLURRY_ANDROID_KEY_PLACEHOLDER";

	public const string FLURRY_IPHONE_KEY = "FLURRY_IPHONE_KEY_PLACEHOLDER";

	public const double BUNDLE_VERSION = 1.2999999523162842;

	public const string NAME = "Hidden Objects Cavemen";

	public const string PACKAGE_NAME_ANDROID = "com.brinerel.hocavemen";

	public const string RATE_IPHONE = "";

	public static string ANDROID_API_KEY = "ANDROID_LICENSE_KEY_PLACEHOLDER";

	public const int LEVELS = 21;

	public const int FACES = 11;

	/// <summary>
	/// DialogOptions compares this with 1 to pick a help caption, and appends it to the icon sprite
	/// name, e.g. 2 gives mode5_2.
	/// </summary>
	public static int GL_VERSION = 2;

	public static string[] SKUS = new string[4]
	{
		"hocavemen_item_1",
		"hocavemen_item_2",
		"hocavemen_item_3",
		"hocavemen_item_4"
	};

	/// <summary>
	/// PRICES[i] is the displayed price of SKUS[i], so both arrays must keep the same length and
	/// order.
	/// </summary>
	public static string[] PRICES = new string[4] { "$0.99", "$1.99", "$2.99", "$3.99" };

	public const string PREF_MUSIC = "pref_music";

	public const string PREF_SOUND = "pref_sound";

	public static bool DEBUG_SELECT = false;

	public static int ITEMS_TO_FIND = 0;

	public static bool SHOW_ARROW = true;
}
