/// <summary>
/// Mission states as stats.gameState holds them. GameEndingManager reads 3 as success and 4 as
/// failure; GameStatistics.GameState names the same values for GUIManager.
/// </summary>
public enum GameState
{
	Running = 1,
	Paused = 2,
	Success = 3,
	Failed = 4
}

/// <summary>
/// stats.playerLanguage values, as PlayerLanguageSelector sets them.
/// </summary>
public enum GameLangauges
{
	ENG = 0,
	RU = 1
}

/// <summary>
/// stats.cameraInUse values: keys 1 to 3 and the pause menu's camera buttons.
/// </summary>
public enum CameraUse
{
	closeCamera = 1,
	farCamera = 2,
	fpsCamera = 3
}

/// <summary>
/// Achievement ids: the number indexes a1..a10 in the save (2, 4 and 10 are GameStatistics's kill
/// achievements), the string is its id on the game services.
/// </summary>
public static class Achievement
{
	public const int TutorialLevelComplete = 1;
	public const int SecondLevelComplete = 3;
	public const int BasicMissionComplete = 5;
	public const int AdvancedMissionComplete = 6;
	public const int NoDamageWonAchievement = 7;
	public const int AdvancedLevelComplete = 8;

	public const string TutorialAchievement = "YOUR_ACHIEVEMENT_ID_1";
	public const string SecondLevelAchievement = "YOUR_ACHIEVEMENT_ID_3";
	public const string Basicachievement = "YOUR_ACHIEVEMENT_ID_5";
	public const string AdvancedMissionAchievement = "YOUR_ACHIEVEMENT_ID_6";
	public const string NoDamageAchievement = "YOUR_ACHIEVEMENT_ID_7";
	public const string AdvancedLevelAchievement = "YOUR_ACHIEVEMENT_ID_8";
}
