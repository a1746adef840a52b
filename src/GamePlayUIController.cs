/*
 * Button handlers for the gameplay screen, all working through a DriveModeManager found by name in
 * Start. Pausing sets Time.timeScale to 0, silences four vehicle audio sources, shows the pause
 * panel and disables the pause button. Resuming undoes each of these steps. The other handlers
 * play a click sound and load a scene, toggle the rate-us and remove-ads dialogs, or call shared
 * utilities. Calls that touch driveManager need Start to have run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayUIController : MonoBehaviour {

	DriveModeManager driveManager;
	// Use this for initialization
	void Start () {
		GoogleAnalytics.instance.SendlogForView (GameAnalytics_Views.GameView);
		MoPubAds.hideBanner ();
		// Found by object name, so the scene must hold an object called exactly "DriveModeManager"
		// with that component.
		driveManager = GameObject.Find ("DriveModeManager").GetComponent<DriveModeManager> ();

	}

	// Update is called once per frame
	void Update () {

	}
	public void pauseButton(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		// The third-person UI is hidden only when the stored drive mode equals 1 and a
		// TPController object is present in the scene.
		if (PlayerPrefs.GetInt ("drivemode") == 1 && GameObject.Find("TPController")!= null) {
			driveManager.T_P_UI.SetActive(false);
		}
		// A timeScale of 0 stops time-scaled updates and physics until pauseResume sets it back to
		// 1.
		Time.timeScale = 0;
		driveManager.LimoCar.GetComponent<AudioSource> ().enabled = false;
		driveManager.planeobject.GetComponent<AudioSource> ().enabled = false;
		driveManager.truckFront.GetComponent<AudioSource> ().enabled = false;
		driveManager.trainFront.GetComponent<AudioSource> ().enabled = false;
		driveManager.pausePanel.SetActive (true);
		// Looked up by name on each call, so the button must be active when this runs; it stays
		// disabled until pauseResume.
		GameObject.Find ("PauseBtn").GetComponent<Button>().interactable=false;

	}
	public void pauseMainMenu(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		// Time.timeScale is global and survives scene loads, so it is reset to 1 before loading or
		// the new scene would start frozen.
		Time.timeScale = 1;
		SceneManager.LoadScene ("MainMenu");
	}
	public void pauseRestart(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		MoPubAds.showAd (MoPubAds._interstitialOnGpEndId);
		Time.timeScale = 1;
		SceneManager.LoadScene ("TransportCity");

	}
	public void pauseResume(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		if (PlayerPrefs.GetInt ("drivemode") == 1 && GameObject.Find("TPController")!= null) {
			driveManager.T_P_UI.SetActive(true);
		}

		// Re-enables the same four audio sources that pauseButton disabled.
		driveManager.LimoCar.GetComponent<AudioSource> ().enabled = true;
		driveManager.planeobject.GetComponent<AudioSource> ().enabled = true;
		driveManager.truckFront.GetComponent<AudioSource> ().enabled = true;
		driveManager.trainFront.GetComponent<AudioSource> ().enabled = true;
		Time.timeScale = 1;
		driveManager.pausePanel.SetActive (false);
		GameObject.Find ("PauseBtn").GetComponent<Button>().interactable=true;

	}
	public void MainMenu(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		SceneManager.LoadScene ("MainMenu");
	}
	public void Restart(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		SceneManager.LoadScene ("TransportCity");
	}
	public void Next(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		driveManager.objectiveComplete.SetActive (false);
		driveManager.removeads.SetActive (false);
		SceneManager.LoadScene ("TransportCity");
	}
	public void Cancel(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		// The remove-ads panel shows unless the stored flag equals 1; an unset flag reads as 0 and
		// shows it.
		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 1) {
			driveManager.removeads.SetActive (false);
		} else {
			driveManager.removeads.SetActive (true);
		}

		driveManager.rateUSDialog.SetActive (false);
	}
	public void feedBack(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		AGameUtils.SendFeedbackMail ();
	}
	public void rateUS(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
		driveManager.rateUSDialog.SetActive (false);
		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdPrefs) == 1) {
			driveManager.removeads.SetActive (false);
		} else {
			driveManager.removeads.SetActive (true);
		}
		AGameUtils.rateUsLink ();
	}
	public void unlockAll(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
	}
	public void horn(){
	}
}
