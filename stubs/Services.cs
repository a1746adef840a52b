// Part of the Unity engine stand-in: the engine's services the scripts call (saved settings in
// memory, time, random numbers, the log, input set by the host, the application and scenes).
// Members with capitalised names (OpenedURLs, QuitRequested, PressKey, Click) are the host's side.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }

		public static float time => (float)EngineLoop.now;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// A whole number from min up to, not including, max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}

		/// <summary>
		/// A number from min to max, both included.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * generator.Next(0, 1000001) / 1000000f;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly HashSet<int> buttonsDown = new HashSet<int>();

		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttonsDown.Contains(button);
		}

		/// <summary>
		/// Host: the key goes down in the next frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			keysDown.Add(key);
		}

		/// <summary>
		/// Host: the mouse button goes down at this screen point in the next frame.
		/// </summary>
		public static void Click(int button, Vector3 position)
		{
			buttonsDown.Add(button);
			mousePosition = position;
		}

		internal static void Clear()
		{
			keysDown.Clear();
			buttonsDown.Clear();
		}
	}

	public static class Application
	{
		/// <summary>
		/// Host: every address opened, in order; no browser is started.
		/// </summary>
		public static readonly List<string> OpenedURLs = new List<string>();

		/// <summary>
		/// Host: whether quitting was asked.
		/// </summary>
		public static bool QuitRequested;

		public static void OpenURL(string url)
		{
			OpenedURLs.Add(url);
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			QuitRequested = true;
		}

		/// <summary>
		/// The scene loads at the next frame.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation load = new AsyncOperation(name);
			EngineLoop.loads.Add(load);
			return load;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }

		public string path => "Assets/" + name + ".unity";
	}

	public static class SceneManager
	{
		static Scene loaded;

		/// <summary>
		/// Takes a scene's name or path: every object not kept by DontDestroyOnLoad goes and the
		/// scene becomes the loaded one. An empty name loads nothing.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			string name = Path.GetFileNameWithoutExtension(sceneName);
			if (name.Length == 0)
			{
				Debug.Log("Scene '" + sceneName + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in EngineLoop.objects.ToArray())
			{
				if (!go.Kept)
				{
					Object.Destroy(go);
				}
			}
			loaded.name = name;
		}

		public static Scene GetSceneAt(int index)
		{
			return loaded;
		}
	}
}
