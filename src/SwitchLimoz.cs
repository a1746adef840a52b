/*
 * Cycles control through limoz in order, wrapping to the first. Each call freezes the current
 * limo, unfreezes the next, and points the camera and vehicle input at it. cv starts at 0, so the
 * first limo is taken as active.
 */
using UnityEngine;
using EVP;

public class SwitchLimoz : MonoBehaviour {

	public GameObject[] limoz;
	int cv;
	DriveModeManager driveManager;
	// Use this for initialization
	void Start ()
	{
		driveManager = GameObject.Find("DriveModeManager").GetComponent<DriveModeManager>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void changeVehicle()
	{
		// The bounds assume four limos: cv goes 0→1→2→3, then at 3 the else branch freezes
		// limoz[3] and activates limoz[0].
		if(cv < 3)
		{
			cv++;
			limoz[cv - 1].GetComponent<Rigidbody>().isKinematic = true;
			limoz[cv].GetComponent<Rigidbody>().isKinematic = false;
			driveManager.Cam_Main.GetComponent<VehicleCameraController>().target = limoz[cv].transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController>().targetFixedPosition = limoz[cv].transform;
			driveManager.vehicleInput = limoz[cv].GetComponent<CarController>().inputs;
		}
		else
		{
			limoz[cv].GetComponent<Rigidbody>().isKinematic = true;
			cv = 0;
			limoz[cv].GetComponent<Rigidbody>().isKinematic = false;
			driveManager.Cam_Main.GetComponent<VehicleCameraController>().target = limoz[cv].transform;
			driveManager.Cam_Main.GetComponent<VehicleCameraController>().targetFixedPosition = limoz[cv].transform;
			driveManager.vehicleInput = limoz[cv].GetComponent<CarController>().inputs;
		}
	}
}
