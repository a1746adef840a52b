// Part of the Unity engine stand-in, and not Unity API: the frame driver that a host (the example,
// the tests) calls in the engine's place, and the scene's list of objects.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineLoop
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public int frame;
			public double since;
		}

		class Repeat
		{
			public MonoBehaviour owner;
			public string method;
			public double next;
			public float rate;
		}

		const double Tolerance = 1e-5;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Repeat> repeats = new List<Repeat>();
		internal static bool running;
		internal static double now;
		static int frameCount;

		/// <summary>
		/// Runs one frame of the given length: pending loads, Awake/OnEnable, Start, FixedUpdate,
		/// Update, then due invokes and coroutine steps; the frame's input is cleared at the end.
		/// </summary>
		public static void Frame(float seconds)
		{
			running = true;
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (AsyncOperation load in loads.ToArray())
			{
				loads.Remove(load);
				SceneManager.LoadScene(load.sceneName);
				load.isDone = true;
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
				{
					Activate(behaviour);
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (Runs(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					if (behaviour.Call("Start") is IEnumerator body)
					{
						StartCoroutine(behaviour, body, "Start");
					}
				}
			}
			foreach (string message in new[] { "FixedUpdate", "Update" })
			{
				foreach (MonoBehaviour behaviour in Behaviours())
				{
					if (Runs(behaviour) && behaviour.started)
					{
						behaviour.Call(message);
					}
				}
			}
			foreach (Repeat repeat in repeats.ToArray())
			{
				while (repeats.Contains(repeat) && now + Tolerance >= repeat.next)
				{
					repeat.next += repeat.rate;
					repeat.owner.Call(repeat.method);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (routines.Contains(routine) && Due(routine) && !Step(routine))
				{
					routines.Remove(routine);
				}
			}
			Input.Clear();
		}

		/// <summary>
		/// Empties the scene and every engine service, for a host that starts again.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
			{
				go.DestroyTree();
			}
			loads.Clear();
			running = false;
			now = 0;
			frameCount = 0;
			Time.timeScale = 1f;
			Time.deltaTime = 0f;
			Input.Clear();
			PlayerPrefs.DeleteAll();
			SceneManager.LoadScene("Untitled");
			Application.OpenedURLs.Clear();
			Application.QuitRequested = false;
			MoPubAds.Requests.Clear();
			GoogleAnalytics.instance.SentViews.Clear();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				found.AddRange(go.OwnBehaviours());
			}
			return found;
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		// Awake the first time the behaviour's object is active, then OnEnable while it is enabled.
		internal static void Activate(MonoBehaviour behaviour)
		{
			if (!behaviour.gameObject.activeInHierarchy)
			{
				return;
			}
			if (!behaviour.awoken)
			{
				behaviour.awoken = true;
				behaviour.Call("Awake");
			}
			if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
			{
				behaviour.Call("OnEnable");
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine '" + name + "' couldn't be started: " + owner.name + " is inactive");
				return null;
			}
			Routine routine = new Routine { owner = owner, body = body };
			if (Step(routine))
			{
				routines.Add(routine);
			}
			return new Coroutine();
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			routines.RemoveAll(routine => routine.owner == (object)owner);
		}

		static bool Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				return false;
			}
			routine.wait = routine.body.Current;
			routine.frame = frameCount;
			routine.since = now;
			return true;
		}

		static bool Due(Routine routine)
		{
			if (routine.wait is WaitForSeconds wait)
			{
				return now + Tolerance >= routine.since + wait.seconds;
			}
			if (routine.wait is AsyncOperation load)
			{
				return load.isDone;
			}
			return frameCount > routine.frame;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeatRate)
		{
			repeats.Add(new Repeat { owner = owner, method = method, next = now + time, rate = repeatRate });
		}

		internal static void CancelInvokes(MonoBehaviour owner)
		{
			repeats.RemoveAll(repeat => repeat.owner == (object)owner);
		}
	}
}
