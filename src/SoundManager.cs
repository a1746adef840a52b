/*
 * Keeps one audio holder alive across scenes. The first instance becomes the static instance and
 * survives loads; later copies destroy their own object. Each frame Update looks up scene objects
 * by fixed names and, when found, rebinds the sources to them, so the fields follow the current
 * scene. PlaySingle and RandomizeSfx both play through efxSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance = null;
	public AudioSource efxSource;
	public AudioSource efxSourcecomplete;
	public AudioSource efxSourcefail;
	public AudioSource effectsWritting;
	public AudioSource brakeffect;
	public AudioSource musicSource;
	public float lowPitchRange = .95f;
	public float highPitchRange = 1.05f;

	// Use this for initialization
	void Awake()
	{
		// The first SoundManager to wake wins.
		if(instance == null)
		{
			instance = this;
			Debug.Log("Hello");
		}
		else if(instance != this)
		{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}

	public void PlaySingle(AudioClip clip)
	{
		// Plays the clip once on the effects source and leaves that source's own clip, the button
		// click, as it is.
		efxSource.PlayOneShot(clip);
	}

	void Update()
	{
		// GameObject.Find sees only active objects. When one is absent, the field keeps its
		// previous reference.
		if(GameObject.Find("effectsButton") != null)
		{
			efxSource = GameObject.Find ("effectsButton").GetComponent<AudioSource> ();
		}
		if(GameObject.Find("music") != null)
		{
			musicSource = GameObject.Find ("music").GetComponent<AudioSource> ();
		}
		if(GameObject.Find("effectslvlCmplt") != null)
		{
			efxSourcecomplete = GameObject.Find ("effectslvlCmplt").GetComponent<AudioSource> ();
		}
		if(GameObject.Find("effectslvlfail") != null)
		{
			efxSourcefail = GameObject.Find ("effectslvlfail").GetComponent<AudioSource> ();
		}
		if(GameObject.Find("effectsWritting") != null)
		{
			effectsWritting = GameObject.Find ("effectsWritting").GetComponent<AudioSource> ();
		}
		if(GameObject.Find("brakeffect") != null)
		{
			brakeffect = GameObject.Find ("brakeffect").GetComponent<AudioSource> ();
		}
	}
		/// <summary>
		/// Integer Random.Range excludes the maximum, so three clips give index 0, 1 or 2. The
		/// float pitch falls between 0.95 and 1.05.
		/// </summary>
		public void RandomizeSfx (params AudioClip[] clips) {
			int randomIndex = Random.Range (0, clips.Length);
			float randomPitch = Random.Range (lowPitchRange, highPitchRange);
			
			efxSource.pitch = randomPitch;
			// Overwrites efxSource's clip and pitch, so later PlaySingle calls passing
			// efxSource.clip play this clip at this pitch.
			efxSource.clip = clips [randomIndex];
			
			efxSource.Play ();
		}
}
