/*
 * Builds a mission scene for one level. It reads that level's row from the levels table into the
 * Comunicator and attaches the mission scripts to one shared Mission object. Level-specific pieces
 * follow: the formation for levels 0 and 13, the scud flag and level 9's camera parents. Fill, the
 * hiding list and End then run in the same order as in the menu scene.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Inspector values of each level: primary and secondary seconds, briefing times, target counts
	/// and whether a secondary stage follows.
	/// </summary>
	private static readonly Dictionary<int, int[]> levels = new Dictionary<int, int[]>
	{
		// level: primarySeconds, secondarySeconds, primary briefing, secondary briefing, primary targets, secondary targets, secondary stage
		{ 0, new int[] { 840, 0, 8, 0, 1, 0, 0 } },
		{ 1, new int[] { 240, 120, 10, 8, 5, 3, 1 } },
		{ 2, new int[] { 240, 120, 10, 8, 4, 3, 1 } },
		{ 3, new int[] { 300, 0, 10, 0, 6, 0, 0 } },
		{ 4, new int[] { 300, 120, 10, 8, 4, 2, 1 } },
		{ 5, new int[] { 240, 120, 10, 8, 5, 4, 1 } },
		{ 6, new int[] { 240, 120, 10, 8, 1, 5, 1 } },
		{ 7, new int[] { 300, 120, 10, 8, 3, 3, 1 } },
		{ 8, new int[] { 300, 120, 10, 8, 6, 4, 1 } },
		{ 9, new int[] { 300, 120, 10, 8, 5, 5, 1 } },
		{ 10, new int[] { 360, 180, 12, 8, 6, 6, 1 } },
		{ 13, new int[] { 3600, 0, 8, 0, 1000, 0, 0 } },
	};

	private static void Mission (int level)
	{
		Begin();
		// A level missing from the table throws KeyNotFoundException; Register only passes 1 to
		// 10, 0 and 13.
		int[] values = levels[level];
		Add<FacebookIntegration>("FacebookObject");
		GameObject player = Get<GameObject>("PlayerPlane");
		player.tag = "PlayerPlane";
		player.AddComponent<Controls>();
		Comunicator mission = Add<Comunicator>("Mission");
		GUIManager gui = Add<GUIManager>("Mission");
		GameEndingManager ending = Add<GameEndingManager>("Mission");
		// Both start disabled; HideEverything's hiding runs in OnEnable, so it acts only when it
		// is switched on.
		Add<CameraShakeScript>("Mission").enabled = false;
		Add<HideEverything>("Mission").enabled = false;
		mission.level = level;
		// For level 4 this row gives 300 and 120 seconds, 10 and 8 briefing, 4 and 2 targets, and
		// a secondary stage.
		mission.primarySeconds = values[0];
		mission.secondarySeconds = values[1];
		mission.primaryBreifingTime = values[2];
		mission.secondaryBreifingTime = values[3];
		mission.numberOfPrimaryTargets = values[4];
		mission.numberOfSecondaryTargets = values[5];
		mission.SecondaryLevelExists = values[6] == 1;
		// Levels 0 and 13 count jets and level 7 shows an escort message; every other level shows
		// "Targets".
		mission.topLeftMessageText = level == 0 || level == 13 ? "Jets Destroyed" : (level == 7 ? "Escort the convoy" : "Targets");
		mission.topLeftSecondMessageText = "Tanks";
		mission.topRightMessageText = "Time";
		mission.bottomRightMessageText = "Destroy the primary targets";
		mission.secondaryRightMessageText = "Destroy the tanks";
		mission.jets = new GameObject[13];
		for (int i = 0; i < 13; i++)
		{
			mission.jets[i] = Hidden(Get<GameObject>("jet" + i));
		}
		if (level == 0 || level == 13)
		{
			JetsFormationMovement formation = Add<JetsFormationMovement>("Mission");
			formation.formation = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				// Unlike jet0 to jet12, these formation jets stay active.
				formation.formation[i] = Get<GameObject>("formationJet" + i);
			}
		}
		// Only levels 1, 2 and 5 are scud sequences.
		gui.isScudSequence = level == 1 || level == 2 || level == 5;
		gui.CalibrationLanguages = Assets<Texture>("calibrationText", 15);
		if (level == 9)
		{
			Get<Transform>("closeCamChild").parent = Get<Transform>("closeCam");
			Get<Transform>("farCamChild").parent = Get<Transform>("farCam");
		}
		// Runs after the explicit field values so it only fills what is still null, and before the
		// hiding list so those names find the filled objects.
		Fill(mission);
		Fill(gui);
		Fill(ending);
		foreach (string name in new string[] { "pauseButton", "pauseBackground", "resumeButton", "joystickOn", "tiltOn", "soundFxOn",
			"musicOn", "birdsEyeOn", "orthogonalOn", "firstPersonOn", "simulatorOn", "mogaButton", "pointer", "targetDestroyed",
			"scudSmoke", "tank", "tank1", "tank2", "tank3", "tank4", "tank5", "introCam_2", "endingCamScudLaunch", "nukeCam", "nuke",
			"enemyIndicatorsPrimary", "enemyIndicatorsSecondary", "missionFailedScreen", "missionAccomplishedScreen", "mainMenu",
			"nextLevel", "retry", "playAgain", "missileFiredText", "healthpackUsedText", "remainingHealthText", "targetsDestroyedText",
			"totalScore", "comicBook", "next", "facebookButton", "scorePostedMessage" })
		{
			Hidden(Get<GameObject>(name));
		}
		End();
	}
}
