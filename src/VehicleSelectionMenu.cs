/*
 * Keeps a vehicle index that left and right step down and up, clamped to 0 through 4;
 * selectVehicle and back only log.
 */
using UnityEngine;

public class VehicleSelectionMenu : MonoBehaviour
{
    int vehicleCounter;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void left()
    {
        if (vehicleCounter > 0)
        {
            vehicleCounter--;
        }
        Debug.Log("left vehicle" + vehicleCounter);
    }
    public void right()
    {
        // The cap of 4 allows five positions; at 4 a right press leaves the index unchanged but
        // still logs it.
        if (vehicleCounter < 4)
        {
            vehicleCounter++;
        }
        Debug.Log("right vehicle" + vehicleCounter);
    }
    public void selectVehicle()
    {
        Debug.Log("vehicle selection");
    }
    public void back()
    {
        Debug.Log("going back from vehicle selection");
    }
}
