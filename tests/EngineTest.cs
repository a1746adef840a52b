using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static TransportCityScene;

// The engine stand-in keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine, as a host does before it builds a scene.
/// </summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		EngineLoop.Reset();
	}

	protected static void Frames(int count, float seconds = 0.1f)
	{
		for (int i = 0; i < count; i++)
		{
			EngineLoop.Frame(seconds);
		}
	}

	/// <summary>
	/// The scene's SoundManager with its button effects source, which every button handler plays.
	/// </summary>
	protected static AudioSource ClickSound()
	{
		AudioSource click = Make("effectsButton").AddComponent<AudioSource>();
		Make("SoundManager").AddComponent<SoundManager>().efxSource = click;
		return click;
	}
}

/// <summary>
/// Tests on the game scene, TransportCity, built by the example's scene builder.
/// </summary>
public abstract class SceneTest : EngineTest
{
	protected TransportCityScene scene;

	protected DriveModeManager manager => scene.manager;

	protected TransportCityScene Open(int level, int drivemode = 2)
	{
		PlayerPrefs.SetInt("drivemode", drivemode);
		PlayerPrefs.SetInt("levelno", level);
		SceneManager.LoadScene("TransportCity");
		scene = TransportCityScene.Build();
		Frames(2);
		return scene;
	}

	/// <summary>
	/// Opens the zone, as the level's chain would, and drives into it.
	/// </summary>
	protected void Reach(GameObject zone)
	{
		zone.SetActive(true);
		Assert.True(scene.Enter(zone.name));
	}

	protected static Collider Thing(string name, string tag = "Untagged")
	{
		GameObject thing = Make(name);
		thing.tag = tag;
		return thing.AddComponent<BoxCollider>();
	}
}
