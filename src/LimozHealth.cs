/*
 * Tracks damage to the limo in career mode. Each collision with anything not tagged Street takes
 * 0.05 off the health bar's fill. A hit once the fill is at or below zero ends the run: it hides
 * the vehicles, stops the timer and shows the failure panel and ads. Start finds DriveModeManager
 * by name, so that object must be in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
public class LimozHealth : MonoBehaviour {
	GameObject vehicleHealth;
	public GameObject healthBar;
	DriveModeManager driveManager;
	/// <summary>
	/// Starts full and is only ever lowered by a hit. Failure needs one more collision after it
	/// reaches zero.
	/// </summary>
	float currentFillAmount = 1.0f;
	// Use this for initialization
	void Start ()
	{
		driveManager = GameObject.Find("DriveModeManager").GetComponent<DriveModeManager>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnCollisionEnter(Collision other)
	{
		// Drive mode 2 is what careerMode stores, so free mode never takes damage.
		if(other.gameObject.tag != "Street" && PlayerPrefs.GetInt("drivemode") == 2)
		{
			Debug.Log("hitted");
			if(currentFillAmount <= 0)
			{
				driveManager.ObjectiveFail.SetActive(true);
				driveManager.LimoCar.SetActive(false);
				driveManager.timer.GetComponent<Timer>().enabled = false;
				// Disabling the Timer does not stop its InvokeRepeating, so CancelInvoke is needed
				// to halt the countdown.
				driveManager.timer.GetComponent<Timer>().CancelInvoke();
				driveManager.cargoPlane.SetActive(false);
				driveManager.Train.SetActive(false);
				driveManager.Truck.SetActive(false);
				MoPubAds.showBanner();
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
				if(PlayerPrefs.GetInt(MoPubAds._RemoveAdPrefs) == 1)
				{
					driveManager.removeads.SetActive(false);
				}
				else
				{
					driveManager.removeads.SetActive(true);
				}
			}
			else
			{
				// The new value is read back from the bar image each time, e.g. 0.30 becomes 0.25.
				currentFillAmount = healthBar.transform.FindChild("healthBar").gameObject.GetComponent<Image>().fillAmount - 0.05f;
				healthBar.transform.FindChild("healthBar").gameObject.GetComponent<Image>().fillAmount = currentFillAmount;
			}
		}
	}
}
