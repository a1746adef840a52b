/*
 * Lets the on-foot player enter and leave one of four limos named Black, White, Yellow and Pink.
 * Entering a limo child's trigger records its parent as currentLimo and shows the switch button.
 * changeVehicle freezes every limo, unfreezes that one and points the camera and driving input at
 * it, hiding the on-foot controller and UI. leavVehicle reverses this: it freezes all limos,
 * restores the red markers and places the player beside the limo at the side offset SpawnCharact
 * sets. DriveModeManager's camera, UI and vehicleInput fields are shared with SwitchLimoz.
 */
using EVP;
using UnityEngine;

public class PickUpVehicle : MonoBehaviour {
	public GameObject main_Camera;
	public GameObject canvas_VehicleUI;
	public GameObject T_P_C;
	public GameObject[] limoz;
	public GameObject leave;
	public GameObject pickupObjects;
	/// <summary>
	/// Both marker arrays are indexed Black, White, Yellow, Pink, matching the cases in
	/// changeVehicle.
	/// </summary>
	[Header("indication points")]
	public GameObject[] greenpoints;
	public GameObject[] redpoints;
	/// <summary>
	/// Looked up in Awake, ahead of any Start, so the handlers have it from the first frame.
	/// </summary>
	private DriveModeManager driveManager;
	public GameObject currentLimo;
	private GameObject limoColliderPos;
	private Vector3 playernewposition;
	/// <summary>
	/// Signed sideways distance along the limo's right axis. SpawnCharact sets it to -5 or 5.
	/// </summary>
	public float changePlayerPosition = 5;
	// Use this for initialization
	void Awake ()
	{
		driveManager = GameObject.Find("DriveModeManager").GetComponent<DriveModeManager>();
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void changeVehicle()
	{
		SoundManager.instance.PlaySingle (SoundManager.instance.efxSource.clip);
		// Every limo is frozen and silenced first, so after the switch only the chosen one is
		// driven and audible.
		foreach(GameObject currentL in limoz)
		{
			currentL.GetComponent<Rigidbody>().isKinematic = true;
			currentL.GetComponent<AudioSource>().enabled = false;
		}
		// A name outside these four cases still gets entered but leaves the markers unchanged.
		switch(currentLimo.name)
		{
		case "Black":
			redpoints[0].GetComponent<MeshRenderer>().enabled = false;
			greenpoints[0].GetComponent<MeshRenderer>().enabled = true;
			break; 
		case "White":
			redpoints[1].GetComponent<MeshRenderer>().enabled = false;
			greenpoints[1].GetComponent<MeshRenderer>().enabled = true;
			break;
		case "Yellow":
			redpoints[2].GetComponent<MeshRenderer>().enabled = false;
			greenpoints[2].GetComponent<MeshRenderer>().enabled = true;
			break;
		case "Pink":
			redpoints[3].GetComponent<MeshRenderer>().enabled = false;
			greenpoints[3].GetComponent<MeshRenderer>().enabled = true;
			break;
		}
		driveManager.swithcVehicle.SetActive(false);
		currentLimo.GetComponent<Rigidbody>().isKinematic = false;
		currentLimo.GetComponent<AudioSource>().enabled = true;
		driveManager.Cam_Main.GetComponent<VehicleCameraController>().target = currentLimo.transform;
		// The camera sits at 10 while driving and goes back to 5 on foot in leavVehicle.
		driveManager.Cam_Main.GetComponent<VehicleCameraController>().orbitSettings.distance = 10.0f;
		driveManager.Cam_Main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance = 10.0f;
		driveManager.Cam_Main.GetComponent<VehicleCameraController>().targetFixedPosition = currentLimo.transform;
		// Driving input is redirected to the chosen limo's CarController inputs.
		driveManager.vehicleInput = currentLimo.GetComponent<CarController>().inputs;
		driveManager.otherVehiclesControls.SetActive(true);
		driveManager.T_P_C.SetActive(false);
		driveManager.T_P_UI.SetActive(false);
		leave.SetActive(true);
	}

	public void leavVehicle()
	{
		SoundManager.instance.PlaySingle (SoundManager.instance.efxSource.clip);
		currentLimo.transform.FindChild("boxCollider").gameObject.GetComponent<BoxCollider>().enabled = false;
		currentLimo.transform.FindChild("leftPos").gameObject.GetComponent<BoxCollider>().enabled = false;
		currentLimo.transform.FindChild("rightPos").gameObject.GetComponent<BoxCollider>().enabled = false;
		foreach(GameObject currentL in limoz)
		{
			currentL.GetComponent<Rigidbody>().isKinematic = true;
			currentL.GetComponent<AudioSource>().enabled = false;
		}
		// All red markers are shown and all green hidden, whichever limo was left.
		foreach(GameObject red in redpoints)
		{
			red.GetComponent<MeshRenderer>().enabled = true;
		}
		foreach(GameObject green in greenpoints)
		{
			green.GetComponent<MeshRenderer>().enabled = false;
		}
		driveManager.swithcVehicle.SetActive(false);
		// The camera returns to the ThirdPersonController child of T_P_C.
		driveManager.Cam_Main.GetComponent<VehicleCameraController>().target = T_P_C.transform.FindChild("ThirdPersonController").transform;
		driveManager.Cam_Main.GetComponent<VehicleCameraController>().orbitSettings.distance = 5.0f;
		driveManager.Cam_Main.GetComponent<VehicleCameraController>().smoothFollowSettings.distance = 5.0f;
		// The player is offset along the limo's own right, by changePlayerPosition (±5 from
		// SpawnCharact), so they land on the side they got in from.
		driveManager.T_P_C.transform.GetChild(0).gameObject.transform.position = currentLimo.transform.position + currentLimo.transform.right * changePlayerPosition;
		driveManager.otherVehiclesControls.SetActive(false);
		driveManager.T_P_C.SetActive(true);
		driveManager.T_P_UI.SetActive(true);
		leave.SetActive(false);
		currentLimo.transform.FindChild("boxCollider").gameObject.GetComponent<BoxCollider>().enabled = true;
		currentLimo.transform.FindChild("leftPos").gameObject.GetComponent<BoxCollider>().enabled = true;
		currentLimo.transform.FindChild("rightPos").gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	void OnTriggerEnter(Collider other)
	{
		// The match is on the parent's name, so only colliders that are children of a limo offer
		// the switch; other triggers are ignored.
		switch(other.gameObject.transform.parent.gameObject.name)
		{
		case "Pink":
			driveManager.swithcVehicle.SetActive(true);
			currentLimo = other.gameObject.transform.parent.gameObject;
			break;
		case "White":
			driveManager.swithcVehicle.SetActive(true);
			currentLimo = other.gameObject.transform.parent.gameObject;
			break;
		case "Black":
			driveManager.swithcVehicle.SetActive(true);
			currentLimo = other.gameObject.transform.parent.gameObject;
			break;
		case "Yellow":
			driveManager.swithcVehicle.SetActive(true);
			currentLimo = other.gameObject.transform.parent.gameObject;
			break;
		}
	}
	void OnTriggerExit(Collider other)
	{
		// Any exit hides the button, including from colliders that never showed it.
		driveManager.swithcVehicle.SetActive(false);
	}

	public void newplayerposition(Vector3 newposition)
	{
		playernewposition = newposition;
	}
}
