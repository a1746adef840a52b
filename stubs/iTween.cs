// Stand-in for the iTween tween library: Hash and RotateTo. The tween is a behaviour on the
// object, driven by the engine's frames; the ease and loop types are taken and the turn is linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Turns the object to the given x, y and z degrees (an axis not given keeps its angle) over
	/// "time" seconds, after "delay" seconds.
	/// </summary>
	public static void RotateTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = args;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0f), time = Number("time", 1f);
		if (elapsed < delay)
		{
			return;
		}
		if (!begun)
		{
			begun = true;
			from = transform.rotation.eulerAngles;
			to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
		}
		float part = time > 0f ? Math.Min(1f, (elapsed - delay) / time) : 1f;
		transform.rotation = Quaternion.Euler(Turn(from.x, to.x, part), Turn(from.y, to.y, part), Turn(from.z, to.z, part));
		if (part >= 1f)
		{
			enabled = false;
		}
	}

	float Number(string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	// The angle the part of the way from one angle to another, by the shorter way round.
	static float Turn(float from, float to, float part)
	{
		float delta = ((to - from) % 360f + 540f) % 360f - 180f;
		return from + delta * part;
	}
}
