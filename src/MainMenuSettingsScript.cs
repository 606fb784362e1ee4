using UnityEngine;

/// <summary>
/// Enabled while the menu's settings are open: two toggles, music and sound effects, bound to
/// stats.isMusicOn and stats.isSoundFxOn.
/// </summary>
public class MainMenuSettingsScript : MonoBehaviour
{
	private GameStatistics stats;

	void Start ()
	{
		stats = GameStatistics.GetInstance("MainMenuSettingsScript");
	}

	void OnGUI ()
	{
		stats.isMusicOn = GUI.Toggle(new Rect(Screen.width * 0.35f, Screen.height * 0.35f, Screen.width * 0.3f, Screen.height * 0.1f), stats.isMusicOn, "Music");
		stats.isSoundFxOn = GUI.Toggle(new Rect(Screen.width * 0.35f, Screen.height * 0.5f, Screen.width * 0.3f, Screen.height * 0.1f), stats.isSoundFxOn, "Sound Effects");
	}
}
