/*
 * Sits on a limo's leftPos or rightPos trigger. While an untagged collider is inside, it sets the
 * PickUpVehicle offset to -5 or 5, so leaving the limo puts the player on that side. The
 * PickUpVehicle is taken from the first child of DriveModeManager's T_P_C.
 */
using UnityEngine;

public class SpawnCharact : MonoBehaviour {

	PickUpVehicle puvscript;
	DriveModeManager driveManager;
	// Use this for initialization
	void Start ()
	{
		driveManager = GameObject.Find("DriveModeManager").GetComponent<DriveModeManager>();
		puvscript = driveManager.T_P_C.transform.GetChild(0).gameObject.GetComponent<PickUpVehicle>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other)
	{
		// Only untagged colliders count, and this object's own name picks the sign.
		if(other.gameObject.CompareTag("Untagged") && gameObject.name.Equals("leftPos"))
		{
			puvscript.changePlayerPosition = -5.0f;
		}
		if(other.gameObject.CompareTag("Untagged") && gameObject.name.Equals("rightPos"))
		{
			puvscript.changePlayerPosition = 5.0f;
		}
	}

	/// <summary>
	/// Repeats the Enter check every physics step, so the side last occupied wins.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.CompareTag("Untagged") && gameObject.name.Equals("leftPos"))
		{
			Debug.Log("left");
			puvscript.changePlayerPosition = -5.0f;
		}
		if(other.gameObject.CompareTag("Untagged") && gameObject.name.Equals("rightPos"))
		{
			Debug.Log("right");
			puvscript.changePlayerPosition = 5.0f;
		}
	}
}
