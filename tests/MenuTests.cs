using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static TransportCityScene;

public class MenuTests : EngineTest
{
	/// <summary>
	/// Builds the main menu with its exit panel, then runs one frame so its start-up code runs
	/// before any handler is called.
	/// </summary>
	MainMenuController MainMenu()
	{
		MainMenuController menu = Make("MainMenuController").AddComponent<MainMenuController>();
		menu.exitPanel = Make("ExitPanel", null, false);
		Frames(1);
		return menu;
	}

	[Fact]
	public void MainMenuStartsTheAdsAndPlayLoadsModeSelection()
	{
		AudioSource click = ClickSound();
		MainMenuController menu = MainMenu();
		Assert.Equal(new[] { GameAnalytics_Views.MainMenu }, GoogleAnalytics.instance.SentViews);
		// Start-up order: the banner is set up at the top left and shown, then both interstitials
		// are loaded, the selection one first.
		Assert.Equal(new[] { "initBanner banner-ad-unit TopLeft", "showBanner", "loadAd interstitial-on-selection", "loadAd interstitial-on-gameplay-end" }, MoPubAds.Requests);

		menu.play();

		Assert.True(click.isPlaying);
		Assert.Equal("ModeSelection", SceneManager.GetSceneAt(0).name);
	}

	[Fact]
	public void MainMenuExitPromptAndLinks()
	{
		ClickSound();
		MainMenuController menu = MainMenu();
		// Escape opens the exit prompt and shows the selection interstitial; no closes the prompt
		// without quitting.
		Input.PressKey(KeyCode.Escape);
		Frames(1);
		Assert.True(menu.exitPanel.activeSelf);
		Assert.Equal("showAd interstitial-on-selection", MoPubAds.Requests.Last());
		menu.no();
		Assert.False(menu.exitPanel.activeSelf);
		Assert.False(Application.QuitRequested);

		menu.moreApps();
		menu.feedBack();
		// Escape reopens the prompt so that yes can be tried; yes hides it and asks to quit, after
		// the two links were opened in call order.
		Input.PressKey(KeyCode.Escape);
		Frames(1);
		menu.yes();

		Assert.False(menu.exitPanel.activeSelf);
		Assert.True(Application.QuitRequested);
		Assert.Equal(new[] { AGameUtils.MoreAppsAddress, AGameUtils.FeedbackAddress }, Application.OpenedURLs);
	}

	ModeSelectionController ModeSelection()
	{
		ModeSelectionController modes = Make("ModeSelection").AddComponent<ModeSelectionController>();
		modes.loadingpanel = Make("Loading", null, false);
		modes.fms = Make("FreeHighlight", null, false);
		modes.cms = Make("CareerHighlight", null, false);
		Frames(1);
		return modes;
	}

	[Fact]
	public void ModeSelectionSavesTheModeAndShowsItsHighlight()
	{
		ClickSound();
		ModeSelectionController modes = ModeSelection();
		Assert.Equal(new[] { GameAnalytics_Views.ModeSelection }, GoogleAnalytics.instance.SentViews);

		// careerMode saves 2 and freeMode saves 1, each showing its own highlight and hiding the
		// other.
		modes.careerMode();
		Assert.Equal(2, PlayerPrefs.GetInt("drivemode"));
		Assert.True(modes.cms.activeSelf && !modes.fms.activeSelf);
		modes.freeMode();
		Assert.Equal(1, PlayerPrefs.GetInt("drivemode"));
		Assert.True(modes.fms.activeSelf && !modes.cms.activeSelf);

		modes.back();
		Assert.Equal("MainMenu", SceneManager.GetSceneAt(0).name);
	}

	[Theory]
	[InlineData(0, "TransportCity", 1)]
	[InlineData(1, "TransportCity", 1)]
	[InlineData(2, "LevelSelection", 2)]
	public void SelectModeGoesByTheSavedMode(int saved, string scene, int savedAfter)
	{
		ClickSound();
		ModeSelectionController modes = ModeSelection();
		if (saved != 0)
		{
			PlayerPrefs.SetInt("drivemode", saved);
		}

		modes.selectMode();

		Assert.Equal(scene, SceneManager.GetSceneAt(0).name);
		Assert.Equal(savedAfter, PlayerPrefs.GetInt("drivemode"));
		Assert.Equal(saved == 2, MoPubAds.Requests.Contains("showAd interstitial-on-selection"));
	}

	/// <summary>
	/// Ten buttons named 1 to 10, each with a child tagged hvr holding a disabled highlight Image,
	/// plus ten previews and nine locks for levels 2 to 10, so lockImg[i] belongs to level i + 2.
	/// </summary>
	LevelSelectionController LevelSelection(GameObject[] buttons)
	{
		LevelSelectionController levels = Make("LevelSelection").AddComponent<LevelSelectionController>();
		levels.levelPanel1 = Make("Panel1");
		levels.levelPanel2 = Make("Panel2", null, false);
		levels.loading = Make("Loading", null, false);
		levels.lockImg = new GameObject[9];
		levels.levelImage = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			levels.levelImage[i] = Make("Preview" + (i + 1), null, false);
			buttons[i] = Make((i + 1).ToString());
			GameObject highlight = Make("Highlight", buttons[i]);
			highlight.tag = "hvr";
			highlight.AddComponent<Image>().enabled = false;
		}
		for (int i = 0; i < 9; i++)
		{
			levels.lockImg[i] = Make("Lock" + (i + 2));
		}
		Frames(1);
		return levels;
	}

	[Fact]
	public void LevelSelectionPicksALevelAndItsPreview()
	{
		ClickSound();
		GameObject[] buttons = new GameObject[10];
		LevelSelectionController levels = LevelSelection(buttons);
		Assert.Equal(new[] { GameAnalytics_Views.Levels_view }, GoogleAnalytics.instance.SentViews);
		Assert.True(levels.levelImage[0].activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("totallevelsno"));
		Assert.True(levels.lockImg.All(lockIcon => lockIcon.activeSelf));

		// Clicking button 3 saves level 3, raises the unlocked count to 3, lights its highlight
		// and shows only preview index 2; switching panels then clears the highlight.
		levels.levelNoClick(buttons[2]);

		Assert.Equal(3, PlayerPrefs.GetInt("levelno"));
		Assert.Equal(3, PlayerPrefs.GetInt("totallevelsno"));
		Assert.True(buttons[2].transform.GetChild(0).GetComponent<Image>().enabled);
		Assert.Equal(new[] { 2 }, Enumerable.Range(0, 10).Where(i => levels.levelImage[i].activeSelf));
		levels.right();
		Assert.True(levels.levelPanel2.activeSelf && !levels.levelPanel1.activeSelf);
		Assert.False(buttons[2].transform.GetChild(0).GetComponent<Image>().enabled);
		levels.left();
		Assert.True(levels.levelPanel1.activeSelf && !levels.levelPanel2.activeSelf);
		levels.select_Level();
		Assert.True(levels.loading.activeSelf);
		levels.Back();
		Assert.Equal("MainMenu", SceneManager.GetSceneAt(0).name);
	}

	[Fact]
	public void LevelSelectionUnlocksTheLevelsReachedAndNeverLowersThem()
	{
		ClickSound();
		PlayerPrefs.SetInt("totallevelsno", 3);
		GameObject[] buttons = new GameObject[10];
		LevelSelectionController levels = LevelSelection(buttons);
		// With 3 saved, the locks of levels 2 and 3 are hidden and the lock of level 4 shows;
		// clicking level 2 saves it but leaves the count at 3.
		Assert.Equal(new[] { false, false, true }, levels.lockImg.Take(3).Select(lockIcon => lockIcon.activeSelf));

		levels.levelNoClick(buttons[1]);

		Assert.Equal(2, PlayerPrefs.GetInt("levelno"));
		Assert.Equal(3, PlayerPrefs.GetInt("totallevelsno"));
	}

	[Fact]
	public void SelectLevelWithNoneClickedTakesTheFirst()
	{
		ClickSound();
		LevelSelectionController levels = LevelSelection(new GameObject[10]);
		levels.select_Level();
		Assert.Equal(1, PlayerPrefs.GetInt("levelno"));
	}

	[Fact]
	public void DriveModeScreenSavesTheModeAndLoadsTheCity()
	{
		DriveModeController screen = Make("DriveModeScreen").AddComponent<DriveModeController>();
		screen.truckDriveMode();
		screen.selection();
		// selection writes the truck mode as 2 and loads the city; limoDriveMode is checked
		// without a selection call and already reads 1.
		Assert.Equal(2, PlayerPrefs.GetInt("drivemode"));
		Assert.Equal("TransportCity", SceneManager.GetSceneAt(0).name);
		screen.limoDriveMode();
		Assert.Equal(1, PlayerPrefs.GetInt("drivemode"));

		// Even after every key is wiped, selection writes 1 again.
		PlayerPrefs.DeleteAll();
		screen.selection();
		Assert.Equal(1, PlayerPrefs.GetInt("drivemode"));

		screen.back();
		Assert.Equal("MainMenu", SceneManager.GetSceneAt(0).name);
	}

	[Fact]
	public void VehicleSelectionKeepsItsIndexWithinTheFiveVehicles()
	{
		VehicleSelectionMenu menu = Make("VehicleSelection").AddComponent<VehicleSelectionMenu>();
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		try
		{
			// A left at index 0 stays at 0, six rights climb to 4 and stop there, and a final left
			// gives 3, so the index stays within 0 to 4.
			menu.left();
			for (int i = 0; i < 6; i++)
			{
				menu.right();
			}
			menu.left();
			menu.selectVehicle();
			menu.back();
		}
		finally
		{
			System.Console.SetOut(console);
		}
		// Each line is trimmed after the split on newline, so a carriage return before a newline
		// does not spoil the compare.
		string[] lines = log.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Select(line => line.Trim()).ToArray();
		Assert.Equal(new[] { "left vehicle0", "right vehicle1", "right vehicle2", "right vehicle3", "right vehicle4", "right vehicle4", "right vehicle4", "left vehicle3", "vehicle selection", "going back from vehicle selection" }, lines);
	}
}
