/*
 * Menu actions that store a mode in the PlayerPrefs key "drivemode" and load TransportCity or
 * MainMenu; DriveModeManager reads that key when TransportCity starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class DriveModeController : MonoBehaviour {
    // Use this for initialization
    void Start () {
		
	}
	

	// Update is called once per frame
	void Update () {
		
	}

    public void selection()
    {
        
        // A missing key also reads 0, so a first play stores mode 1, which DriveModeManager treats
        // as free ride; any stored nonzero value is kept.
        if (PlayerPrefs.GetInt("drivemode") == 0)
        {
            PlayerPrefs.SetInt("drivemode", 1);
            SceneManager.LoadScene("TransportCity");
        }
        else {
           
            SceneManager.LoadScene("TransportCity");
        }
    }

    public void back()
    {
        SceneManager.LoadScene("MainMenu");
    }


    public void limoDriveMode() {
        PlayerPrefs.SetInt("drivemode", 1);
    }

    /// <summary>
    /// Any value other than 1 sends DriveModeManager into its mission branch.
    /// </summary>
    public void truckDriveMode() {
        PlayerPrefs.SetInt("drivemode", 2);
    }

}
