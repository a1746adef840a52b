using UnityEngine;

public class WheelRotation1 : MonoBehaviour
{
    float rotationSpeed;
    // Use this for initialization
	void Start ()
    {
        // Reads the spline speed once at start, so later speed changes on the parent's splineMove
        // do not reach the wheel.
        rotationSpeed = transform.parent.GetComponent<SWS.splineMove>().speed * 30;
    }
	
	// Update is called once per frame
	void Update ()
    {
        RotateWheel();
    }

    void RotateWheel()
    {
        // The rotation is applied about the local X axis each frame and scales with frame time.
        transform.Rotate(rotationSpeed * Time.deltaTime, 0, 0);
    }
}
