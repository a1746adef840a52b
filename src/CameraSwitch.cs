/*
 * Cycles through an array of objects, keeping only the next one active and showing its name in a
 * UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
	public GameObject[] objects;
	public Text text;
	int m_CurrentActiveObject = 0;

	void OnEnable()
	{
		text.text = objects[m_CurrentActiveObject].name;
	}

	public void NextCamera()
	{
		// Wraps to 0 after the last index: with three objects, index 2 becomes 0. Every other
		// object is deactivated.
		int newActive = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;
		for (int i = 0; i < objects.Length; i++)
		{
			objects[i].SetActive(i == newActive);
		}

		m_CurrentActiveObject = newActive;

		text.text = objects[m_CurrentActiveObject].name;
	}

}
