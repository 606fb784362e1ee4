// Stand-in for the Google Analytics plug-in (GoogleAnalytics): an analytics service, not rebuilt. The
// scene's instance records and logs each screen name it is given.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;
	public readonly List<string> screens = new List<string>();

	void Awake ()
	{
		instance = this;
	}

	public void LogScreen (string title)
	{
		screens.Add(title);
		Debug.Log("GoogleAnalytics screen " + title);
	}
}
