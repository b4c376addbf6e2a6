// Stand-in for the Amazon ads plugin (an ad service; no ads here): logs what it is asked and sends its
// ad events as the service does, with OnAdEvent to the object named "ElrenoAdRotator" (the name
// AmazonAdsController gives itself): a shown banner loads ("amazon-yes"), a requested interstitial
// loads ("amazon-interstitial-yes"); a loaded interstitial is shown once.
using UnityEngine;

public class AmazonAds
{
	private static AmazonAds instance = new AmazonAds();

	public static AmazonAds current { get { return instance; } }

	public bool InterstitialLoaded;

	public void Init()
	{
		Debug.Log("AmazonAds: Init");
	}

	public void HideBanner(bool hide)
	{
		Debug.Log(hide ? "AmazonAds: banner hidden" : "AmazonAds: banner shown");
		if (!hide)
			Event("amazon-yes");
	}

	public void RequestInterstitials()
	{
		Debug.Log("AmazonAds: interstitial requested");
		Event("amazon-interstitial-yes");
	}

	public void ShowInterstitials()
	{
		if (!InterstitialLoaded)
		{
			Debug.Log("AmazonAds: no interstitial loaded");
			return;
		}
		Debug.Log("AmazonAds: interstitial shown");
		InterstitialLoaded = false;
	}

	static void Event(string message)
	{
		GameObject receiver = Host.Find("ElrenoAdRotator");
		if (receiver != null)
			receiver.SendMessage("OnAdEvent", message);
	}
}
