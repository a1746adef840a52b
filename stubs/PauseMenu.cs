// Stand-in for the pause menu of Unity's sample assets: MenuOff ends the pause.
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
	public void MenuOff()
	{
		Time.timeScale = 1f;
	}
}
