using System.Collections.Generic;
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the objects of the game scene, TransportCity, as the scene holds them: named as the
/// scripts look them up, with the components and fields each script uses. Plain objects, no art.
/// The host then runs the frames; the scene's scripts do the rest.
/// </summary>
public class TransportCityScene
{
	public DriveModeManager manager;
	public VehicleCameraController camera;
	public GamePlayUIController ui;
	public Text objectiveText;
	public Passenger passenger;
	public PickUpVehicle player;
	public SwitchLimoz limoSwitcher;
	public GameObject[] freeLimos = new GameObject[4];
	public GameObject[] limoIndications = new GameObject[4];
	public readonly Dictionary<string, GameObject> zones = new Dictionary<string, GameObject>();

	public static TransportCityScene Build()
	{
		TransportCityScene scene = new TransportCityScene();
		scene.BuildScene();
		return scene;
	}

	/// <summary>
	/// The vehicle the camera follows, which is the one driven.
	/// </summary>
	public GameObject Driven => camera.target.gameObject;

	public void Run(float seconds, float frame = 0.05f)
	{
		for (float t = 0f; t < seconds; t += frame)
		{
			EngineLoop.Frame(frame);
		}
	}

	/// <summary>
	/// Drives the vehicle the camera follows into the zone, as the engine reports it: OnTriggerEnter,
	/// and in the refuel zone OnTriggerStay each frame until the zone is gone. A zone that the scene
	/// does not have, or that is not active, changes nothing; the result says whether it was there.
	/// </summary>
	public bool Enter(string zoneName)
	{
		if (!zones.TryGetValue(zoneName, out GameObject zone) || zone == null || !zone.activeInHierarchy)
		{
			return false;
		}
		GameObject vehicle = Driven;
		Collider collider = zone.GetComponent<Collider>();
		vehicle.SendMessage("OnTriggerEnter", collider);
		for (int i = 0; zoneName == "RefuelCollider" && zone != null && i < 10000; i++)
		{
			vehicle.SendMessage("OnTriggerStay", collider);
			EngineLoop.Frame(0.02f);
		}
		return true;
	}

	/// <summary>
	/// The passenger walks until it reaches its pick point; then, as the engine would, the passenger
	/// gets the pick point's trigger and the limo the passenger's.
	/// </summary>
	public void Board()
	{
		Passenger walker = passenger;
		for (int i = 0; i < 400 && (walker.target == null || Vector3.Distance(walker.transform.position, walker.target.position) > 0.01f); i++)
		{
			EngineLoop.Frame(0.1f);
		}
		walker.gameObject.SendMessage("OnTriggerEnter", walker.target.GetComponent<Collider>());
		manager.LimoCar.SendMessage("OnTriggerEnter", walker.GetComponent<Collider>());
	}

	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		go.SetActive(active);
		return go;
	}

	GameObject Zone(string name, bool active = false)
	{
		GameObject zone = Make(name, null, active);
		zone.AddComponent<BoxCollider>();
		zones[name] = zone;
		return zone;
	}

	static GameObject[] Markers(string name, int count, Vector3 first, Vector3 step)
	{
		GameObject[] markers = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			markers[i] = Make(name + (i + 1));
			markers[i].transform.position = first + step * i;
			markers[i].transform.rotation = Quaternion.Euler(0f, 10f * i, 0f);
		}
		return markers;
	}

	// A vehicle that a player can drive: body, controller, engine sound, trigger and guide arrow.
	static GameObject Vehicle(string name, GameObject parent)
	{
		GameObject vehicle = Make(name, parent);
		vehicle.AddComponent<Rigidbody>();
		vehicle.AddComponent<CarController>();
		vehicle.AddComponent<AudioSource>();
		vehicle.AddComponent<BoxCollider>();
		Make("arrow", vehicle).AddComponent<MeshRenderer>().enabled = false;
		return vehicle;
	}

	// A carrier of the limo, hidden until a mission: the part driven, which takes the level's zones,
	// and the part towed.
	static GameObject Carrier(string name, string driven, string towed, out GameObject front)
	{
		GameObject carrier = Make(name, null, false);
		front = Vehicle(driven, carrier);
		front.AddComponent<LevelsCollidersEvents>();
		Make(towed, carrier).AddComponent<Rigidbody>();
		return carrier;
	}

	// The limo shown riding on a carrier while the real one is hidden.
	static GameObject Dummy(string name, GameObject carrier, float z)
	{
		GameObject dummy = Make(name, carrier, false);
		dummy.transform.position = new Vector3(0f, 2f, z);
		return dummy;
	}

	static T Child<T>(string name, GameObject parent) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	void BuildScene()
	{
		GameObject sounds = Make("SoundManager");
		SoundManager soundManager = sounds.AddComponent<SoundManager>();
		AudioSource[] sources = new AudioSource[6];
		string[] soundNames = { "effectsButton", "music", "effectslvlCmplt", "effectslvlfail", "effectsWritting", "brakeffect" };
		for (int i = 0; i < sources.Length; i++)
		{
			sources[i] = Make(soundNames[i], sounds).AddComponent<AudioSource>();
			sources[i].clip = new AudioClip { name = soundNames[i] };
		}
		soundManager.efxSource = sources[0];
		soundManager.musicSource = sources[1];
		soundManager.efxSourcecomplete = sources[2];
		soundManager.efxSourcefail = sources[3];
		soundManager.effectsWritting = sources[4];
		soundManager.brakeffect = sources[5];

		GameObject managerObject = Make("DriveModeManager");
		DriveModeManager m = manager = managerObject.AddComponent<DriveModeManager>();
		m.DriveMode = managerObject;

		m.Cam_Main = Make("Cam_Main");
		m.Cam_Main.tag = "MainCamera";
		camera = m.Cam_Main.AddComponent<VehicleCameraController>();

		// The career vehicles, hidden until a mission shows them.
		m.LimoCar = Vehicle("LimoCar", null);
		m.LimoCar.SetActive(false);
		m.LimoCar.AddComponent<LevelsCollidersEvents>();
		m.LimoCar.AddComponent<LimozHealth>().healthBar = Make("HealthBar");
		Child<Image>("healthBar", m.LimoCar.GetComponent<LimozHealth>().healthBar);

		m.Truck = Carrier("Truck", "Front", "group3", out m.truckFront);
		m.limoDummyTruck = Dummy("LimoDummyTruck", m.Truck, 25f);
		m.truck_bridge = Make("TruckBridge");
		m.Train = Carrier("Train", "semi_root", "trailer_root", out m.trainFront);
		m.limoDummyTrain = Dummy("LimoDummyTrain", m.Train, 300f);
		m.train_Bridge = Make("TrainBridge");

		m.cargoPlane = Make("CargoPlane", null, false);
		m.planeobject = Make("AircraftPropeller", m.cargoPlane);
		m.planeobject.AddComponent<Rigidbody>();
		m.planeobject.AddComponent<AudioSource>();
		m.planeobject.AddComponent<PlaneFlaying>();
		m.planeLimoDummy = Make("PlaneLimoDummy", m.cargoPlane, false);
		m.planeBridge = Make("PlaneBridge");
		m.planeGate = Make("PlaneGate", null, false);
		m.planeControls = Make("PlaneControls", null, false);
		m.planeCameras = Make("PlaneCameras", null, false);

		// Controls and the free-roam player.
		m.otherVehiclesControls = Make("VehicleControls", null, false);
		Make("UIPanel1", m.otherVehiclesControls);
		m.train_UIPanel = Make("TrainUIPanel", null, false);
		Child<Image>("AccelImg", m.train_UIPanel);
		Child<Image>("BackImg", m.train_UIPanel);
		m.trainaccel = Make("TrainAccel", m.train_UIPanel);
		m.trainaccel.AddComponent<Image>();
		m.trainaccel.AddComponent<Button>();
		m.trainback = Make("TrainBack", m.train_UIPanel);
		m.trainback.AddComponent<Image>().enabled = false;
		m.trainback.AddComponent<Button>().enabled = false;
		m.V_I_O = Make("VehicleIndication", null, false);
		m.limoOnMiniMap = Make("LimoOnMiniMap", null, false);
		m.T_P_UI = Make("TPUI", null, false);
		m.T_P_C = Make("TPController", null, false);
		GameObject walker = Make("ThirdPersonController", m.T_P_C);
		walker.AddComponent<BoxCollider>();
		player = walker.AddComponent<PickUpVehicle>();
		m.freeModeObjects = Make("FreeModeObjects", null, false);
		m.swithcVehicle = Make("SwitchVehicleButton", null, false);
		BuildFreeRoam(m);

		// Objective, timer, refuel bar, panels.
		m.timer = Make("Timer", null, false);
		m.timer.AddComponent<Text>();
		m.timer.AddComponent<Timer>().countdown = 300;
		m.objectivesPanel = m.typewriteObj = Make("ObjectivesPanel", null, false);
		m.typewritertext = Make("ObjectiveText", m.typewriteObj);
		objectiveText = m.typewritertext.AddComponent<Text>();
		m.typewritertext.AddComponent<UITextTypeWriter>();
		m.RefuelBar = Make("RefuelBar", null, false);
		m.RefuelBar.AddComponent<Image>();
		Child<Image>("RefuelBarGreen", m.RefuelBar).fillAmount = 0f;
		m.workshopBar = new Sprite { name = "workshopBar" };
		m.objectiveComplete = Make("ObjectiveComplete", null, false);
		Make("Next", m.objectiveComplete);
		m.ObjectiveFail = Make("ObjectiveFail", null, false);
		m.rateUSDialog = Make("RateUsDialog", null, false);
		m.transParentIMG = Make("TransparentImage", null, false);
		m.timeUPPanel = Make("TimeUpPanel", null, false);
		m.pausePanel = Make("PausePanel", null, false);
		m.removeads = Make("RemoveAds", null, false);
		m.cubepoint = Make("CubePoint", null, false);
		GameObject gameplayUI = Make("GamePlayUI");
		ui = gameplayUI.AddComponent<GamePlayUIController>();
		Make("PauseBtn", gameplayUI).AddComponent<Button>();

		m.limoMAT = new Material { name = "limo" };
		m.limozTextures = new Texture[4];
		for (int i = 0; i < 4; i++)
		{
			m.limozTextures[i] = new Texture { name = "limo" + (i + 1) };
		}

		// Zones, hidden until the level's chain reaches them; the sky zone of the plane is always there.
		m.truckParkingCollider = Zone("ParkOnTruck");
		m.stationParkingCollider = Zone("StationParking");
		m.trainParkingCollider = Zone("TrainParking");
		m.trainstationParkingCollider = Zone("TrainStationParking ");
		m.planeParkingCollider = Zone("planeParking");
		m.airStripCollider = Zone("airStripCollider");
		m.truckDestinationCollider = Zone("truckDestinationCollider");
		m.refuelParkingCollider = Zone("RefuelCollider");
		m.destinationParkingCollider = Zone("Destination");
		m.activatePassengerCollier = Zone("PassengerActive");
		m.dropPassengerCollider = Zone("dropPassenger");
		Zone("flying", true).tag = "flying";

		m.startPositions = Markers("StartPosition", 10, new Vector3(100f, 0f, 0f), new Vector3(100f, 0f, 0f));
		m.truckPostions = Markers("TruckPosition", 4, new Vector3(100f, 0f, 20f), new Vector3(100f, 0f, 0f));
		m.destinationColliderPos = Markers("DestinationPosition", 10, new Vector3(100f, 0f, 500f), new Vector3(100f, 0f, 0f));
		m.refuelColliderPos = Markers("RefuelPosition", 3, new Vector3(100f, 0f, 50f), new Vector3(100f, 0f, 0f));
		m.passengerPos = Markers("PassengerPosition", 5, new Vector3(0f, 0f, 30f), new Vector3(3f, 0f, 0f));
		m.passengerColliderPos = Markers("PassengerColliderPosition", 4, new Vector3(0f, 0f, 10f), new Vector3(3f, 0f, 0f));

		// The passenger walks to the nearer of the two pick points beside the limo's door.
		GameObject passengerObject = Make("Passenger", null, false);
		passengerObject.AddComponent<Animator>();
		passengerObject.AddComponent<Rigidbody>();
		passengerObject.AddComponent<BoxCollider>();
		passenger = passengerObject.AddComponent<Passenger>();
		passenger.enabled = false;
		passenger.speed = 5f;
		passenger.Passengertarget = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject pick = Make("PassengerPick", null, false);
			pick.AddComponent<BoxCollider>();
			pick.transform.position = new Vector3(i == 0 ? -5f : 5f, 0f, 0f);
			passenger.Passengertarget[i] = pick.transform;
		}
		m.passenger = passengerObject;
	}

	// The free-roam limos: Black, White, Yellow and Pink, parked, each with its boarding triggers
	// and its red (free) and green (boarded) markers.
	void BuildFreeRoam(DriveModeManager m)
	{
		string[] colours = { "Black", "White", "Yellow", "Pink" };
		player.limoz = freeLimos;
		player.T_P_C = m.T_P_C;
		player.redpoints = new GameObject[4];
		player.greenpoints = new GameObject[4];
		player.leave = Make("LeaveButton", null, false);
		GameObject switcher = Make("LimoSwitcher", m.freeModeObjects);
		limoSwitcher = switcher.AddComponent<SwitchLimoz>();
		limoSwitcher.limoz = freeLimos;
		SwitchPlayerIndication indication = switcher.AddComponent<SwitchPlayerIndication>();
		indication.playerVehcles = freeLimos;
		indication.playerVehiclesIndication = limoIndications;
		for (int i = 0; i < 4; i++)
		{
			GameObject limo = freeLimos[i] = Vehicle(colours[i], m.freeModeObjects);
			limo.transform.position = new Vector3(20f * i, 0f, -50f);
			limo.GetComponent<Rigidbody>().isKinematic = true;
			limo.GetComponent<AudioSource>().enabled = false;
			Make("boxCollider", limo).AddComponent<BoxCollider>();
			foreach (string side in new[] { "leftPos", "rightPos" })
			{
				GameObject door = Make(side, limo);
				door.AddComponent<BoxCollider>();
				door.AddComponent<SpawnCharact>();
			}
			player.redpoints[i] = Make("RedPoint", limo);
			player.redpoints[i].AddComponent<MeshRenderer>();
			player.greenpoints[i] = Make("GreenPoint", limo);
			player.greenpoints[i].AddComponent<MeshRenderer>().enabled = false;
			limoIndications[i] = Make("Indication", limo, false);
		}
	}
}
