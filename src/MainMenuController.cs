/*
 * Runs the main menu. Start logs the view, shows the banner and preloads both interstitials that
 * later screens show. Each public handler plays the click sound first, then navigates, opens a
 * link, sends feedback or quits. Escape opens an exit panel whose yes and no handlers quit or just
 * close it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour {

	public GameObject exitPanel;
	// Use this for initialization
	void Start ()
	{
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.MainMenu);
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.showBanner();
		// Both interstitial ids are loaded here, before mode selection and the end-of-game screens
		// call showAd with them.
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown is true only on the frame the key goes down, so holding Escape does not
		// reopen the panel each frame.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Passing efxSource's own clip plays the button click.
			SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
			MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
			exitPanel.SetActive(true);
			Debug.Log("hey i called once");
		}
	}

	public void play()
	{
		Debug.Log ("MainMenuPlay");
		SoundManager.instance.PlaySingle (SoundManager.instance.efxSource.clip);
		SceneManager.LoadScene ("ModeSelection");
	}

	public void moreApps()
	{
		SoundManager.instance.PlaySingle (SoundManager.instance.efxSource.clip);
		Debug.Log ("MainMenu MoreApps");
		AGameUtils.moreAppsLink ();
	}

	public void feedBack()
	{
		SoundManager.instance.PlaySingle (SoundManager.instance.efxSource.clip);
		AGameUtils.SendFeedbackMail ();
		Debug.Log ("MainMenuFeedBack");
	}

	public void yes()
	{
		SoundManager.instance.PlaySingle (SoundManager.instance.efxSource.clip);
		exitPanel.SetActive(false);
		Application.Quit();

	}
	public void no()
	{
		SoundManager.instance.PlaySingle (SoundManager.instance.efxSource.clip);
		exitPanel.SetActive(false);
	}
}
