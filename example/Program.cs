using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine's part for the game scene. It loads TransportCity on the career level
/// given, drives the vehicle the camera follows through the zones named, one after another, boards the
/// passenger when one walks to the limo, and prints what the game shows after each.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 0 || !int.TryParse(args[0], out int level))
		{
			Console.WriteLine("usage: dotnet run --project example -- <level> [zone ...]");
			return 2;
		}
		SceneManager.LoadScene("TransportCity");
		PlayerPrefs.SetInt("drivemode", 2);
		PlayerPrefs.SetInt("levelno", level);
		TransportCityScene scene = TransportCityScene.Build();
		scene.Run(4f);
		Report(scene, "level " + level);
		for (int i = 1; i < args.Length; i++)
		{
			bool entered = scene.Enter(args[i]);
			if (scene.passenger.enabled && scene.passenger.gameObject.activeInHierarchy)
			{
				scene.Board();
			}
			scene.Run(4f);
			Report(scene, (entered ? "zone '" : "no zone '") + args[i] + "'");
		}
		Console.WriteLine("== levelno " + PlayerPrefs.GetInt("levelno") + ", totallevelsno " + PlayerPrefs.GetInt("totallevelsno"));
		return 0;
	}

	static void Report(TransportCityScene scene, string step)
	{
		DriveModeManager m = scene.manager;
		string end = m.objectiveComplete.activeSelf ? ", level complete" : m.ObjectiveFail.activeSelf ? ", level failed" : m.timeUPPanel.activeSelf ? ", time up" : "";
		Console.WriteLine("== " + step + ": camera on " + scene.Driven.name + ", objective " + (m.objectiveCounter + 1) + ": \"" + scene.objectiveText.text + "\"" + end);
	}
}
