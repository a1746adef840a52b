using UnityEngine;

/// <summary>
/// Ends the level once the object enters a trigger tagged "flying".
/// </summary>
public class PlaneFlaying : MonoBehaviour {

	DriveModeManager driveManager;

	// Use this for initialization
	void Start ()
	{
		driveManager = GameObject.Find("DriveModeManager").GetComponent<DriveModeManager>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag.Equals("flying"))
		{
			levelComplete();
		}
	}

	void levelComplete()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		driveManager.transParentIMG.SetActive(true);
		driveManager.objectiveComplete.SetActive(true);
		if(PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 1)
		{
			driveManager.removeads.SetActive (false);
		} 
		else 
		{
			driveManager.removeads.SetActive (true);
		}
		driveManager.cargoPlane.SetActive(false);
		driveManager.typewriteObj.SetActive (false);
		driveManager.timer.GetComponent<Timer> ().enabled = false;
		driveManager.timer.GetComponent<Timer>().CancelInvoke();
		checkNextLevel();
		checkRateUsVisibleTime();
	}

	void checkNextLevel()
	{
		// Level 10 has no Next button.
		if(PlayerPrefs.GetInt("levelno") == 10)
		{
			driveManager.objectiveComplete.transform.FindChild("Next").gameObject.SetActive(false);
		}
		int curLevel = PlayerPrefs.GetInt("levelno");
		// levelno always moves on by one; totallevelsno follows only when the highest unlocked
		// level is beaten. For example beating 3 of 3 saves 4 and 4, and 2 of 5 saves 3 and 5.
		if(PlayerPrefs.GetInt("levelno") >= PlayerPrefs.GetInt("totallevelsno"))
		{
			curLevel++;
			PlayerPrefs.SetInt("levelno",curLevel);
			PlayerPrefs.SetInt("totallevelsno",curLevel);
			Debug.Log("current level Val" + PlayerPrefs.GetInt("levelno"));
		}
		else
		{
			// Replaying an earlier level saves the next one and leaves totallevelsno as it was.
			PlayerPrefs.SetInt("levelno",++curLevel);
			Debug.Log("current level Val" + PlayerPrefs.GetInt("levelno"));
		}
		Debug.Log("toatallevels" + PlayerPrefs.GetInt("totallevelsno"));
	}

	/// <summary>
	/// The rate prompt shows on every third completion and the counter then resets; the remove-ads
	/// button is hidden while it is shown.
	/// </summary>
	void checkRateUsVisibleTime()
	{
		int rateUsCount = PlayerPrefs.GetInt("rateuscount");
		rateUsCount++;
		PlayerPrefs.SetInt("rateuscount", rateUsCount);
		if (PlayerPrefs.GetInt("rateuscount") == 3) {
			driveManager.removeads.SetActive (false);
			driveManager.rateUSDialog.SetActive (true);
			PlayerPrefs.SetInt ("rateuscount", 0);
			rateUsCount = 0;
		}
	}
}
