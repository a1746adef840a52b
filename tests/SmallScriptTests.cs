/*
 * Exercises the small standalone scripts one at a time. Each test builds the objects it needs with
 * Make, advances time with Frames or loads scenes, and checks the visible result. The sound tests
 * rely on SoundManager.instance surviving scene loads. PlaceTarget builds a downward-facing
 * camera, a ground box and a receiver shared by both mouse-placement tests.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;
using Xunit;
using static TransportCityScene;

public class SmallScriptTests : EngineTest
{
	[Fact]
	public void SoundManagerSurvivesSceneLoadsAndPlaysItsEffects()
	{
		ClickSound();
		Frames(1);
		SoundManager sounds = SoundManager.instance;
		SceneManager.LoadScene("ModeSelection");
		Assert.NotNull(GameObject.Find("SoundManager"));

		// Twenty random picks must each choose one of the two clips and keep pitch between 0.95
		// and 1.05.
		AudioClip clip = new AudioClip(), other = new AudioClip();
		sounds.PlaySingle(clip);
		Assert.Same(clip, sounds.efxSource.oneShots[^1]);
		Assert.True(sounds.efxSource.isPlaying);
		for (int i = 0; i < 20; i++)
		{
			sounds.RandomizeSfx(clip, other);
			Assert.True(sounds.efxSource.clip == clip || sounds.efxSource.clip == other);
			Assert.InRange(sounds.efxSource.pitch, 0.95f, 1.05f);
		}
	}

	[Fact]
	public void ASecondSoundManagerGoesAndSourcesRebindByName()
	{
		ClickSound();
		// The manager binds sources by object name: music here, and effectsButton for effects
		// later.
		AudioSource music = Make("music").AddComponent<AudioSource>();
		Frames(1);
		SoundManager first = SoundManager.instance;
		Assert.Same(music, first.musicSource);

		SceneManager.LoadScene("TransportCity");
		// A copy added after the scene load must destroy itself and leave the first instance. That
		// instance rebinds efxSource to the new effectsButton source while keeping the music
		// source.
		GameObject copy = Make("SoundManagerCopy");
		copy.AddComponent<SoundManager>();
		AudioSource button = Make("effectsButton").AddComponent<AudioSource>();
		Frames(1);

		Assert.Null(GameObject.Find("SoundManagerCopy"));
		Assert.Same(first, SoundManager.instance);
		Assert.Same(button, first.efxSource);
		Assert.Same(music, first.musicSource);
	}

	[Fact]
	public void CameraSwitchCyclesAndLabelsTheActiveObject()
	{
		// The switcher starts inactive so its objects and label are assigned before it is enabled.
		// After one frame the label names the active Front.
		CameraSwitch cameras = Make("CameraSwitch", null, false).AddComponent<CameraSwitch>();
		cameras.objects = new[] { Make("Front"), Make("Side", null, false), Make("Top", null, false) };
		cameras.text = Make("Label").AddComponent<Text>();
		cameras.gameObject.SetActive(true);
		Frames(1);
		Assert.Equal("Front", cameras.text.text);

		string[] seen = new string[3];
		for (int i = 0; i < 3; i++)
		{
			cameras.NextCamera();
			seen[i] = cameras.text.text;
			// Each call activates only the next object and wraps after Top, so calls 0, 1 and 2
			// show Side, Top, then Front again.
			Assert.Equal(new[] { i == 2, i == 0, i == 1 }, System.Array.ConvertAll(cameras.objects, o => o.activeSelf));
		}
		Assert.Equal(new[] { "Side", "Top", "Front" }, seen);
	}

	[Fact]
	public void FPSDisplayShowsTheSmoothedFrameTime()
	{
		Text text = Make("FPS").AddComponent<Text>();
		text.gameObject.AddComponent<FPSDisplay>();
		// 120 frames of 0.02 s settle the smoothed time at 20.0 ms, and 1 / 0.02 gives 50 fps.
		Frames(120, 0.02f);
		Assert.Equal("20.0 ms (50 fps)", text.text);
	}

	[Fact]
	public void LevelResetReloadsTheLoadedScene()
	{
		SceneManager.LoadScene("TransportCity");
		GameObject thing = Make("Thing");
		LevelReset reset = Make("Reset").AddComponent<LevelReset>();
		// The click reloads the loaded scene, so an object made before it is destroyed and the
		// scene name stays TransportCity.
		reset.OnPointerClick(new PointerEventData());
		Assert.True(thing == null);
		Assert.Equal("TransportCity", SceneManager.GetSceneAt(0).name);
	}

	[Fact]
	public void AsynchLoadingSceneLoadsTheCityAtTheNextFrame()
	{
		SceneManager.LoadScene("Loading");
		Make("Loader").AddComponent<AsynchLoadingScene>();
		// The city loads one frame after the loader starts, not in its first frame.
		Frames(1);
		Assert.Equal("Loading", SceneManager.GetSceneAt(0).name);
		Frames(1);
		Assert.Equal("TransportCity", SceneManager.GetSceneAt(0).name);
	}

	[Fact]
	public void SceneAndURLLoaderEndsThePauseAndLoads()
	{
		GameObject menu = Make("Menu");
		SceneAndURLLoader loader = menu.AddComponent<SceneAndURLLoader>();
		Make("PauseMenu", menu).AddComponent<PauseMenu>();
		Frames(1);
		// Time scale is set to 0 after the pause menu's first frame. SceneLoad must restore it to
		// 1 as well as load MainMenu, and LoadURL records the opened address.
		Time.timeScale = 0f;

		loader.LoadURL("https://example.com/page");
		loader.SceneLoad("MainMenu");

		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("MainMenu", SceneManager.GetSceneAt(0).name);
		Assert.Equal(new[] { "https://example.com/page" }, Application.OpenedURLs);
	}

	class TargetReceiver : MonoBehaviour
	{
		public Transform target;

		/// <summary>
		/// Private, so only a message sent by name can set the target.
		/// </summary>
		void SetTarget(Transform t)
		{
			target = t;
		}
	}

	/// <summary>
	/// The camera sits 10 units up looking straight down at a 10 by 10 ground box, and the receiver
	/// records the transform the placer sends it.
	/// </summary>
	PlaceTargetWithMouse PlaceTarget()
	{
		GameObject camera = Make("Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0f, 10f, 0f);
		camera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		GameObject ground = Make("Ground");
		ground.AddComponent<BoxCollider>().size = new Vector3(10f, 1f, 10f);
		PlaceTargetWithMouse placer = Make("Target").AddComponent<PlaceTargetWithMouse>();
		placer.setTargetOn = Make("Receiver");
		placer.setTargetOn.AddComponent<TargetReceiver>();
		Frames(1);
		return placer;
	}

	[Fact]
	public void PlaceTargetWithMousePutsTheObjectAboveTheHit()
	{
		PlaceTargetWithMouse placer = PlaceTarget();
		Input.Click(0, new Vector3(2f, 3f, 0f));
		Frames(1);
		// A click at screen (2, 3) is expected to put the target at (2, 2, 3) and hand it to the
		// receiver. Positions are compared through ToString, which rounds the components.
		Assert.Equal(new Vector3(2f, 2f, 3f).ToString(), placer.transform.position.ToString());
		Assert.Same(placer.transform, placer.setTargetOn.GetComponent<TargetReceiver>().target);
	}

	[Fact]
	public void PlaceTargetWithMouseClickOnNothingLeavesIt()
	{
		PlaceTargetWithMouse placer = PlaceTarget();
		placer.transform.position = new Vector3(1f, 1f, 1f);
		// A click at x 50 is expected to hit nothing, so the position and the receiver's target
		// stay as they were.
		Input.Click(0, new Vector3(50f, 0f, 0f));
		Frames(1);
		Assert.Equal(new Vector3(1f, 1f, 1f).ToString(), placer.transform.position.ToString());
		Assert.Null(placer.setTargetOn.GetComponent<TargetReceiver>().target);
	}

	[Fact]
	public void RotatePlaneDoorTurnsTheDoorShutOverTwoSeconds()
	{
		GameObject door = Make("Door");
		door.transform.rotation = Quaternion.Euler(60f, 0f, 0f);
		door.AddComponent<RotatePlaneDoor>();
		// The door holds at 60 degrees for two frames, reaches 30 after twelve frames in all, and
		// 0 after twenty-four.
		Frames(2);
		Assert.Equal(60f, door.transform.rotation.eulerAngles.x, 2);
		Frames(10);
		Assert.Equal(30f, door.transform.rotation.eulerAngles.x, 1);
		Frames(12);
		Assert.Equal(0f, door.transform.rotation.eulerAngles.x, 2);
	}

	[Fact]
	public void WheelRotationTurnsWithTheSplineSpeed()
	{
		GameObject car = Make("Car");
		car.AddComponent<SWS.splineMove>().speed = 2f;
		GameObject wheel = Make("Wheel", car);
		wheel.AddComponent<WheelRotation1>();
		// A spline speed of 2 over one 0.25 s frame turns the wheel 15 degrees about x.
		Frames(1, 0.25f);
		Assert.Equal(15f, wheel.transform.rotation.eulerAngles.x, 2);
	}
}
