// Stand-in for the Google Analytics plug-in, a service that is not rebuilt: the views sent are
// logged and kept in SentViews.
using System.Collections.Generic;
using UnityEngine;

public enum GameAnalytics_Views
{
	MainMenu,
	ModeSelection,
	Levels_view,
	GameView
}

public class GoogleAnalytics
{
	public static readonly GoogleAnalytics instance = new GoogleAnalytics();

	public readonly List<GameAnalytics_Views> SentViews = new List<GameAnalytics_Views>();

	public void SendlogForView(GameAnalytics_Views view)
	{
		SentViews.Add(view);
		Debug.Log("GoogleAnalytics view " + view);
	}
}
