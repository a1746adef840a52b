/*
 * Drives the mission manager through scripted levels and checks what each step leaves behind:
 * which objects are active, which vehicle the camera follows, which Inputs object the shared
 * controls write to, how far objectiveCounter has moved, and what progress is saved in
 * PlayerPrefs. Each test first calls Open to set up a level. It then steps through zones with the
 * scene helper, sends trigger messages straight to a vehicle, or calls Reach on a zone, and reads
 * manager fields afterwards. Tests that seed PlayerPrefs do so before Open.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : SceneTest
{
	[Fact]
	public void FreeRoamShowsThePlayerWithTheCameraAtFive()
	{
		// Free roam shows the player rig and hides the limo, and the camera targets the
		// third-person controller with both orbit and follow distances at 5.
		Open(0, 1);
		Assert.True(manager.freeModeObjects.activeSelf && manager.T_P_UI.activeSelf && manager.T_P_C.activeSelf);
		Assert.False(manager.LimoCar.activeSelf);
		Assert.Equal("ThirdPersonController", scene.camera.target.name);
		Assert.Equal(5f, scene.camera.orbitSettings.distance);
		Assert.Equal(5f, scene.camera.smoothFollowSettings.distance);
	}

	[Fact]
	public void MissionSetUpPlacesTheLimoAndFreezesTheCarriers()
	{
		// Level 4 is expected to start the limo at startPositions[3] and the truck at
		// truckPostions[1].
		Open(4);
		Assert.True(manager.LimoCar.activeSelf && manager.Truck.activeSelf && manager.Train.activeSelf && manager.cargoPlane.activeSelf);
		Assert.True(manager.otherVehiclesControls.activeSelf && manager.timer.activeSelf && !manager.freeModeObjects.activeSelf);
		Assert.Equal(manager.startPositions[3].transform.position, manager.LimoCar.transform.position);
		Assert.Equal(manager.truckPostions[1].transform.position, manager.Truck.transform.position);
		// All five carrier bodies must be kinematic so physics leaves them still until the mission
		// needs them: the truck cab, its group3 part, the train front, its trailer root and the
		// plane.
		Assert.True(new[] { manager.truckFront, manager.Truck.transform.FindChild("group3").gameObject, manager.trainFront, manager.Train.transform.FindChild("trailer_root").gameObject, manager.planeobject }.All(o => o.GetComponent<Rigidbody>().isKinematic));
		// The shared vehicleInput must be the very Inputs object the limo's controller reads, so
		// the on-screen controls act on whichever vehicle holds that reference.
		Assert.Same(manager.LimoCar.GetComponent<CarController>().inputs, manager.vehicleInput);
		Assert.Same(manager.LimoCar.transform, scene.camera.target);
		Assert.True(manager.arrow.GetComponent<MeshRenderer>().enabled);
		Assert.Same(manager.Truck, manager.arrowTarget);
		Assert.True(manager.truckParkingCollider.activeSelf);
		Assert.Contains(manager.limoMAT.mainTexture, manager.limozTextures);
		Assert.Equal(VehicleCameraController.Mode.SmoothFollow, scene.camera.mode);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(8)]
	public void LevelThreeHasTheWorkshopBarAndLevelEightTheFixedCamera(int level)
	{
		Open(level);
		// Only level 3 swaps the refuel bar sprite to workshopBar. Only level 8 uses the fixed
		// camera, shows cubepoint and places the camera at startPositions[7], while level 3 leaves
		// the camera at the origin.
		Assert.Equal(level == 3, manager.RefuelBar.GetComponent<Image>().sprite == manager.workshopBar);
		Assert.Equal(level == 8 ? VehicleCameraController.Mode.Fixed : VehicleCameraController.Mode.SmoothFollow, scene.camera.mode);
		Assert.Equal(level == 8, manager.cubepoint.activeSelf);
		Assert.Equal(level == 8 ? manager.startPositions[7].transform.position : Vector3.zero, scene.camera.transform.position);
	}

	[Fact]
	public void EachFrameTheArrowFacesItsTargetAndEngineSoundsFollowTheBodies()
	{
		Open(1);
		Vector3 toTruck = (manager.Truck.transform.position - manager.arrow.transform.position).normalized;
		// The arrow's forward must match the unit vector toward the truck within 1e-4, which shows
		// it has turned to face its target.
		Assert.True(Vector3.Distance(toTruck, manager.arrow.transform.forward) < 1e-4f);
		Assert.False(manager.truckFront.GetComponent<CarController>().enabled || manager.truckFront.GetComponent<AudioSource>().enabled);
		Assert.False(manager.trainFront.GetComponent<AudioSource>().enabled || manager.planeobject.GetComponent<AudioSource>().enabled);

		// Making the truck and plane bodies non-kinematic for one frame is expected to switch on
		// the truck controller and audio and the plane audio, so engine sound tracks whether a
		// body is under physics.
		manager.truckFront.GetComponent<Rigidbody>().isKinematic = false;
		manager.planeobject.GetComponent<Rigidbody>().isKinematic = false;
		Frames(1);

		Assert.True(manager.truckFront.GetComponent<CarController>().enabled && manager.truckFront.GetComponent<AudioSource>().enabled);
		Assert.True(manager.planeobject.GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void DrivingControlsWriteTheInputOfTheVehicleDriven()
	{
		Open(1);
		// The controls write into the limo's own Inputs. CarAccelBack overwrites the same yAxis,
		// so the last call wins: 0.5 becomes -0.3.
		Inputs limo = manager.LimoCar.GetComponent<CarController>().inputs;
		manager.CarAccelForward(0.5f);
		manager.CarSteer(-1f);
		manager.CarHandBrake(true);
		Assert.Equal((0.5f, -1f, true), (limo.yAxis, limo.xAxis, limo.customBrakeFlag));
		manager.CarAccelBack(-0.3f);
		Assert.Equal(-0.3f, limo.yAxis);

		// After ParkOnTruck, the same control calls land on the truck front's inputs instead.
		scene.Enter("ParkOnTruck");
		manager.CarAccelForward(0.7f);
		Assert.Equal(0.7f, manager.truckFront.GetComponent<CarController>().inputs.yAxis);
	}

	[Fact]
	public void TrainForwardLatchesFullThrottleAndTheBrakeCutsIt()
	{
		Open(8);
		scene.Enter("TrainParking");
		Inputs train = manager.trainFront.GetComponent<CarController>().inputs;
		Image accel = manager.trainaccel.GetComponent<Image>(), back = manager.trainback.GetComponent<Image>();

		// For the train, any forward value latches full throttle. A value of 0.2 gives yAxis 1,
		// hides and disables the accelerate button, shows the back button and starts the engine
		// sound. A back press of 0.2 then gives -1 and shows BackImg.
		manager.CarAccelForward(0.2f);
		Assert.Equal(1f, train.yAxis);
		Assert.True(!accel.enabled && !manager.trainaccel.GetComponent<Button>().enabled && back.enabled && manager.trainback.GetComponent<Button>().enabled);
		Assert.True(manager.trainFront.GetComponent<AudioSource>().enabled);
		manager.CarAccelBack(0.2f);
		Assert.Equal(-1f, train.yAxis);
		Assert.True(manager.train_UIPanel.transform.FindChild("BackImg").GetComponent<Image>().enabled);

		// The hand brake zeroes throttle, sets the brake flag, restores the accelerate image,
		// hides the back image and silences the engine.
		manager.CarHandBrake(true);

		Assert.Equal((0f, true), (train.yAxis, train.customBrakeFlag));
		Assert.True(accel.enabled && !back.enabled && !manager.trainFront.GetComponent<AudioSource>().enabled);
	}

	[Theory]
	[InlineData(1, "ParkOnTruck>Front>1|StationParking>LimoCar>2|TrainParking>semi_root>3|TrainStationParking >LimoCar>4|Destination>LimoCar>4")]
	[InlineData(2, "RefuelCollider>LimoCar>1|PassengerActive>LimoCar>1|board>LimoCar>2|Destination>LimoCar>2")]
	[InlineData(3, "RefuelCollider>LimoCar>1|PassengerActive>LimoCar>1|board>LimoCar>2|Destination>LimoCar>2")]
	[InlineData(4, "ParkOnTruck>Front>1|airStripCollider>LimoCar>2|planeParking>AircraftPropeller>3|flying>AircraftPropeller>3")]
	[InlineData(5, "ParkOnTruck>Front>1|truckDestinationCollider>LimoCar>2|Destination>LimoCar>2")]
	[InlineData(6, "PassengerActive>LimoCar>0|board>LimoCar>1|RefuelCollider>LimoCar>2|Destination>LimoCar>2")]
	[InlineData(7, "TrainParking>semi_root>1|TrainStationParking >LimoCar>2|planeParking>AircraftPropeller>3|flying>AircraftPropeller>3")]
	[InlineData(8, "TrainParking>semi_root>1|TrainStationParking >LimoCar>2|Destination>LimoCar>2")]
	[InlineData(9, "PassengerActive>LimoCar>0|board>LimoCar>1|dropPassenger>LimoCar>2|RefuelCollider>LimoCar>3|Destination>LimoCar>3")]
	[InlineData(10, "ParkOnTruck>Front>1|StationParking>LimoCar>2|TrainParking>semi_root>3|TrainStationParking >LimoCar>4|Destination>LimoCar>4")]
	public void EachLevelsChainHandsOverToTheNextVehicleAndZone(int level, string chain)
	{
		// Each chain step reads zone>vehicle>counter. For "ParkOnTruck>Front>1" the test enters
		// ParkOnTruck, runs 3 seconds, then expects the driven object to be Front and
		// objectiveCounter to be 1. A step named board calls Board instead of entering a zone.
		Open(level);
		foreach (string[] step in chain.Split('|').Select(s => s.Split('>')))
		{
			if (step[0] == "board")
			{
				scene.Board();
			}
			else
			{
				Assert.True(scene.Enter(step[0]), step[0]);
			}
			scene.Run(3f);
			Assert.Equal(step[1], scene.Driven.name);
			Assert.Equal(int.Parse(step[2]), manager.objectiveCounter);
			// Driven objects without a CarController skip the shared-input check.
			if (scene.Driven.GetComponent<CarController>() != null)
			{
				Assert.Same(scene.Driven.GetComponent<CarController>().inputs, manager.vehicleInput);
			}
		}
		Assert.True(manager.objectiveComplete.activeSelf);
		// After the last step the end panel must show, and the saved level becomes level + 1,
		// except that level 10 stays at 10.
		Assert.Equal(level == 10 ? 10 : level + 1, PlayerPrefs.GetInt("levelno"));
	}

	[Fact]
	public void TrafficRefuelAndPickUpZonesNeverMoveTheObjectiveOn()
	{
		Open(2);
		// On level 2 a traffic car and the refuel and passenger zones are expected to leave the
		// counter at 0, while a plain Lamp object moves it to 1.
		foreach (Collider zone in new[] { Thing("Car", "traffic"), manager.refuelParkingCollider.GetComponent<Collider>(), manager.activatePassengerCollier.GetComponent<Collider>() })
		{
			manager.LimoCar.SendMessage("OnTriggerEnter", zone);
		}
		Assert.Equal(0, manager.objectiveCounter);
		manager.LimoCar.SendMessage("OnTriggerEnter", Thing("Lamp"));
		Assert.Equal(1, manager.objectiveCounter);
	}

	[Fact]
	public void RefuelFillsFasterAsItFillsAndLeavingKeepsTheAmount()
	{
		Open(2);
		Image green = manager.RefuelBar.transform.FindChild("RefuelBarGreen").GetComponent<Image>();
		Collider zone = manager.refuelParkingCollider.GetComponent<Collider>();
		// Three stays sample the green bar. The first fill is 0.1 / 150, about 0.00067, and each
		// gain is larger than the one before.
		float[] fills = new float[3];
		for (int i = 0; i < 3; i++)
		{
			manager.LimoCar.SendMessage("OnTriggerStay", zone);
			fills[i] = green.fillAmount;
		}
		Assert.True(manager.RefuelBar.activeSelf);
		Assert.Equal((0f + 0.1f) / 150, fills[0]);
		Assert.True(fills[2] - fills[1] > fills[1] - fills[0] && fills[0] > 0f);

		// Leaving hides the bar but keeps the fill, and staying again adds to it rather than
		// starting over.
		manager.LimoCar.SendMessage("OnTriggerExit", zone);

		Assert.False(manager.RefuelBar.activeSelf);
		Assert.Equal(fills[2], green.fillAmount);
		manager.LimoCar.SendMessage("OnTriggerStay", zone);
		Assert.True(green.fillAmount > fills[2]);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(9)]
	public void AFullTankOpensThePassengerOrTheDestinationOnce(int level)
	{
		Open(level);
		if (level == 9)
		{
			// On level 9 the counter is preset to 2 so the refuel comes after the passenger drop,
			// as in that level's chain, where refuel moves it to 3.
			manager.objectiveCounter = 2;
		}
		Collider zone = manager.refuelParkingCollider.GetComponent<Collider>();
		// 1000 stays are expected to fill the tank. The filled zone is then destroyed, which
		// Unity's overloaded null comparison detects.
		for (int i = 0; i < 1000; i++)
		{
			manager.LimoCar.SendMessage("OnTriggerStay", zone);
		}
		Assert.True(manager.refuelParkingCollider == null);
		Assert.False(manager.RefuelBar.activeSelf);
		Assert.Equal(level == 9 ? 3 : 1, manager.objectiveCounter);
		// A full tank opens the passenger pick-up on level 3 and the destination on level 9, and
		// points the arrow at it.
		GameObject next = level == 9 ? manager.destinationParkingCollider : manager.activatePassengerCollier;
		Assert.True(next.activeSelf);
		Assert.Same(next, manager.arrowTarget);
		Assert.True(level == 9 || manager.passenger.activeSelf);
	}

	[Fact]
	public void LevelCompleteShowsTheEndPanelAndSavesTheNextLevel()
	{
		Open(2);
		// Completing level 2 mutes music, plays the level-complete one-shot, leaves effectsButton
		// as the clip, requests a banner and then the end interstitial, freezes and silences the
		// limo, and stops the timer.
		Reach(manager.destinationParkingCollider);
		SoundManager sounds = SoundManager.instance;
		Assert.Equal(0f, sounds.musicSource.volume);
		Assert.Equal(("effectslvlCmplt", "effectsButton"), (sounds.efxSource.oneShots.Last().name, sounds.efxSource.clip.name));
		Assert.Equal(new[] { "showBanner", "showAd interstitial-on-gameplay-end" }, MoPubAds.Requests.Skip(MoPubAds.Requests.Count - 2));
		Assert.True(manager.LimoCar.GetComponent<Rigidbody>().isKinematic && !manager.LimoCar.GetComponent<AudioSource>().enabled);
		Assert.True(manager.objectiveComplete.activeSelf && manager.transParentIMG.activeSelf && manager.removeads.activeSelf);
		Assert.False(manager.timer.GetComponent<Timer>().enabled);
		// A first completion of level 2 saves next level 3, reached count 3 and rating count 1.
		Assert.Equal((3, 3, 1), (PlayerPrefs.GetInt("levelno"), PlayerPrefs.GetInt("totallevelsno"), PlayerPrefs.GetInt("rateuscount")));
	}

	[Theory]
	[InlineData(5, 3, 5)]
	[InlineData(2, 3, 3)]
	public void ProgressMovesOnAndTheReachedCountFollowsOnlyFromTheHighest(int reached, int levelAfter, int reachedAfter)
	{
		// With 5 reached, finishing level 2 saves level 3 and leaves the count at 5. With 2
		// reached, the count rises to 3, so it only grows when the next level passes it.
		PlayerPrefs.SetInt("totallevelsno", reached);
		Open(2);
		Reach(manager.destinationParkingCollider);
		Assert.Equal((levelAfter, reachedAfter), (PlayerPrefs.GetInt("levelno"), PlayerPrefs.GetInt("totallevelsno")));
	}

	[Fact]
	public void EveryThirdCompletionShowsTheRateDialogInsteadOfTheOffer()
	{
		// A rating count of 2 makes this the third completion: the rate dialog replaces the
		// remove-ads offer and the count resets to 0.
		PlayerPrefs.SetInt("rateuscount", 2);
		Open(5);
		Reach(manager.destinationParkingCollider);
		Assert.True(manager.rateUSDialog.activeSelf);
		Assert.False(manager.removeads.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("rateuscount"));
	}

	[Fact]
	public void LevelTenSavesNoNextLevelAndCountsNoRating()
	{
		Open(10);
		Reach(manager.destinationParkingCollider);
		Assert.True(manager.objectiveComplete.activeSelf);
		// Level 10 keeps levelno at 10 and is expected to leave both counters at 0.
		Assert.Equal((10, 0, 0), (PlayerPrefs.GetInt("levelno"), PlayerPrefs.GetInt("totallevelsno"), PlayerPrefs.GetInt("rateuscount")));
	}

	[Fact]
	public void BoughtRemoveAdsHidesTheOffer()
	{
		// A stored remove-ads flag keeps the offer hidden at completion.
		PlayerPrefs.SetInt(MoPubAds._RemoveAdPrefs, 1);
		Open(2);
		Reach(manager.destinationParkingCollider);
		Assert.False(manager.removeads.activeSelf);
	}

	[Fact]
	public void PlaneFinishCompletesTheLevel()
	{
		Open(4);
		// The plane route ends at the flying zone. This hides the plane, the typewriter text and
		// the timer, requests the end interstitial, and from level 4 saves 5 for both level and
		// reached.
		scene.Enter("ParkOnTruck");
		scene.Enter("airStripCollider");
		scene.Enter("planeParking");
		scene.Enter("flying");
		Assert.True(manager.objectiveComplete.activeSelf && manager.transParentIMG.activeSelf && manager.removeads.activeSelf);
		Assert.False(manager.cargoPlane.activeSelf || manager.typewriteObj.activeSelf || manager.timer.GetComponent<Timer>().enabled);
		Assert.Equal("showAd interstitial-on-gameplay-end", MoPubAds.Requests.Last());
		Assert.Equal((5, 5, 1), (PlayerPrefs.GetInt("levelno"), PlayerPrefs.GetInt("totallevelsno"), PlayerPrefs.GetInt("rateuscount")));
	}

	[Fact]
	public void ReplayedPlaneLevelMovesOnAndItsThirdCompletionShowsTheRateDialog()
	{
		// On level 7, sending OnTriggerEnter from a flying-tagged Cloud straight to the plane
		// finishes the level. The saved level moves to 8 while the higher reached count of 9
		// stays, and the preset rating count of 2 brings up the rate dialog.
		PlayerPrefs.SetInt("totallevelsno", 9);
		PlayerPrefs.SetInt("rateuscount", 2);
		Open(7);
		manager.planeobject.SendMessage("OnTriggerEnter", Thing("Cloud", "flying"));
		Assert.Equal((8, 9), (PlayerPrefs.GetInt("levelno"), PlayerPrefs.GetInt("totallevelsno")));
		Assert.True(manager.rateUSDialog.activeSelf && !manager.removeads.activeSelf);
	}
}
