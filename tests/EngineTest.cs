using UnityEngine;
using Xunit;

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

	protected static GameObject Make(string name, bool active = true, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		go.SetActive(active);
		return go;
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
