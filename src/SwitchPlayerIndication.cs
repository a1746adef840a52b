using UnityEngine;

public class SwitchPlayerIndication : MonoBehaviour {

	public GameObject[] playerVehcles;
	public GameObject[] playerVehiclesIndication;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Marks each of the four vehicles whose body is non-kinematic, meaning the one being driven.
	/// Both arrays need at least 4 entries.
	/// </summary>
	void FixedUpdate()
	{
		for(int i = 0; i < 4; i++)
		{
			if(!playerVehcles[i].GetComponent<Rigidbody>().isKinematic)
			{
				playerVehiclesIndication[i].SetActive(true);
			}
			else
			{
				playerVehiclesIndication[i].SetActive(false);
			}
		}
	}
}
