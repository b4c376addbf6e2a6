/*
 * Connects the Unity scene to a native Android activity class. Through it the code reads the
 * device type, hides the system bar, adds and toggles a shelf, opens game details and the
 * more-games screen, and checks whether a package is installed. The first instance to wake
 * survives scene loads, and later copies destroy themselves. Awake sets DEVICE_TYPE before Start
 * passes the four shelf flags to the native side. Until that instance exists, most static wrappers
 * do nothing or report false.
 */
using UnityEngine;

public class AFServerLib : MonoBehaviour
{
	public bool isNewsDialogCanShow;
	private static AFServerLib _instance;
	public static string NOOK 	 = "nook";
	public static string KINDLE	 = "generic";
	public static string SAMSUNG = "samsung";
	public static string GOOGLE	 = "google";
	public static string TABEO 	 = "tabeo";
	public static string NABI	 = "nabi";
	public static string EDITOR	 = "editor";
	/// <summary>
	/// Holds EDITOR until Awake replaces it with the native init result or with the inspector
	/// override.
	/// </summary>
	public static string DEVICE_TYPE	= EDITOR; 

	/// <summary>
	/// A non-empty value set in the inspector replaces whatever device type the native init call
	/// reported.
	/// </summary>
	public string forwardDeviceType		= string.Empty;
	public bool isShelfOpenOnStart 		= true;	
	public bool isShelfEnabled 			= true;
	public bool isShelfCanShow 			= true;

	
	void Awake()
	{
		if (_instance != null)
		{
			Destroy(gameObject);
			return;	
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);
		
		
		AndroidJavaClass javaClass 	= new AndroidJavaClass("com.brinerel.unity3d.MainActivityUnity");
		DEVICE_TYPE = javaClass.CallStatic<string>("init");
		javaClass.CallStatic("HideSystemBar");
		
		if (forwardDeviceType.Length > 0)
			DEVICE_TYPE = forwardDeviceType;
	}
	
	public static void HideShelf()
	{
		if (_instance == null)
			return;
		
		AndroidJavaClass javaClass = new AndroidJavaClass("com.brinerel.unity3d.MainActivityUnity");
		javaClass.CallStatic("hideShelf");
	}
	
	
	public static void ShowShelf()
	{
		if (_instance == null)
			return;
		
		AndroidJavaClass javaClass = new AndroidJavaClass("com.brinerel.unity3d.MainActivityUnity");
		javaClass.CallStatic("showShelf");
	}
	
	/// <summary>
	/// Skips adding the shelf when isShelfCanShow is false; otherwise all four flags go to the
	/// native addShelf in this order.
	/// </summary>
	void Start()
	{
		if (!isShelfCanShow)
			return;
		
		AndroidJavaClass javaClass = new AndroidJavaClass("com.brinerel.unity3d.MainActivityUnity");
		javaClass.CallStatic("addShelf", 
			this.isShelfOpenOnStart, 
			this.isShelfEnabled, 
			this.isShelfCanShow, 
			this.isNewsDialogCanShow);
	}
	
	//--------------
	
	public static void OpenDetails(string ean, string packageName)
	{
		if (_instance != null)
			_instance.openDetails(ean, packageName);
	}
	
	public static bool IsGameInstalled(string packageName)
	{
		if (_instance != null)
			return _instance.isGameInstalled(packageName);
		
		return false;
	}

	private void openDetails(string ean, string packageName)
	{
		AndroidJavaClass javaClass = new AndroidJavaClass("com.brinerel.unity3d.MainActivityUnity");
		javaClass.CallStatic("openDetails", ean, packageName);
	}

	private bool isGameInstalled(string packageName)
	{
		AndroidJavaClass javaClass = new AndroidJavaClass("com.brinerel.unity3d.MainActivityUnity");
		return javaClass.CallStatic<bool>("isGameInstalled", packageName);
	}
	
	public void moreGamesClick()
	{
		AndroidJavaClass javaClass = new AndroidJavaClass("com.brinerel.unity3d.MainActivityUnity");
		javaClass.CallStatic("openMoreGames");
	}

	/// <summary>
	/// Needs no instance; it calls the native openMoreGames directly, as moreGamesClick does from
	/// an instance.
	/// </summary>
	public static void OpenMoreGames()
	{
		AndroidJavaClass javaClass = new AndroidJavaClass("com.brinerel.unity3d.MainActivityUnity");
		javaClass.CallStatic("openMoreGames");
	}
}
