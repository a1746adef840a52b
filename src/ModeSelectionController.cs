/*
 * Stores the chosen drive mode in the drivemode pref (1 free, 2 career) and toggles the fms and
 * cms panels to match. selectMode then loads the scene for that mode. The pref persists, so a
 * choice left from an earlier run still counts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelectionController : MonoBehaviour {
	public GameObject loadingpanel;
	public GameObject fms;
	public GameObject cms;
	// Use this for initialization
	void Start ()
	{
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.ModeSelection);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void freeMode()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		fms.SetActive(true);
		cms.SetActive(false);
		PlayerPrefs.SetInt("drivemode",1);
		Debug.Log("freemode");
	}
	public void careerMode()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		fms.SetActive(false);
		cms.SetActive(true);
		PlayerPrefs.SetInt("drivemode",2);
		Debug.Log("career mode");
	}
	public void selectMode()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		// An unset pref reads as 0. It is treated as free mode and rewritten as 1, which keeps
		// LimozHealth's career check off.
		if(PlayerPrefs.GetInt("drivemode") == 0 || PlayerPrefs.GetInt("drivemode") == 1)
		{
			loadingpanel.SetActive(true);
			PlayerPrefs.SetInt("drivemode",1);
			SceneManager.LoadScene("TransportCity");
		}
		else
		{
			// Only the career path shows an interstitial before leaving.
			MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
			SceneManager.LoadScene("LevelSelection");
		}
		Debug.Log("modeSelection");
	}

	public void back()
	{
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		SceneManager.LoadScene("MainMenu");
		Debug.Log ("going Back to main menu");
	}
}
