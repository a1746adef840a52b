/*
 * Reloads a scene when this UI element is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LevelReset : MonoBehaviour, IPointerClickHandler {

    public void OnPointerClick(PointerEventData data)
    {
        // Loads the first scene in the loaded-scene list by path; single-mode loading unloads the
        // others.
        SceneManager.LoadScene(SceneManager.GetSceneAt(0).path);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
