using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static TransportCityScene;

public class GamePlayTests : SceneTest
{
	/// <summary>
	/// The AudioSource on each of the four vehicle objects the manager holds; pause must disable
	/// every one and resume enable every one.
	/// </summary>
	AudioSource[] Engines => new[] { manager.LimoCar, manager.planeobject, manager.truckFront, manager.trainFront }.Select(o => o.GetComponent<AudioSource>()).ToArray();

	Button PauseButton => GameObject.Find("PauseBtn").GetComponent<Button>();

	[Fact]
	public void PauseFreezesTheGameAndResumeRestoresIt()
	{
		// Level 1 in the default drive mode 2; by the time the level is open it must already have
		// sent the game view and hidden the banner.
		Open(1);
		Assert.Contains(GameAnalytics_Views.GameView, GoogleAnalytics.instance.SentViews);
		Assert.Contains("hideBanner", MoPubAds.Requests);

		scene.ui.pauseButton();
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Engines.All(engine => !engine.enabled));
		Assert.True(manager.pausePanel.activeSelf && !PauseButton.interactable);

		scene.ui.pauseResume();
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Engines.All(engine => engine.enabled));
		Assert.True(!manager.pausePanel.activeSelf && PauseButton.interactable);

		// Restart is called from a paused game, so the check that timeScale is back to 1 shows
		// that restart itself unpauses; it must also show the gameplay-end interstitial.
		scene.ui.pauseButton();
		scene.ui.pauseRestart();
		Assert.Equal((1f, "TransportCity"), (Time.timeScale, SceneManager.GetSceneAt(0).name));
		Assert.Equal("showAd interstitial-on-gameplay-end", MoPubAds.Requests.Last());
		// Restart already set timeScale to 1, so it is zeroed by hand again; otherwise the main
		// menu check would pass even if pauseMainMenu never unpaused.
		Time.timeScale = 0f;
		scene.ui.pauseMainMenu();
		Assert.Equal((1f, "MainMenu"), (Time.timeScale, SceneManager.GetSceneAt(0).name));
	}

	[Fact]
	public void PauseInFreeRoamHidesThePlayersControls()
	{
		Open(0, 1);
		scene.ui.pauseButton();
		Assert.False(manager.T_P_UI.activeSelf);
		scene.ui.pauseResume();
		Assert.True(manager.T_P_UI.activeSelf);
	}

	[Fact]
	public void EndPanelButtons()
	{
		Open(2);
		// While the purchase key reads 0, Cancel and rateUS are each expected to close the rate
		// dialog and show the remove-ads offer.
		manager.rateUSDialog.SetActive(true);
		scene.ui.Cancel();
		Assert.True(!manager.rateUSDialog.activeSelf && manager.removeads.activeSelf);
		// Both panels are reset first, so what is seen next comes from rateUS and not from Cancel.
		manager.rateUSDialog.SetActive(true);
		manager.removeads.SetActive(false);
		scene.ui.rateUS();
		Assert.True(!manager.rateUSDialog.activeSelf && manager.removeads.activeSelf);
		scene.ui.feedBack();
		Assert.Equal(new[] { AGameUtils.RateUsAddress, AGameUtils.FeedbackAddress }, Application.OpenedURLs);

		// Once the key is 1, Cancel must leave the offer hidden.
		PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
		scene.ui.Cancel();
		Assert.False(manager.removeads.activeSelf);

		manager.objectiveComplete.SetActive(true);
		scene.ui.Next();
		Assert.False(manager.objectiveComplete.activeSelf || manager.removeads.activeSelf);
		Assert.Equal("TransportCity", SceneManager.GetSceneAt(0).name);
		scene.ui.MainMenu();
		Assert.Equal("MainMenu", SceneManager.GetSceneAt(0).name);
		scene.ui.Restart();
		Assert.Equal("TransportCity", SceneManager.GetSceneAt(0).name);
	}

	Image HealthBar => manager.LimoCar.GetComponent<LimozHealth>().healthBar.transform.FindChild("healthBar").GetComponent<Image>();

	void Hit(string tag = "Untagged")
	{
		manager.LimoCar.SendMessage("OnCollisionEnter", new Collision(Thing("Wall", tag).gameObject));
	}

	[Fact]
	public void EachHitTakesHealthAndAHitOnAnEmptyBarFailsTheLevel()
	{
		Open(1);
		Hit();
		// One hit on a full bar leaves 0.95, so a plain hit takes 0.05; the compare is to 4
		// decimal places because 1 - 0.05 is not exact in float.
		Assert.Equal(0.95f, HealthBar.fillAmount, 4);

		// At 0.05 one hit empties the bar without failing; only the next hit, on an empty bar, may
		// end the level.
		HealthBar.fillAmount = 0.05f;
		Hit();
		Assert.Equal(0f, HealthBar.fillAmount);
		Assert.False(manager.ObjectiveFail.activeSelf);
		Hit();

		Assert.True(manager.ObjectiveFail.activeSelf && manager.removeads.activeSelf);
		Assert.False(manager.LimoCar.activeSelf || manager.Truck.activeSelf || manager.Train.activeSelf || manager.cargoPlane.activeSelf);
		Assert.False(manager.timer.GetComponent<Timer>().enabled);
		Assert.Equal(new[] { "showBanner", "showAd interstitial-on-gameplay-end" }, MoPubAds.Requests.Skip(MoPubAds.Requests.Count - 2));
	}

	[Fact]
	public void StreetHitsAndHitsOutsideCareerModeTakeNoHealth()
	{
		Open(1);
		// A Street-tagged hit in career mode, then a plain hit after the saved mode is switched to
		// 1, must both leave the bar full, so the mode is expected to be read when the hit lands.
		Hit("Street");
		PlayerPrefs.SetInt("drivemode", 1);
		Hit();
		Assert.Equal(1f, HealthBar.fillAmount);
	}

	[Fact]
	public void TimerCountsDownAndTimeUpRunsOnce()
	{
		Open(1);
		manager.timer.GetComponent<Timer>().countdown = 3;
		// Eleven frames of 0.1 s make 1.1 s taken off a countdown of 3, so the text reads 2.
		Frames(11);
		Assert.Equal("2", manager.timer.GetComponent<Text>().text);
		Assert.False(manager.timeUPPanel.activeSelf);
		// Another 4.5 s brings the total to 5.6 s; frames keep running after zero, and
		// Assert.Single checks the end interstitial was asked for only once.
		Frames(45);

		Assert.Equal("0", manager.timer.GetComponent<Text>().text);
		Assert.True(manager.timeUPPanel.activeSelf && manager.transParentIMG.activeSelf);
		Assert.False(manager.LimoCar.activeSelf || manager.Truck.activeSelf || manager.Train.activeSelf || manager.cargoPlane.activeSelf);
		Assert.Single(MoPubAds.Requests, "showAd interstitial-on-gameplay-end");
	}

	[Fact]
	public void ObjectiveIsTypedALetterAtATimeAndThePanelCloses()
	{
		Open(1);
		// After the two opening frames two letters are typed; each letter plays effectsWritting as
		// a one-shot, while the source's clip stays effectsButton.
		Assert.Equal("Lo", scene.objectiveText.text);
		AudioSource effects = SoundManager.instance.efxSource;
		Assert.Equal(("effectsWritting", "effectsButton"), (effects.oneShots.Last().name, effects.clip.name));
		// Sixty frames of 0.05 s (3 s) finish the sentence, trailing space included, and the panel
		// is still open; 40 frames of 0.1 s (4 s) then close it.
		Frames(60, 0.05f);
		Assert.Equal("Load the Limo Car to transport truck. ", scene.objectiveText.text);
		Assert.True(manager.typewriteObj.activeSelf);
		Frames(40);
		Assert.False(manager.typewriteObj.activeSelf);

		scene.Enter("ParkOnTruck");
		Assert.True(manager.typewriteObj.activeSelf);
		scene.objectiveText.GetComponent<UITextTypeWriter>().skipTyping();
		Assert.False(manager.typewriteObj.activeSelf);
		Assert.Equal("effectsButton", effects.oneShots.Last().name);
	}

	[Fact]
	public void PassengerWalksToTheLimoAndBoards()
	{
		// On level 6, entering PassengerActive starts the walker, holds the limo by making it
		// kinematic and takes the passenger out of idle.
		Open(6);
		scene.Enter("PassengerActive");
		Assert.True(scene.passenger.enabled && manager.LimoCar.GetComponent<Rigidbody>().isKinematic);
		Assert.False(manager.passenger.GetComponent<Animator>().GetBool("isIdle"));
		Vector3 start = scene.passenger.transform.position;
		Frames(2);
		Assert.True(Vector3.Distance(start, scene.passenger.transform.position) > 0.5f);

		scene.Board();

		Assert.False(manager.passenger.activeSelf || scene.passenger.Passengertarget.Any(t => t.gameObject.activeSelf));
		Assert.False(manager.LimoCar.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(1, manager.objectiveCounter);
	}

	[Fact]
	public void PassengerTakesTheNearerTargetAndATieTheSecond()
	{
		Passenger[] walkers = new Passenger[2];
		for (int i = 0; i < 2; i++)
		{
			walkers[i] = Make("Passenger" + i).AddComponent<Passenger>();
			walkers[i].gameObject.AddComponent<Animator>();
			walkers[i].transform.position = new Vector3(i, 0f, 0f);
			walkers[i].Passengertarget = new[] { Make("Left").transform, Make("Right").transform };
			walkers[i].Passengertarget[0].position = new Vector3(-1f, 0f, 0f);
			walkers[i].Passengertarget[1].position = new Vector3(1f, 0f, 0f);
		}
		// Walker 0 at x = 0 is 1 from both targets, a tie; walker 1 at x = 1 is now 2 from the
		// left target and 1 from the right. Both must choose the right target, with the tie going
		// to the second.
		walkers[1].Passengertarget[1].position = new Vector3(2f, 0f, 0f);
		Frames(1);
		Assert.Same(walkers[0].Passengertarget[1], walkers[0].target);
		Assert.Same(walkers[1].Passengertarget[1], walkers[1].target);
	}

	[Fact]
	public void FreeRoamPlayerBoardsALimoAndLeavesItOnTheSideHeCameFrom()
	{
		Open(0, 1);
		// The walker first touches the fourth limo's box collider, then its left-side trigger, and
		// the switch-vehicle button must appear.
		GameObject pink = scene.freeLimos[3], walker = scene.player.gameObject;
		walker.SendMessage("OnTriggerEnter", pink.transform.FindChild("boxCollider").GetComponent<Collider>());
		pink.transform.FindChild("leftPos").gameObject.SendMessage("OnTriggerEnter", walker.GetComponent<Collider>());
		Assert.True(manager.swithcVehicle.activeSelf);

		// Boarding leaves only this limo non-kinematic, starts its engine sound, turns its red
		// point green, puts the orbit camera on it at distance 10 and shares its input with the
		// manager.
		scene.player.changeVehicle();

		Assert.Equal(new[] { true, true, true, false }, scene.freeLimos.Select(l => l.GetComponent<Rigidbody>().isKinematic));
		Assert.True(pink.GetComponent<AudioSource>().enabled && scene.player.greenpoints[3].GetComponent<MeshRenderer>().enabled);
		Assert.False(scene.player.redpoints[3].GetComponent<MeshRenderer>().enabled || manager.swithcVehicle.activeSelf);
		Assert.Equal((pink.transform, 10f), (scene.camera.target, scene.camera.orbitSettings.distance));
		Assert.Same(pink.GetComponent<CarController>().inputs, manager.vehicleInput);
		Assert.True(manager.otherVehiclesControls.activeSelf && scene.player.leave.activeSelf);
		Assert.False(manager.T_P_C.activeSelf || manager.T_P_UI.activeSelf);

		// Leaving puts the walker 5 units lower in x than the limo, on the left side he came in
		// by, puts the follow camera back on him at 5 and makes every limo kinematic again.
		scene.player.leavVehicle();

		Assert.Equal(pink.transform.position.x - 5f, walker.transform.position.x);
		Assert.True(scene.player.redpoints.All(p => p.GetComponent<MeshRenderer>().enabled) && scene.player.greenpoints.All(p => !p.GetComponent<MeshRenderer>().enabled));
		Assert.Equal((walker.transform, 5f), (scene.camera.target, scene.camera.smoothFollowSettings.distance));
		Assert.True(manager.T_P_C.activeSelf && manager.T_P_UI.activeSelf && pink.transform.FindChild("rightPos").GetComponent<BoxCollider>().enabled);
		Assert.False(manager.otherVehiclesControls.activeSelf || scene.player.leave.activeSelf);
		Assert.True(scene.freeLimos.All(l => l.GetComponent<Rigidbody>().isKinematic));
	}

	[Fact]
	public void LimosTakeTurnsAndTheIndicatorMarksTheOneDriven()
	{
		Open(0, 1);
		scene.freeLimos[0].GetComponent<Rigidbody>().isKinematic = false;
		// Starting from limo 0, the four turns step through limos 1, 2, 3 and back to 0 (turn %
		// 4); after each, only that limo is non-kinematic, only its indicator shows, and the
		// camera and input follow it.
		for (int turn = 1; turn <= 4; turn++)
		{
			scene.limoSwitcher.changeVehicle();
			Frames(1);
			GameObject driven = scene.freeLimos[turn % 4];
			Assert.Equal(new[] { 0, 1, 2, 3 }.Select(i => i == turn % 4), scene.freeLimos.Select(l => !l.GetComponent<Rigidbody>().isKinematic));
			Assert.Equal(new[] { 0, 1, 2, 3 }.Select(i => i == turn % 4), scene.limoIndications.Select(o => o.activeSelf));
			Assert.Same(driven.transform, scene.camera.target);
			Assert.Same(driven.GetComponent<CarController>().inputs, manager.vehicleInput);
		}
	}
}
