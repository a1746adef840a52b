/*
 * Counts down once a second, showing each value in the Text on this object. The tick after zero
 * ends the run with the time-up panel. LimozHealth and level completion cancel it early.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {
	public int countdown = 10;
	DriveModeManager driveManager;
	// Use this for initialization
	void Start ()
	{
		driveManager = GameObject.Find("DriveModeManager").GetComponent<DriveModeManager>();
		// With countdown 10, the display shows 9 after one second and 0 after ten; time-up comes
		// at eleven.
		InvokeRepeating("timerCountDown",1.0f,1.0f);
	}

	void timerCountDown()
	{
		if(countdown > 0)
		{
			countdown--;
			gameObject.GetComponent<Text>().text = countdown.ToString();
		}
		else
		{
			MoPubAds.showBanner();
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			driveManager.LimoCar.SetActive(false);
			driveManager.cargoPlane.SetActive(false);
			driveManager.Train.SetActive(false);
			driveManager.Truck.SetActive(false);
			driveManager.transParentIMG.SetActive(true);
			driveManager.timeUPPanel.SetActive(true);
			CancelInvoke();
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
