using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : EngineTest
{
	[Fact]
	public void MainMenuStartsTheAdsAndPlayLoadsModeSelection()
	{
		AudioSource click = ClickSound();
		MainMenuController menu = Make("MainMenuController").AddComponent<MainMenuController>();
		menu.exitPanel = Make("ExitPanel", false);
		Frames(1);
		Assert.Equal(new[] { GameAnalytics_Views.MainMenu }, GoogleAnalytics.instance.SentViews);
		Assert.Equal(new[] { "initBanner banner-ad-unit TopLeft", "showBanner", "loadAd interstitial-on-selection", "loadAd interstitial-on-gameplay-end" }, MoPubAds.Requests);

		menu.play();

		Assert.True(click.isPlaying);
		Assert.Equal("ModeSelection", SceneManager.GetSceneAt(0).name);
	}
}
