/*
 * Runs the mission steps for levels 1 to 10. When the object carrying this component enters a
 * named trigger, the saved level number picks a per-level method. That method hands control to
 * another vehicle, moves the camera and guide arrow, and switches on the next checkpoint collider.
 * All shared state lives on the DriveModeManager found in Awake: vehicleInput, arrow, arrowTarget,
 * objectiveCounter and the scene objects. Each handler overwrites that state, so a checkpoint only
 * reacts after the step before it has switched it on. OnTriggerStay fills a refuel bar and opens
 * the next step once it is full. The Destination trigger ends the level through levelComplete,
 * which stops the timer, shows the result UI and ads, and moves the saved level and rating
 * counters forward.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using EVP;
using UnityEngine.UI;


/// <summary>
/// Must sit on an object that has a Rigidbody, because most cases freeze this object through
/// GetComponent&lt;Rigidbody&gt;. Several cases also deactivate this object once its vehicle is
/// loaded onto another one.
/// </summary>
public class LevelsCollidersEvents : MonoBehaviour
{

	/// <summary>
	/// Reference to the scene's DriveModeManager, set once in Awake. Every trigger handler reads it
	/// and writes to it, so nothing below works until Awake has run.
	/// </summary>
	private DriveModeManager driveManager;
	/// <summary>
	/// One-shot latch for the full-bar refuel step. It is never reset, so that step can run only
	/// once in this component's lifetime.
	/// </summary>
	bool isfuel = true;
	// Use this for initialization
	void Awake ()
	{

		// GameObject.Find matches the exact name of an active object. If there is none it returns
		// null, the GetComponent call throws, and driveManager stays null for every handler. Awake
		// runs before any trigger callback, so the handlers can rely on it being set.
		driveManager = GameObject.Find ("DriveModeManager").GetComponent <DriveModeManager>();




	}

	// Update is called once per frame
	void Update ()
	{


	}

	/// <summary>
	/// First the level's scenario method reacts to the trigger. Then any trigger not on that
	/// level's exclusion list counts as one objective step and restarts the typewriter text, even
	/// if the scenario method had no case for it. Destination is excluded because it ends the
	/// level, and RefuelCollider because OnTriggerStay counts it once the bar is full.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved drive mode no scenario
		// runs and nothing is counted.
		if (PlayerPrefs.GetInt ("drivemode") == 2) {
			// A level number outside 1 to 10, including 0 for a missing key, matches no case and
			// the trigger is ignored.
			switch (PlayerPrefs.GetInt ("levelno")) {
			case 1:
				// The scenario runs before the counter check. When it deactivates this object, as
				// ParkOnTruck does, the rest of this call still runs, so that trigger still adds
				// its objective step.
				firstLevelScenerio (other);
				if (!other.gameObject.name.Equals ("Destination") && !other.gameObject.name.Equals ("RefuelCollider") && !other.gameObject.tag.Equals ("traffic")) {
					driveManager.objectiveCounter += 1;
					// The typewriter object is activated before typeText is called on its text, so
					// the new objective line types out on a visible object.
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
				}
				break;
			case 2:
				secondLevelScenerio (other);
				// PassengerActive is excluded here, as in levels 3, 6 and 9, so the pickup adds no
				// step. Level 9's dropPassenger trigger is not excluded and does count.
				if (!other.gameObject.name.Equals ("Destination") && !other.gameObject.name.Equals ("RefuelCollider") && !other.gameObject.name.Equals ("PassengerActive") && !other.gameObject.tag.Equals ("traffic")) {
					driveManager.objectiveCounter += 1;
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
				}
				break;
			case 3:
				thirdLevelScenerio (other);
				if (!other.gameObject.name.Equals ("Destination") && !other.gameObject.name.Equals ("RefuelCollider") && !other.gameObject.name.Equals ("PassengerActive") && !other.gameObject.tag.Equals ("traffic")) {
					driveManager.objectiveCounter++;
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
					Debug.Log ("third level problem");
				}
				break;
			case 4:
				fourLevelScenerio (other);
				if (!other.gameObject.name.Equals ("Destination") && !other.gameObject.name.Equals ("RefuelCollider") && !other.gameObject.tag.Equals ("traffic")) {
					driveManager.objectiveCounter += 1;
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
				}
				break;
			case 5:
				fiveLevelScenerio (other);
				// In this level the camera switches to smooth-follow on every trigger entered,
				// before the exclusion check, whatever the trigger is.
				driveManager.Cam_Main.GetComponent <VehicleCameraController> ().smoothfollowCam ();
				// planebridgecollider is excluded only in levels 5 and 8. Touching it still sets
				// the camera but adds no objective step.
				if (!other.gameObject.name.Equals ("Destination") && !other.gameObject.name.Equals ("RefuelCollider") && !other.gameObject.tag.Equals ("traffic") && !other.gameObject.name.Equals ("planebridgecollider")) {
					driveManager.objectiveCounter += 1;
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
				}
				break;
			case 6:
				sixLevelScenerio (other);
				if (!other.gameObject.name.Equals ("Destination") && !other.gameObject.name.Equals ("RefuelCollider") && !other.gameObject.name.Equals ("PassengerActive") && !other.gameObject.tag.Equals ("traffic")) {
					driveManager.objectiveCounter += 1;
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
				}
				break;
			case 7:
				sevenLevelScenerio (other);
				if (!other.gameObject.name.Equals ("Destination") && !other.gameObject.name.Equals ("RefuelCollider") && !other.gameObject.tag.Equals ("traffic")) {
					driveManager.objectiveCounter += 1;
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
				}
				break;
			case 8:
				eightLevelScenerio (other);
				// Same as level 5: every trigger switches the camera to smooth-follow, and
				// planebridgecollider adds no step.
				driveManager.Cam_Main.GetComponent <VehicleCameraController> ().smoothfollowCam ();
				if (!other.gameObject.name.Equals ("Destination") && !other.gameObject.name.Equals ("RefuelCollider") && !other.gameObject.name.Equals ("planebridgecollider") && !other.gameObject.tag.Equals ("traffic")) {
					driveManager.objectiveCounter += 1;
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
				}
				break;
			case 9:
				nineLevelScenerio (other);
				if (!other.gameObject.name.Equals ("Destination") && !other.gameObject.name.Equals ("RefuelCollider") && !other.gameObject.name.Equals ("PassengerActive") && !other.gameObject.tag.Equals ("traffic")) {
					driveManager.objectiveCounter += 1;
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
				}
				break;
			case 10:
				tenLevelScenerio (other);
				if (!other.gameObject.name.Equals ("Destination") && !other.gameObject.name.Equals ("RefuelCollider") && !other.gameObject.tag.Equals ("traffic")) {
					driveManager.objectiveCounter += 1;
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
				}
				break;
			}

		}
	}

	/// <summary>
	/// Unity calls this on each physics step for every trigger the object stays inside. Unlike
	/// OnTriggerEnter it does not check the drive mode, so refuelling works in any mode.
	/// </summary>
	void OnTriggerStay (Collider other)
	{
		if (other.name.Equals ("RefuelCollider")) {
			Debug.Log ("refuelBar");
			// The green child is looked up by name on every step. While its fillAmount is below 1
			// the bar is shown and filled; at 1 or more, one of the full-bar branches runs
			// instead.
			if (driveManager.RefuelBar.transform.FindChild ("RefuelBarGreen").GetComponent<Image> ().fillAmount < 1) {
				driveManager.RefuelBar.SetActive (true);
				// Each step adds (fill + 0.1) / 150, so the bar fills faster as it grows. At fill
				// 0 a step adds about 0.00067; at fill 0.5 it adds 0.6 / 150 = 0.004. The step
				// reads the image's fillAmount but adds into currentFilledAmount, and the next
				// statement writes that sum back, so the two stay equal.
				driveManager.currentFilledAmount = driveManager.currentFilledAmount + (driveManager.RefuelBar.transform.FindChild ("RefuelBarGreen").GetComponent<Image> ().fillAmount + 0.1f) / 150;
				driveManager.RefuelBar.transform.FindChild ("RefuelBarGreen").GetComponent<Image> ().fillAmount = driveManager.currentFilledAmount;
			} else if (PlayerPrefs.GetInt ("levelno") == 6 || PlayerPrefs.GetInt ("levelno") == 9) {
				// Destroy only takes effect at the end of the frame. The latch stops the objective
				// step from being counted again before then, or for any later RefuelCollider.
				if (isfuel) {
					isfuel = false;
					Destroy (other.gameObject);
					driveManager.RefuelBar.SetActive (false);
					driveManager.destinationParkingCollider.SetActive (true);
					driveManager.arrowTarget = driveManager.destinationParkingCollider;
					Debug.Log ("ajeeb behaviour");
					driveManager.objectiveCounter += 1;
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
				}

			} else {
				// Full bar in every other level: the passenger and the passenger-activation
				// collider are switched on, and that collider becomes the arrow's target.
				if (isfuel) {
					isfuel = false;
					Destroy (other.gameObject);
					driveManager.RefuelBar.SetActive (false);
					driveManager.passenger.SetActive (true);
					driveManager.activatePassengerCollier.SetActive (true);
					driveManager.arrowTarget = driveManager.activatePassengerCollier;
					Debug.Log ("ajeeb behaviour");
					driveManager.objectiveCounter += 1;
					driveManager.typewriteObj.SetActive (true);
					driveManager.typewritertext.GetComponent<UITextTypeWriter> ().typeText ();
				}

			}
		}
	}

	/// <summary>
	/// Hides the bar when the object leaves the refuel zone before the bar is full. The fill amount
	/// stays in currentFilledAmount, so coming back resumes from the same point.
	/// </summary>
	void OnTriggerExit (Collider other)
	{
		if (other.name.Equals ("RefuelCollider")) {
			driveManager.RefuelBar.SetActive (false);	
		}
	}

	/// <summary>
	/// The colliders are switched on in this order: ParkOnTruck, StationParking, TrainParking,
	/// TrainStationParking, Destination. Each case activates the next collider and points
	/// arrowTarget at it, so a later case cannot fire before the one before it.
	/// </summary>
	void firstLevelScenerio (Collider other)
	{

		// Cases match other.name exactly. If a trigger object is renamed in the scene, its case is
		// skipped, but OnTriggerEnter still counts it as an objective step.
		switch (other.name) {
		case "ParkOnTruck":
			Debug.Log (other.name);
			// yAxis is cleared on the input of the vehicle being left, because vehicleInput is
			// reassigned to another vehicle below and would otherwise keep its last value.
			driveManager.vehicleInput.yAxis = 0;
			other.gameObject.SetActive (false);
			driveManager.truck_bridge.SetActive (false);
			// This vehicle is frozen and hidden. limoDummyTruck stands in for it on the truck
			// until the drop-off case copies the dummy's pose back onto LimoCar.
			this.GetComponent<Rigidbody> ().isKinematic = true;
			this.gameObject.SetActive (false);
			driveManager.limoDummyTruck.SetActive (true);
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.Truck.transform.FindChild ("Front").gameObject.transform;  //for SmoothFollowCam
			// Both orbit and smooth-follow distances are set, so the framing is the same in either
			// camera mode. The values used are 30 for the truck, 35 for the train and 10 for the
			// limo.
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 30;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 30;
			// Both truck rigidbodies are released, and player input moves to the CarController
			// inputs on the truck's Front part.
			driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent<Rigidbody> ().isKinematic = false;				
			driveManager.Truck.transform.FindChild ("group3").gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.vehicleInput = driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent<CarController> ().inputs;
			driveManager.stationParkingCollider.SetActive (true);
			// The guide arrow is swapped in three steps: hide the old arrow's renderer, take the
			// arrow child of the vehicle now driven, then show it. In any other order the new
			// arrow stays hidden or the old one stays visible.
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.Truck.transform.FindChild ("Front").transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.stationParkingCollider;
			break;
		case "StationParking":
			Debug.Log (other.name);
			driveManager.vehicleInput.yAxis = 0;
			other.gameObject.SetActive (false);
			this.GetComponent<Rigidbody> ().isKinematic = true;
			// group3 is frozen again so the parked truck stays in place after control leaves it.
			driveManager.Truck.transform.FindChild ("group3").gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.limoDummyTruck.SetActive (false);
			// The real limo takes the dummy's position and rotation before it is activated, so it
			// appears where the dummy sat on the truck.
			driveManager.LimoCar.transform.position = driveManager.limoDummyTruck.transform.position;
			driveManager.LimoCar.transform.rotation = driveManager.limoDummyTruck.transform.rotation;
			driveManager.LimoCar.SetActive (true);

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.LimoCar.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 10;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 10;// for SmoothFollowCam
			driveManager.LimoCar.GetComponent<Rigidbody> ().isKinematic = false;
			// Here input is assigned through the DriveModeManager on the DriveMode object rather
			// than directly through driveManager.
			driveManager.DriveMode.GetComponent<DriveModeManager> ().vehicleInput = driveManager.LimoCar.GetComponent<CarController> ().inputs;
			driveManager.truck_bridge.SetActive (true);
			driveManager.trainParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.LimoCar.transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.trainParkingCollider;
			break;
		case "TrainParking":
			Debug.Log (other.name);
			driveManager.vehicleInput.yAxis = 0;
			driveManager.Truck.SetActive (false);
			other.gameObject.SetActive (false);
			this.GetComponent<Rigidbody> ().isKinematic = true;
			// The truck is deactivated and its Front CarController disabled. Then the train's
			// semi_root and trailer_root rigidbodies are released and the train UI panel replaces
			// UIPanel1.
			driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent <CarController> ().enabled = false;
			driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent <Rigidbody> ().isKinematic = false;
			driveManager.Train.transform.FindChild ("trailer_root").gameObject.GetComponent <Rigidbody> ().isKinematic = false;
			driveManager.otherVehiclesControls.transform.FindChild ("UIPanel1").gameObject.SetActive (false);
			driveManager.train_UIPanel.SetActive (true);
			driveManager.limoDummyTrain.SetActive (true);

			// semi_root serves as both the camera target and the source of the train's inputs and
			// arrow.
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.Train.transform.FindChild ("semi_root").gameObject.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 35;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 35;// for SmoothFollowCam
			driveManager.vehicleInput = driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent<CarController> ().inputs;
			driveManager.LimoCar.SetActive (false);
			// train_Bridge is hidden while the train is driven and shown again in
			// TrainStationParking.
			driveManager.train_Bridge.SetActive (false);
			driveManager.trainstationParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.Train.transform.FindChild ("semi_root").transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.trainstationParkingCollider;
			break;
		// The case label ends with a space, so the scene trigger's name must carry the same
		// trailing space to match.
		case "TrainStationParking ":
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			// LimoCar is activated before limoDummyTrain is hidden, and then takes the dummy's
			// pose, so the car appears where it rode on the train.
			driveManager.LimoCar.SetActive (true);
			driveManager.otherVehiclesControls.transform.FindChild ("UIPanel1").gameObject.SetActive (true);
			driveManager.train_UIPanel.SetActive (false);
			// Both train rigidbodies are frozen so the train stays put once control returns to the
			// limo.
			driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent <Rigidbody> ().isKinematic = true;
			driveManager.Train.transform.FindChild ("trailer_root").gameObject.GetComponent <Rigidbody> ().isKinematic = true;
			driveManager.limoDummyTrain.SetActive (false);
			driveManager.LimoCar.transform.position = driveManager.limoDummyTrain.transform.position;
			driveManager.LimoCar.transform.rotation = driveManager.limoDummyTrain.transform.rotation;

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.LimoCar.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 10;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 10;


			driveManager.LimoCar.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.vehicleInput = driveManager.LimoCar.GetComponent<CarController> ().inputs;
			driveManager.train_Bridge.SetActive (true);
			driveManager.destinationParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.LimoCar.transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.destinationParkingCollider;
			break;
		// The trigger is deactivated before levelComplete runs, so Destination cannot start the
		// level-complete sequence a second time.
		case "Destination":
			other.gameObject.SetActive (false);
			levelComplete ();
			break;
		}
	}

	/// <summary>
	/// Level 2: picking up the passenger at PassengerActive switches on the destination collider,
	/// and Destination ends the level. This case does not call passenger.SetActive(true).
	/// </summary>
	void secondLevelScenerio (Collider other)
	{
		switch (other.name) {
		case "PassengerActive":
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			// Turns the passenger's Animator off the isIdle state and enables its Passenger
			// component. This vehicle is made kinematic at the same time, so it holds still during
			// the pickup.
			driveManager.passenger.GetComponent<Animator> ().SetBool ("isIdle", false);
			driveManager.passenger.GetComponent<Passenger> ().enabled = true;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.destinationParkingCollider.SetActive (true);
			driveManager.arrowTarget = driveManager.destinationParkingCollider;
			break;
		case "Destination":
			other.gameObject.SetActive (false);
			levelComplete ();
			break;
		}
	}

	/// <summary>
	/// Level 3 works like level 2, except that the passenger object is activated before its
	/// Animator and Passenger component are changed.
	/// </summary>
	void thirdLevelScenerio (Collider other)
	{
		switch (other.name) {
		case "PassengerActive":
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			driveManager.passenger.SetActive (true);
			driveManager.passenger.GetComponent<Animator> ().SetBool ("isIdle", false);
			driveManager.passenger.GetComponent<Passenger> ().enabled = true;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.destinationParkingCollider.SetActive (true);
			driveManager.arrowTarget = driveManager.destinationParkingCollider;
			break;
		case "Destination":
			other.gameObject.SetActive (false);
			levelComplete ();
			break;
		}
	}

	/// <summary>
	/// Level 4: the truck carries the car to the airstrip, then the car drives to planeParking.
	/// planeParking is the last case, so this method has no Destination case.
	/// </summary>
	void fourLevelScenerio (Collider other)
	{
		switch (other.name) {
		case "ParkOnTruck":
			Debug.Log (other.name);
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			driveManager.truck_bridge.SetActive (false);
			this.GetComponent<Rigidbody> ().isKinematic = true;
			this.gameObject.SetActive (false);
			driveManager.limoDummyTruck.SetActive (true);
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.Truck.transform.FindChild ("Front").gameObject.transform;  //for SmoothFollowCam
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 30;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 30;
			driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent<Rigidbody> ().isKinematic = false;				
			driveManager.Truck.transform.FindChild ("group3").gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.vehicleInput = driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent<CarController> ().inputs;
			// airStripCollider takes the place of StationParking as the truck's drop-off point.
			driveManager.airStripCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.Truck.transform.FindChild ("Front").transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.airStripCollider;
			break;
		case "airStripCollider":
			Debug.Log (other.name);
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.Truck.transform.FindChild ("group3").gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.limoDummyTruck.SetActive (false);
			driveManager.LimoCar.transform.position = driveManager.limoDummyTruck.transform.position;
			driveManager.LimoCar.transform.rotation = driveManager.limoDummyTruck.transform.rotation;
			driveManager.LimoCar.SetActive (true);

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.LimoCar.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 10;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 10;// for SmoothFollowCam
			driveManager.LimoCar.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.DriveMode.GetComponent<DriveModeManager> ().vehicleInput = driveManager.LimoCar.GetComponent<CarController> ().inputs;

			driveManager.truck_bridge.SetActive (true);
			driveManager.planeParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.LimoCar.transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.planeParkingCollider;
			break;
		case "planeParking":
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			// This vehicle's rigidbody is made non-kinematic before the object is deactivated.
			// planeLimoDummy stands in for the car on the plane.
			this.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.planeLimoDummy.SetActive (true);
			this.gameObject.SetActive (false);
			// Control moves to the plane: its propeller rigidbody is released, and the
			// ground-vehicle controls are swapped for the plane controls.
			driveManager.cargoPlane.transform.FindChild ("AircraftPropeller").GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.otherVehiclesControls.SetActive (false);
			driveManager.planeControls.SetActive (true);
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.planeobject.transform;
			// Only the smooth-follow distance and height are set for the plane. The orbit distance
			// keeps the 10 set in the airStripCollider case.
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 45;// for SmoothFollowCam
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.height = 25;// for SmoothFollowCam
			// planeBridge is hidden and planeGate shown once the car is aboard.
			driveManager.planeBridge.SetActive (false);
			driveManager.planeGate.SetActive (true);
			break;
		}
	}

	/// <summary>
	/// Level 5: the truck carries the car to truckDestinationCollider, where the limo is unloaded
	/// and pointed at the destination parking collider.
	/// </summary>
	void fiveLevelScenerio (Collider other)
	{

		switch (other.name) {
		case "ParkOnTruck":
			Debug.Log (other.name);
			driveManager.vehicleInput.yAxis = 0;
			other.gameObject.SetActive (false);
			driveManager.truck_bridge.SetActive (false);
			this.GetComponent<Rigidbody> ().isKinematic = true;
			this.gameObject.SetActive (false);
			driveManager.limoDummyTruck.SetActive (true);
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.Truck.transform.FindChild ("Front").gameObject.transform;  //for SmoothFollowCam
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 30;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 30;
			driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent<Rigidbody> ().isKinematic = false;				
			driveManager.Truck.transform.FindChild ("group3").gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.vehicleInput = driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent<CarController> ().inputs;
			driveManager.truckDestinationCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.Truck.transform.FindChild ("Front").transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.truckDestinationCollider;
			break;
		case "truckDestinationCollider":
			Debug.Log (other.name);
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.Truck.transform.FindChild ("group3").gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.limoDummyTruck.SetActive (false);
			driveManager.LimoCar.transform.position = driveManager.limoDummyTruck.transform.position;
			driveManager.LimoCar.transform.rotation = driveManager.limoDummyTruck.transform.rotation;
			driveManager.LimoCar.SetActive (true);

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.LimoCar.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 10;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 10;// for SmoothFollowCam
			driveManager.LimoCar.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.DriveMode.GetComponent<DriveModeManager> ().vehicleInput = driveManager.LimoCar.GetComponent<CarController> ().inputs;
			driveManager.truck_bridge.SetActive (true);
			driveManager.destinationParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.LimoCar.transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.destinationParkingCollider;
			break;
		case "Destination":
			other.gameObject.SetActive (false);
			levelComplete ();
			break;
		}
	}

	/// <summary>
	/// Level 6: after the pickup the next target is the refuel collider. Once that bar is full,
	/// OnTriggerStay makes the destination parking collider the target.
	/// </summary>
	void sixLevelScenerio (Collider other)
	{
		switch (other.name) {
		case "PassengerActive":
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			Debug.Log ("how many time calling");
			driveManager.passenger.SetActive (true);
			driveManager.passenger.GetComponent<Animator> ().SetBool ("isIdle", false);
			driveManager.passenger.GetComponent<Passenger> ().enabled = true;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.refuelParkingCollider.SetActive (true);
			driveManager.arrowTarget = driveManager.refuelParkingCollider;
			break;
		case "Destination":
			other.gameObject.SetActive (false);
			levelComplete ();
			break;
		}
	}

	/// <summary>
	/// Level 7 starts at TrainParking with no truck stage. It continues from train to limo, then
	/// ends with the same plane step as level 4 and has no Destination case.
	/// </summary>
	void sevenLevelScenerio (Collider other)
	{
		switch (other.name) {
		case "TrainParking":
			other.gameObject.SetActive (false);
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.vehicleInput.yAxis = 0;
			driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent <CarController> ().enabled = false;
			driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent <Rigidbody> ().isKinematic = false;
			driveManager.Train.transform.FindChild ("trailer_root").gameObject.GetComponent <Rigidbody> ().isKinematic = false;
			driveManager.otherVehiclesControls.transform.FindChild ("UIPanel1").gameObject.SetActive (false);
			driveManager.train_UIPanel.SetActive (true);
			driveManager.limoDummyTrain.SetActive (true);

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.Train.transform.FindChild ("semi_root").gameObject.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 35;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 35;// for SmoothFollowCam
			driveManager.vehicleInput = driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent<CarController> ().inputs;
			driveManager.LimoCar.SetActive (false);
			driveManager.train_Bridge.SetActive (false);
			driveManager.trainstationParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.Train.transform.FindChild ("semi_root").transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.trainstationParkingCollider;
			break;
		case "TrainStationParking ":
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.LimoCar.SetActive (true);
			driveManager.otherVehiclesControls.transform.FindChild ("UIPanel1").gameObject.SetActive (true);
			driveManager.train_UIPanel.SetActive (false);
			driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent <Rigidbody> ().isKinematic = true;
			driveManager.Train.transform.FindChild ("trailer_root").gameObject.GetComponent <Rigidbody> ().isKinematic = true;
			driveManager.limoDummyTrain.SetActive (false);
			driveManager.LimoCar.transform.position = driveManager.limoDummyTrain.transform.position;
			driveManager.LimoCar.transform.rotation = driveManager.limoDummyTrain.transform.rotation;

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.LimoCar.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 10;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 10;


			driveManager.LimoCar.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.vehicleInput = driveManager.LimoCar.GetComponent<CarController> ().inputs;
			driveManager.train_Bridge.SetActive (true);
			driveManager.planeParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.LimoCar.transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.planeParkingCollider;
			break;
		case "planeParking":
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			this.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.planeLimoDummy.SetActive (true);
			this.gameObject.SetActive (false);
			driveManager.cargoPlane.transform.FindChild ("AircraftPropeller").GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.otherVehiclesControls.SetActive (false);
			driveManager.planeControls.SetActive (true);
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.planeobject.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 45;// for SmoothFollowCam
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.height = 25;// for SmoothFollowCam
			driveManager.planeBridge.SetActive (false);
			driveManager.planeGate.SetActive (true);
			break;
		}
	}

	/// <summary>
	/// Level 8 runs the train stage, then the limo drives to Destination.
	/// </summary>
	void eightLevelScenerio (Collider other)
	{
		switch (other.name) {
		case "TrainParking":
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent <CarController> ().enabled = false;
			driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent <Rigidbody> ().isKinematic = false;
			driveManager.Train.transform.FindChild ("trailer_root").gameObject.GetComponent <Rigidbody> ().isKinematic = false;
			driveManager.otherVehiclesControls.transform.FindChild ("UIPanel1").gameObject.SetActive (false);
			driveManager.train_UIPanel.SetActive (true);
			driveManager.limoDummyTrain.SetActive (true);

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.Train.transform.FindChild ("semi_root").gameObject.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 35;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 35;// for SmoothFollowCam
			driveManager.vehicleInput = driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent<CarController> ().inputs;
			driveManager.LimoCar.SetActive (false);
			driveManager.train_Bridge.SetActive (false);
			driveManager.trainstationParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.Train.transform.FindChild ("semi_root").transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.trainstationParkingCollider;
			break;
		case "TrainStationParking ":
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.LimoCar.SetActive (true);
			driveManager.otherVehiclesControls.transform.FindChild ("UIPanel1").gameObject.SetActive (true);
			driveManager.train_UIPanel.SetActive (false);
			driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent <Rigidbody> ().isKinematic = true;
			driveManager.Train.transform.FindChild ("trailer_root").gameObject.GetComponent <Rigidbody> ().isKinematic = true;
			driveManager.limoDummyTrain.SetActive (false);
			driveManager.LimoCar.transform.position = driveManager.limoDummyTrain.transform.position;
			driveManager.LimoCar.transform.rotation = driveManager.limoDummyTrain.transform.rotation;

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.LimoCar.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 10;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 10;
			driveManager.LimoCar.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.vehicleInput = driveManager.LimoCar.GetComponent<CarController> ().inputs;
			driveManager.train_Bridge.SetActive (true);
			driveManager.destinationParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.LimoCar.transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.destinationParkingCollider;
			break;
		case "Destination":
			other.gameObject.SetActive (false);
			levelComplete ();
			break;
		}
	}

	/// <summary>
	/// Level 9 runs pickup, drop-off, refuel and then destination. OnTriggerStay supplies the step
	/// from refuel to destination.
	/// </summary>
	void nineLevelScenerio (Collider other)
	{
		switch (other.name) {
		case "PassengerActive":
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;			
			driveManager.passenger.GetComponent<Animator> ().SetBool ("isIdle", false);
			driveManager.passenger.GetComponent<Passenger> ().enabled = true;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.dropPassengerCollider.SetActive (true);
			driveManager.arrowTarget = driveManager.dropPassengerCollider;
			break;
		case "dropPassenger":
			// The limo is frozen here and giveControlToLimo releases it one second later. The
			// coroutine is started by its name as a string, so renaming the method stops the call
			// without any compile error.
			driveManager.vehicleInput.yAxis = 0;
			driveManager.LimoCar.GetComponent<Rigidbody> ().isKinematic = true;
			StartCoroutine ("giveControlToLimo");

			other.gameObject.SetActive (false);
			// The passenger is shown again, idle, at passengerPos[4], with its Passenger script
			// off, and turned to face the limo. passengerPos needs at least five entries or the
			// index throws.
			driveManager.passenger.SetActive (true);
			driveManager.passenger.GetComponent <Animator> ().enabled = true;
			driveManager.passenger.GetComponent<Animator> ().SetBool ("isIdle", true);
			driveManager.passenger.GetComponent<Passenger> ().enabled = false;
			driveManager.passenger.transform.position = driveManager.passengerPos [4].transform.position;
			driveManager.passenger.transform.LookAt (driveManager.LimoCar.transform.position);
			driveManager.refuelParkingCollider.SetActive (true);
			driveManager.arrowTarget = driveManager.refuelParkingCollider;

			break;

		case "Destination":
			other.gameObject.SetActive (false);
			levelComplete ();
			break;
		}
	}
	/// <summary>
	/// Waits one second of scaled game time, then makes the limo's rigidbody dynamic again, which
	/// ends the freeze set at drop-off.
	/// </summary>
	IEnumerator giveControlToLimo(){
		yield return new WaitForSeconds (1f);
		driveManager.LimoCar.GetComponent <Rigidbody> ().isKinematic = false;

	}

	/// <summary>
	/// Level 10 uses the same checkpoint chain as level 1: truck, station, train, train station,
	/// destination.
	/// </summary>
	void tenLevelScenerio (Collider other)
	{
		switch (other.name) {
		case "ParkOnTruck":
			Debug.Log (other.name);
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			driveManager.truck_bridge.SetActive (false);
			this.GetComponent<Rigidbody> ().isKinematic = true;
			this.gameObject.SetActive (false);			
			driveManager.limoDummyTruck.SetActive (true);

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.Truck.transform.FindChild ("Front").gameObject.transform;  //for SmoothFollowCam
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 30;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 30;

			driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent<Rigidbody> ().isKinematic = false;				
			driveManager.Truck.transform.FindChild ("group3").gameObject.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.vehicleInput = driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent<CarController> ().inputs;
			driveManager.stationParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.Truck.transform.FindChild ("Front").transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.stationParkingCollider;
			break;
		case "StationParking":
			Debug.Log (other.name);
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.Truck.transform.FindChild ("group3").gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.limoDummyTruck.SetActive (false);
			driveManager.LimoCar.transform.position = driveManager.limoDummyTruck.transform.position;
			driveManager.LimoCar.transform.rotation = driveManager.limoDummyTruck.transform.rotation;
			driveManager.LimoCar.SetActive (true);

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.LimoCar.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 10;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 10;// for SmoothFollowCam
			driveManager.LimoCar.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.DriveMode.GetComponent<DriveModeManager> ().vehicleInput = driveManager.LimoCar.GetComponent<CarController> ().inputs;

			driveManager.truck_bridge.SetActive (true);
			driveManager.trainParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.LimoCar.transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.trainParkingCollider;
			break;
		case "TrainParking":
			Debug.Log (other.name);
			driveManager.Truck.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			other.gameObject.SetActive (false);
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.Truck.transform.FindChild ("Front").gameObject.GetComponent <CarController> ().enabled = true;
			driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent <Rigidbody> ().isKinematic = false;
			driveManager.Train.transform.FindChild ("trailer_root").gameObject.GetComponent <Rigidbody> ().isKinematic = false;
			driveManager.otherVehiclesControls.transform.FindChild ("UIPanel1").gameObject.SetActive (false);
			driveManager.train_UIPanel.SetActive (true);
			driveManager.limoDummyTrain.SetActive (true);

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.Train.transform.FindChild ("semi_root").gameObject.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 35;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 35;// for SmoothFollowCam
			driveManager.vehicleInput = driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent<CarController> ().inputs;
			driveManager.LimoCar.SetActive (false);
			driveManager.train_Bridge.SetActive (false);
			driveManager.trainstationParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.Train.transform.FindChild ("semi_root").transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.trainstationParkingCollider;
			break;
		case "TrainStationParking ":
			other.gameObject.SetActive (false);
			driveManager.vehicleInput.yAxis = 0;
			this.GetComponent<Rigidbody> ().isKinematic = true;
			driveManager.LimoCar.SetActive (true);
			driveManager.otherVehiclesControls.transform.FindChild ("UIPanel1").gameObject.SetActive (true);
			driveManager.train_UIPanel.SetActive (false);
			driveManager.Train.transform.FindChild ("semi_root").gameObject.GetComponent <Rigidbody> ().isKinematic = true;
			driveManager.Train.transform.FindChild ("trailer_root").gameObject.GetComponent <Rigidbody> ().isKinematic = true;
			driveManager.limoDummyTrain.SetActive (false);
			driveManager.LimoCar.transform.position = driveManager.limoDummyTrain.transform.position;
			driveManager.LimoCar.transform.rotation = driveManager.limoDummyTrain.transform.rotation;

			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().target = driveManager.LimoCar.transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().orbitSettings.distance = 10;// for orbit
			driveManager.Cam_Main.GetComponent<VehicleCameraController> ().smoothFollowSettings.distance = 10;


			driveManager.LimoCar.GetComponent<Rigidbody> ().isKinematic = false;
			driveManager.vehicleInput = driveManager.LimoCar.GetComponent<CarController> ().inputs;
			driveManager.train_Bridge.SetActive (true);
			driveManager.destinationParkingCollider.SetActive (true);
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = false;
			driveManager.arrow = driveManager.LimoCar.transform.FindChild ("arrow").gameObject;
			driveManager.arrow.GetComponent<MeshRenderer> ().enabled = true;
			driveManager.arrowTarget = driveManager.destinationParkingCollider;
			break;

		case "Destination":
			other.gameObject.SetActive (false);
			levelComplete ();
			break;

		}
	}

	/// <summary>
	/// Ends the level. It mutes the music and plays the completion clip, shows the banner and the
	/// end-of-gameplay interstitial, freezes and silences LimoCar, and shows the overlay and
	/// objective panel.
	/// </summary>
	void levelComplete ()
	{
		SoundManager.instance.musicSource.volume=0;
		SoundManager.instance.PlaySingle (SoundManager.instance.efxSourcecomplete.clip);
		MoPubAds.showBanner ();
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		driveManager.LimoCar.GetComponent <Rigidbody> ().isKinematic = true;
		driveManager.transParentIMG.SetActive (true);
		driveManager.objectiveComplete.SetActive (true);
		driveManager.LimoCar.GetComponent<AudioSource> ().enabled = false;
		// The remove-ads button is shown unless the saved flag equals 1. A missing key reads as 0,
		// so the button shows.
		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 1) {
			driveManager.removeads.SetActive (false);
		} else {
			driveManager.removeads.SetActive (true);
		}
		// Disabling the Timer component stops its per-frame callbacks, and CancelInvoke drops any
		// Invoke calls it has pending, so its countdown stops once the level is won.
		driveManager.timer.GetComponent<Timer> ().enabled = false;
		driveManager.timer.GetComponent<Timer> ().CancelInvoke ();
		// Finishing level 10 neither unlocks a level nor counts towards the rating prompt; it hides
		// the Next button, as there is no level after it.
		if (PlayerPrefs.GetInt ("levelno") != 10) {
			checkNextLevel ();
			checkRateUsVisibleTime ();
		} else {
			driveManager.objectiveComplete.transform.FindChild ("Next").gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// Moves levelno forward for the Next button, and unlocks one more level when the finished
	/// level is the highest unlocked. For example, levelno 3 with totallevelsno 3 sets both to 4.
	/// Levelno 2 with totallevelsno 5 sets levelno to 3 and leaves totallevelsno at 5.
	/// </summary>
	void checkNextLevel ()
	{
		if (PlayerPrefs.GetInt ("levelno") == 10) {
			driveManager.objectiveComplete.transform.FindChild ("Next").gameObject.SetActive (false);
		}
		int levelcount = PlayerPrefs.GetInt ("levelno");
		// The >= test also holds when totallevelsno is missing and reads as 0; that key is then
		// written as levelno + 1.
		if (PlayerPrefs.GetInt ("levelno") >= PlayerPrefs.GetInt ("totallevelsno")) {
			levelcount++;
			PlayerPrefs.SetInt ("levelno", levelcount);
			PlayerPrefs.SetInt ("totallevelsno", levelcount);
			Debug.Log ("current level Val" + PlayerPrefs.GetInt ("levelno"));
		} else {
			levelcount++;
			PlayerPrefs.SetInt ("levelno", levelcount);
			Debug.Log ("current level Val" + PlayerPrefs.GetInt ("levelno"));
		}

		Debug.Log ("toatallevels" + PlayerPrefs.GetInt ("totallevelsno"));
	}

	/// <summary>
	/// Counts level completions across sessions. On every third one it shows the rating dialog in
	/// place of the remove-ads button and resets the count.
	/// </summary>
	void checkRateUsVisibleTime ()
	{
		int rateUsCount = PlayerPrefs.GetInt ("rateuscount");       //first time value
		rateUsCount++;                                  //first time value 0++ = 1;
		PlayerPrefs.SetInt ("rateuscount", rateUsCount);       // value is 1
		// The count runs 1, 2, 3 and then resets to 0, so the dialog appears on completions 3, 6,
		// 9 and so on. Level 10 completions never reach this method.
		if (PlayerPrefs.GetInt ("rateuscount") == 3) {
			driveManager.removeads.SetActive (false);
			driveManager.rateUSDialog.SetActive (true);
			PlayerPrefs.SetInt ("rateuscount", 0);
			rateUsCount = 0;
		}
	}
}
