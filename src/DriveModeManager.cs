/*
 * Sets up the driving scene from PlayerPrefs and relays UI input to the player's vehicle. Awake
 * reads "drivemode": 1 starts free ride with the third-person controller as camera target; any
 * other value starts a mission, with the limo as player vehicle, truck, train and plane parts
 * frozen as kinematic, and "levelno" choosing spawns, colliders and the guide arrow's target.
 * Update keeps the arrow aimed and ties vehicle controls and sounds to their kinematic flags. The
 * Car* methods write the shared vehicleInput, switching to fixed train throttle while the camera
 * follows "semi_root".
 */
using UnityEngine; using EVP;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class DriveModeManager : MonoBehaviour {
    /// <summary>
    /// Input block the Car* methods write to; only the mission branch of Awake assigns it here,
    /// from the limo's CarController, so in free ride it keeps whatever the Inspector set.
    /// </summary>
    public Inputs vehicleInput;
    // objects
    // truck
    public GameObject Truck, truckFront, trainFront, limoDummyTruck, truck_bridge;
    // limo
    public GameObject LimoCar, limoDummyTrain;
    // train
    public GameObject Train, train_Bridge;
    // camera
    public GameObject Cam_Main;    

    // controlls
    public GameObject DriveMode;
    public GameObject otherVehiclesControls;

    //plane
    public GameObject cargoPlane, planeLimoDummy,planeControls,planeCameras, planeBridge,planeGate;

    // free ride objects
    public GameObject freeModeObjects, passenger;

    // Refueling
    public GameObject RefuelBar;
    public Sprite workshopBar;

    // stamina
    public float currentFilledAmount;

    // helping aroow
    public GameObject arrow, arrowTarget;



    // markers

    public GameObject truckParkingCollider;
    public GameObject trainParkingCollider;
    public GameObject planeParkingCollider;
    public GameObject stationParkingCollider,trainstationParkingCollider,refuelParkingCollider,destinationParkingCollider, activatePassengerCollier, airStripCollider, truckDestinationCollider, dropPassengerCollider;

    /// <summary>
    /// Marker arrays indexed per level in Awake: startPositions and destinationColliderPos are read
    /// up to index 9, truckPostions and passengerPos up to 3, refuelColliderPos up to 2, so shorter
    /// arrays throw for those levels.
    /// </summary>
    public GameObject[] startPositions, passengerPos, passengerColliderPos, refuelColliderPos, destinationColliderPos,truckPostions;

    // complete
    public GameObject objectiveComplete, ObjectiveFail,rateUSDialog,transParentIMG, timeUPPanel;

    public GameObject pausePanel, truckOnMiniMap, limoOnMiniMap, trainOnMiniMap, planeOnMiniMap;

    public GameObject V_I_O,T_P_C, T_P_UI, minimapCam, objectivesPanel;

    /// <summary>
    /// Awake picks one of the first four entries at random, so at least four textures are needed.
    /// </summary>
    public Texture[] limozTextures;
    // material

    public Material limoMAT;

    public GameObject removeads, swithcVehicle, train_UIPanel, timer,rearLeftLight, rearRightLight,trainaccel,trainback,planeobject;

    public GameObject typewriteObj,typewritertext;

    public int objectiveCounter;

    public GameObject cubepoint;
  
    // Use this for initialization

    void Awake () {
        
        Cam_Main.SetActive(true);
        // 1 is what DriveModeController's selection and limoDriveMode store; a missing key reads 0
        // and falls to the mission branch.
        if (PlayerPrefs.GetInt("drivemode")==1)
        {
            freeModeObjects.SetActive(true);
            T_P_UI.SetActive(true);
            T_P_C.SetActive(true);
            // Orbit and smooth-follow distances both become 5, and both camera targets point at
            // T_P_C's ThirdPersonController child.
            Cam_Main.GetComponent<VehicleCameraController>().orbitSettings.distance=5;
            Cam_Main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance=5;
            Cam_Main.GetComponent<VehicleCameraController>().target = T_P_C.transform.FindChild("ThirdPersonController").gameObject.transform;
            Cam_Main.GetComponent<VehicleCameraController>().targetFixedPosition= T_P_C.transform.FindChild("ThirdPersonController").gameObject.transform;
        }
        else
        {
            freeModeObjects.SetActive(false);
            otherVehiclesControls.SetActive(true);
            V_I_O.SetActive(true);

            LimoCar.SetActive(true);
            Truck.SetActive(true);
            Train.SetActive(true);
            cargoPlane.SetActive(true);
            // All four vehicles are activated while the third-person controller is hidden, so the
            // player starts in the limo.
            T_P_C.SetActive(false);

            timer.SetActive(true);
            objectivesPanel.SetActive(true);

            // Kinematic bodies are not moved by physics; Update reads this flag on truckFront,
            // trainFront and planeobject to switch their controllers and audio, so clearing
            // isKinematic is what re-enables the truck's controller and the plane's sound there.
            Truck.transform.FindChild("Front").GetComponent<Rigidbody>().isKinematic=true;
            Truck.transform.FindChild("group3").GetComponent<Rigidbody>().isKinematic = true;

            Train.transform.FindChild("semi_root").GetComponent<Rigidbody>().isKinematic = true;
            Train.transform.FindChild("trailer_root").GetComponent<Rigidbody>().isKinematic = true;


            cargoPlane.transform.FindChild("AircraftPropeller").GetComponent<Rigidbody>().isKinematic = true;
            



            // Binds the shared input block to the limo, so CarSteer and the acceleration methods
            // drive the limo until vehicleInput is reassigned.
            vehicleInput = LimoCar.GetComponent<CarController>().inputs;
            Cam_Main.GetComponent<VehicleCameraController>().targetFixedPosition = LimoCar.transform;
            Cam_Main.GetComponent<VehicleCameraController>().target= LimoCar.transform;

            // Replaces any Inspector arrow with the limo's "arrow" child and shows its mesh, so
            // the guide arrow travels with the limo.
            arrow = LimoCar.transform.FindChild("arrow").gameObject;
            arrow.GetComponent<MeshRenderer>().enabled = true;
            limoOnMiniMap.SetActive(true);
           
            // Random.Range with int arguments excludes the upper bound, so rand is 0 to 3; writing
            // mainTexture on the Material changes every renderer that uses limoMAT.
            int rand= Random.Range(0,4);
            limoMAT.mainTexture= limozTextures[rand];
            // Each case puts the limo at startPositions[level - 1] (level 3 uses index 2) and
            // places that level's markers; arrowTarget is what the arrow turns toward. A level
            // outside 1 to 10 matches no case, leaving the limo where the scene placed it and
            // arrowTarget at its Inspector value.
            switch (PlayerPrefs.GetInt("levelno")) {
                case 1:
                    LimoCar.transform.position=startPositions[0].transform.position;
                    LimoCar.transform.rotation= startPositions[0].transform.rotation;

                    Truck.transform.position = truckPostions[0].transform.position;
                    Truck.transform.rotation = truckPostions[0].transform.rotation;
                    
                    destinationParkingCollider.transform.position = destinationColliderPos[0].transform.position;
                    // Truck levels (1, 4, 5, 10) move the truck to a spawn, aim the arrow at it
                    // and enable truckParkingCollider.
                    arrowTarget= Truck;
                    truckParkingCollider.SetActive(true);
                    break;

                case 2:
                    LimoCar.transform.position = startPositions[1].transform.position;
                    LimoCar.transform.rotation = startPositions[1].transform.rotation;
                    // Levels 2 and 3 send the player to refuel first: the refuel collider is
                    // enabled and targeted while the passenger and pickup collider are placed
                    // ahead.
                    refuelParkingCollider.SetActive(true);
                    refuelParkingCollider.transform.position = refuelColliderPos[0].transform.position;
                    passenger.SetActive(true);
                    passenger.transform.position = passengerPos[0].transform.position;
                    
                    activatePassengerCollier.transform.position = passengerColliderPos[0].transform.position;
                    destinationParkingCollider.transform.position = destinationColliderPos[1].transform.position;
                    arrowTarget = refuelParkingCollider;

                    break;

                case 3:
                    LimoCar.transform.position = startPositions[2].transform.position;
                    LimoCar.transform.rotation = startPositions[2].transform.rotation;
                    refuelParkingCollider.SetActive(true);
                    refuelParkingCollider.transform.position = refuelColliderPos[1].transform.position;
                   
                    passenger.SetActive(true);

                    passenger.transform.position = passengerPos[1].transform.position;
                    activatePassengerCollier.transform.position = passengerColliderPos[1].transform.position;
                    destinationParkingCollider.transform.position = destinationColliderPos[2].transform.position;
                    // Only level 3 swaps the refuel bar sprite for workshopBar.
                    RefuelBar.GetComponent<Image>().sprite = workshopBar;
                    arrowTarget = refuelParkingCollider;
                    break;

                case 4:
                    LimoCar.transform.position = startPositions[3].transform.position;
                    LimoCar.transform.rotation = startPositions[3].transform.rotation;
                    Truck.transform.position = truckPostions[1].transform.position;
                    Truck.transform.rotation = truckPostions[1].transform.rotation;
                    
                    arrowTarget = Truck;
                    truckParkingCollider.SetActive(true);
                    break;

                case 5:
                    LimoCar.transform.position = startPositions[4].transform.position;
                    LimoCar.transform.rotation = startPositions[4].transform.rotation;
                    Truck.transform.position = truckPostions[2].transform.position;
                    Truck.transform.rotation = truckPostions[2].transform.rotation;
                   
                    destinationParkingCollider.transform.position = destinationColliderPos[4].transform.position;
                    arrowTarget = Truck;
                    // Levels 5 and 8 also call the camera controller's fixedModeCam and
                    // DoFixedCamera and enable cubepoint.
                    Cam_Main.GetComponent<VehicleCameraController>().fixedModeCam();
                    Cam_Main.GetComponent<VehicleCameraController>().DoFixedCamera();
                    cubepoint.SetActive(true);
                    
                    truckParkingCollider.SetActive(true);
                    break;

                case 6:
                    LimoCar.transform.position = startPositions[5].transform.position;
                    LimoCar.transform.rotation = startPositions[5].transform.rotation;
                    // Level 6 targets the pickup collider directly; the refuel collider is moved
                    // but its active state is left as it was.
                    activatePassengerCollier.SetActive(true);
                    refuelParkingCollider.transform.position = refuelColliderPos[2].transform.position;
                    
                    passenger.SetActive(true);
                    passenger.transform.position = passengerPos[2].transform.position;
                    activatePassengerCollier.transform.position = passengerColliderPos[2].transform.position;
                    destinationParkingCollider.transform.position = destinationColliderPos[5].transform.position;
                    arrowTarget = activatePassengerCollier;
                    break;

                case 7:
                    LimoCar.transform.position = startPositions[6].transform.position;
                    LimoCar.transform.rotation = startPositions[6].transform.rotation;
                    // Levels 7 and 8 enable and target the train parking collider.
                    trainParkingCollider.SetActive(true);
                    
                    arrowTarget = trainParkingCollider;
                    break;

                case 8:
                    LimoCar.transform.position = startPositions[7].transform.position;
                    LimoCar.transform.rotation = startPositions[7].transform.rotation;
                    trainParkingCollider.SetActive(true);
                    destinationParkingCollider.transform.position = destinationColliderPos[7].transform.position;
                    Cam_Main.GetComponent<VehicleCameraController>().fixedModeCam();
                    Cam_Main.GetComponent<VehicleCameraController>().DoFixedCamera();
                    cubepoint.SetActive(true);
                    arrowTarget = trainParkingCollider;
                    
                    break;

                case 9:
                    LimoCar.transform.position = startPositions[8].transform.position;
                    LimoCar.transform.rotation = startPositions[8].transform.rotation;
                    passenger.SetActive(true);
                    activatePassengerCollier.SetActive(true);
                    passenger.transform.position = passengerPos[3].transform.position;
                    activatePassengerCollier.transform.position = passengerColliderPos[3].transform.position;
                    destinationParkingCollider.transform.position = destinationColliderPos[8].transform.position;
                    // The arrow targets the marker passengerColliderPos[3] itself, which is where
                    // the pickup collider was just moved.
                    arrowTarget = passengerColliderPos[3];
                    break;

                case 10:
                    LimoCar.transform.position = startPositions[9].transform.position;
                    LimoCar.transform.rotation = startPositions[9].transform.rotation;
                    Truck.transform.position = truckPostions[3].transform.position;
                    Truck.transform.rotation = truckPostions[3].transform.rotation;
                    destinationParkingCollider.transform.position = destinationColliderPos[9].transform.position;
                    arrowTarget = Truck;
                    truckParkingCollider.SetActive(true);
                    break;


            }
        }
    }

    // Update is called once per frame
    void Update () {        

        // Only the mission branch of Awake assigns these, so in free ride they hold their
        // Inspector values, possibly null; the check skips aiming then.
        if (arrow != null && arrowTarget!= null)
        {
            
            // LookAt turns the arrow's forward axis toward the target's current position each
            // frame, so it follows a moving truck.
            arrow.transform.LookAt(arrowTarget.transform.position);
            
        }

        // Truck controls and engine sound track the kinematic flag every frame: a frozen body
        // means no driving and silence, a dynamic one turns both back on.
        if (truckFront.GetComponent<Rigidbody>().isKinematic)
        {
            truckFront.GetComponent<CarController>().enabled=false;
            truckFront.GetComponent<AudioSource>().enabled = false;
                   }
        else
        {
            truckFront.GetComponent<CarController>().enabled = true;
            truckFront.GetComponent<AudioSource>().enabled = true;
        }
            // Train audio is only switched off here; CarAccelForward turns it on and CarHandBrake
            // off again.
            if (trainFront.GetComponent<Rigidbody>().isKinematic)
        {
            trainFront.GetComponent<AudioSource>().enabled = false;
        }

        // Plane audio simply mirrors the kinematic flag.
        if (planeobject.GetComponent<Rigidbody>().isKinematic)
        {
            planeobject.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            planeobject.GetComponent<AudioSource>().enabled = true;
        }

    }
    /// <summary>
    /// Called by UI with an axis value. When the camera target is named "semi_root" (the name of
    /// the Train child frozen in Awake), throttle goes to 1 regardless of amount, train audio
    /// starts, and the forward button is hidden while the reverse button is shown. Otherwise amount
    /// passes straight to yAxis.
    /// </summary>
    public void CarAccelForward(float amount)
    {

        if (Cam_Main.GetComponent<VehicleCameraController>().target.name.Equals("semi_root"))
        {
            Debug.Log("going Forward");
            train_UIPanel.transform.FindChild("AccelImg").gameObject.GetComponent<Image>().enabled = true;
            train_UIPanel.transform.FindChild("BackImg").gameObject.GetComponent<Image>().enabled = false;

            trainFront.GetComponent<AudioSource>().enabled = true;
            trainaccel.GetComponent<Image>().enabled = false;
            trainaccel.GetComponent<Button>().enabled = false;
            trainback.GetComponent<Image>().enabled = true;
            trainback.GetComponent<Button>().enabled = true;

            vehicleInput.yAxis = 1f;
        }
        else
        {
            vehicleInput.yAxis = amount;
        }

    }
    /// <summary>
    /// In train mode reverse is fixed at -1 and only the direction images swap; the accel and back
    /// buttons keep their state, so the forward button stays hidden until CarHandBrake.
    /// </summary>
    public void CarAccelBack(float amount)
    {
        if (Cam_Main.GetComponent<VehicleCameraController>().target.name.Equals("semi_root"))
        {
            train_UIPanel.transform.FindChild("AccelImg").gameObject.GetComponent<Image>().enabled = false;
            train_UIPanel.transform.FindChild("BackImg").gameObject.GetComponent<Image>().enabled = true;

            vehicleInput.yAxis = -1f;
        }
        else
        {
            vehicleInput.yAxis = amount;

        }


        
       
    }
    /// <summary>
    /// Steering passes straight through for every vehicle, the train included.
    /// </summary>
    public void CarSteer(float amount)
    {
        vehicleInput.xAxis = amount;
    }
    /// <summary>
    /// For the train this is the stop control: throttle drops to 0, audio stops and the forward
    /// button returns in place of reverse. The brake flag is set whatever the camera target.
    /// </summary>
    public void CarHandBrake(bool HBrakeing)
    {
        if (Cam_Main.GetComponent<VehicleCameraController>().target.name.Equals("semi_root"))
        {
            train_UIPanel.transform.FindChild("AccelImg").gameObject.GetComponent<Image>().enabled = false;
            train_UIPanel.transform.FindChild("BackImg").gameObject.GetComponent<Image>().enabled = true;


            vehicleInput.yAxis = 0;

            trainFront.GetComponent<AudioSource>().enabled = false;
            trainaccel.GetComponent<Image>().enabled = true;
            trainaccel.GetComponent<Button>().enabled = true;
            trainback.GetComponent<Image>().enabled = false;
            trainback.GetComponent<Button>().enabled = false;
        }

        vehicleInput.customBrakeFlag = HBrakeing;
        Debug.Log("brake");

    }
    /// <summary>
    /// Empty, so shift input has no effect.
    /// </summary>
    public void CarShift(bool Shifting)
    {
    }




}
