// Stand-in for the MoPub ads plug-in, a service that is not rebuilt: each call is logged and kept
// in Requests, and no ad is shown. Nothing here sets the remove-ads purchase key, so it reads unpaid.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition
{
	TopLeft
}

public static class MoPubAds
{
	public const string _bannerAdUnitId = "banner-ad-unit";
	public const string _interstitialOnSelectionId = "interstitial-on-selection";
	public const string _interstitialOnGpEndId = "interstitial-on-gameplay-end";
	/// <summary>
	/// The PlayerPrefs key of the remove-ads purchase: 1 once bought.
	/// </summary>
	public const string _RemoveAdPrefs = "removeads";

	public static readonly List<string> Requests = new List<string>();

	public static void initBanner(string adUnitId, MoPubAdPosition position)
	{
		Record("initBanner " + adUnitId + " " + position);
	}

	public static void showBanner()
	{
		Record("showBanner");
	}

	public static void hideBanner()
	{
		Record("hideBanner");
	}

	public static void loadAd(string adUnitId)
	{
		Record("loadAd " + adUnitId);
	}

	public static void showAd(string adUnitId)
	{
		Record("showAd " + adUnitId);
	}

	static void Record(string request)
	{
		Requests.Add(request);
		Debug.Log("MoPubAds " + request);
	}
}
