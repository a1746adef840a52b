/*
 * Shows a smoothed frame time and frame rate in this object's UI Text.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	float deltaTime = 0.0f;

	void Update()
	{
		// Moves 10% toward each new frame time: an average of 0.02 and a frame of 0.03 give 0.021.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}


	void FixedUpdate()
	{
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		GetComponent<UnityEngine.UI.Text>().text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
	}
}
