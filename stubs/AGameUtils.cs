// Stand-in for the publisher's utility plug-in: each link opens its address with
// Application.OpenURL. The addresses are placeholders.
using UnityEngine;

public static class AGameUtils
{
	public const string FeedbackAddress = "mailto:feedback@example.com";
	public const string RateUsAddress = "https://example.com/rate";
	public const string MoreAppsAddress = "https://example.com/more-apps";

	public static void SendFeedbackMail()
	{
		Application.OpenURL(FeedbackAddress);
	}

	public static void rateUsLink()
	{
		Application.OpenURL(RateUsAddress);
	}

	public static void moreAppsLink()
	{
		Application.OpenURL(MoreAppsAddress);
	}
}
