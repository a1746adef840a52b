using UnityEngine;
using System.Collections;

public class AsynchLoadingScene : MonoBehaviour {

	// Use this for initialization
	IEnumerator Start () {
	
		AsyncOperation async = Application.LoadLevelAsync ("TransportCity");
		// Yielding the operation resumes this coroutine only after the scene has finished loading.
		yield return async; // this lets the load operation run

		Debug.Log ("Loading complete");
	}
	

}
