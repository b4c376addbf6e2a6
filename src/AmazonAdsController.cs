/*
 * Keeps one ad controller alive across scene loads and passes static banner and interstitial calls
 * on to AmazonAds.current. Each static entry point calls the instance method, which calls the ad
 * object; nothing happens when the instance or AmazonAds.current is missing. ShowFullscreenAds
 * requests an interstitial on every call but shows one only on every fourth call. OnAdEvent turns
 * incoming message strings into load or fail handlers, which log the result and, for
 * interstitials, set AmazonAds.current.InterstitialLoaded.
 */
using UnityEngine;

public class AmazonAdsController : MonoBehaviour
{
    public static int REQUEST_COUNT ;

    private static AmazonAdsController instance;

    public static int COUNTER = 0;

    void Awake()
    {
        if (instance == null)
        {
            gameObject.name = "ElrenoAdRotator";
            // Only the first controller to wake becomes the instance and is renamed; any later
            // copy takes the else branch and removes itself.
            instance = this;

            DontDestroyOnLoad(this);
        }
        else
        {
            // The whole GameObject of a duplicate is destroyed, so static calls keep reaching the
            // first instance.
            Destroy(gameObject);
        }
    }

	void Start ()
	{
		// Init runs once here, and only if AmazonAds.current already exists at Start; nothing
		// retries it later.
		if (AmazonAds.current != null)
		{
			AmazonAds.current.Init();
        }
    }

    public static void ShowBanner()
    {
        if (instance != null)
        {
            instance._ShowBanner();
        }
    }

    public static void HideBanner()
    {
        if (instance != null)
        {
            instance._HideBanner();
        }
    }

    public void _ShowBanner()
    {
        if (AmazonAds.current != null)
        {
            // HideBanner(false) shows the banner, and _HideBanner passes true to hide it.
            AmazonAds.current.HideBanner(false);
        }
    }

    public void _HideBanner()
    {
        if (AmazonAds.current != null)
        {
            AmazonAds.current.HideBanner(true);
        }
    }

    public static void RequestInterstitials()
    {
        if (instance != null)
        {
            instance._RequestInterstitials();
        }
    }

    public static void ShowFullscreenAds()
    {
        // A request goes out on every call, before the counter decides whether to show.
        RequestInterstitials();

        // REQUEST_COUNT starts at 0, so calls one to three raise it to 1, 2 and 3, and the fourth
        // call shows an interstitial and resets it to 0.
        if (REQUEST_COUNT >= 3)
        {
            ShowInterstitials();
            REQUEST_COUNT = 0;
        }
        else
        {
            REQUEST_COUNT++;
        }
    }

    public static void ShowInterstitials()
    {
        if (instance != null)
        {
            instance._ShowInterstitials();
        }
    }

    public void _RequestInterstitials()
    {
        if (AmazonAds.current != null)
        {
            AmazonAds.current.RequestInterstitials();
        }
    }

    public void _ShowInterstitials()
    {
        if (AmazonAds.current != null)
        {
            AmazonAds.current.ShowInterstitials();
        }
    }

	void OnBannerLoaded (string network)
	{
		Log.e("OnBannerLoaded " + network);
    }

    void OnBannerFailed(string network)
    {
		Log.e("OnBannerFailed " + network);
    }

    void OnInterstitialsLoaded(string network)
    {
		Log.e("OnInterstitialsLoaded " + network);
        if (network == "amazon")
        {
			// OnAdEvent only passes "amazon", so this flag tracks the last interstitial result
			// from that network.
			AmazonAds.current.InterstitialLoaded = true;
        }
    }

    void OnInterstitialsFailed(string network)
    {
		Log.e("OnInterstitialsFailed " + network);
        if (network == "amazon")
        {
			AmazonAds.current.InterstitialLoaded = false;
        }
    }




	/// <summary>
	/// Four exact strings are matched; any other message is only logged.
	/// </summary>
	public void OnAdEvent(string strMessage)
	{
		Log.e("OnAdEvent " + strMessage);

		if (strMessage == "amazon-yes")
		{
			OnBannerLoaded("amazon");
		}
		if (strMessage == "amazon-no")
		{
			OnBannerFailed("amazon");
		}
		if (strMessage == "amazon-interstitial-yes")
		{
			OnInterstitialsLoaded("amazon");
		}
		if (strMessage == "amazon-interstitial-no")
		{
			OnInterstitialsFailed("amazon");
		}
	}
}
