using UnityEngine;

/// <summary>
/// On start, turns the door to x = 0 over 2 seconds after a 0.1 second delay.
/// </summary>
public class RotatePlaneDoor : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		iTween.RotateTo(gameObject, iTween.Hash("x", 0, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.1,"time",2));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
