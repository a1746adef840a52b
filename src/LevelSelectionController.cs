/*
 * Drives the level selection screen, using PlayerPrefs to persist the chosen level ("levelno") and
 * the highest level reached ("totallevelsno"). Awake removes lock icons up to the stored count.
 * Update collects the objects tagged "hvr" each frame, which the click handlers use to clear
 * highlights. A level click records the level, raises the stored maximum if needed and shows only
 * the matching preview image.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionController : MonoBehaviour
{
		public GameObject 	levelPanel1, levelPanel2, loading;
		private int			arrowCounter;
        public GameObject[]	lockImg;
		private int levelCounter;
		GameObject[] hvr;
		public GameObject[] levelImage;
		
		void Awake ()
		{
			GoogleAnalytics.instance.SendlogForView (GameAnalytics_Views.Levels_view);

			unlockLevels ();
		}
		void 	unlockLevels ()
		{
			levelImage [0].SetActive (true);
			Debug.Log (PlayerPrefs.GetInt ("totallevelsno") + " " + PlayerPrefs.GetInt ("levelno"));
			// GetInt returns 0 for a missing key, so on first run the count starts at 1 and no
			// lock icons are removed.
			if (PlayerPrefs.GetInt ("totallevelsno") == 0) {
				PlayerPrefs.SetInt ("totallevelsno", 1);
			} else {
				// With a stored count of 3, i takes 1 and 2, hiding lockImg[0] and lockImg[1].
				for (int i = 1; i < PlayerPrefs.GetInt ("totallevelsno"); i++) {

					lockImg [i - 1].SetActive (false);
				}
			}
		}

		// Update is called once per frame
		void Update ()
		{
		hvr = GameObject.FindGameObjectsWithTag ("hvr");

	}
    public void left(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);

		foreach (GameObject a in hvr) {
			a.GetComponent<Image> ().enabled = false;

		}
		levelPanel1.SetActive (true);
		levelPanel2.SetActive (false);
    }
    public void right(){
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);

		foreach (GameObject a in hvr) {
			a.GetComponent<Image> ().enabled = false;
		
		}
		levelPanel1.SetActive (false);
		levelPanel2.SetActive (true);
    }

		public void select_Level ()
		{
			SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
			// Falls back to level 1 when no level has been chosen yet.
			if (PlayerPrefs.GetInt ("levelno") == 0) {
				PlayerPrefs.SetInt ("levelno", 1);
			}
			loading.SetActive (true);
		}

		public void Back ()
		{
			SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);
			SceneManager.LoadScene ("MainMenu");
		}

		public void levelNoClick (GameObject levelNo)
		{
		SoundManager.instance.PlaySingle(SoundManager.instance.efxSource.clip);

		foreach (GameObject a in hvr) {
            a.GetComponent<Image>().enabled = false;
			
		}
        levelNo.transform.GetChild(0).gameObject.GetComponent<Image>().enabled = true;
			// The clicked object's name must be an integer string, or int.Parse throws.
			int number = int.Parse (levelNo.name);
			PlayerPrefs.SetInt ("levelno", number);
			Debug.Log ("current level Val" + PlayerPrefs.GetInt ("levelno"));
			// The stored maximum only grows: with 4 stored, clicking 2 keeps 4 and clicking 5
			// stores 5.
			if (PlayerPrefs.GetInt ("totallevelsno") <= number) {
				PlayerPrefs.SetInt ("totallevelsno", number);
			}
			// Indexes levelImage[0] to [9]. For level 3 only levelImage[2] stays active.
			for (int i = 0; i < 10; i++) {
				if (i == number - 1) {
					levelImage [i].SetActive (true);
				} else {
					levelImage [i].SetActive (false);
				}
			}

		}
}
