/*
 * Runs each mission job end to end through a Session. The static helpers load and calibrate a
 * level, find objects by name and read the Mission component, and MissionRuleTests reuses them
 * through a static import. Tests act only through Session.Run commands and writes to Time. They
 * check the show text, the logged output, the stats instance and live objects.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The mission jobs L1 to L14, each run through the example's mission scenes and commands.
/// </summary>
public class MissionTests
{
	public static GameObject O (string name)
	{
		// FindLast takes the last match in Engine.objects, or null when nothing matches.
		return Engine.objects.FindLast(go => go.name == name);
	}

	public static Comunicator Mission
	{
		// It is looked up on every read, so a result held across a key press shows whether the
		// scene was reloaded.
		get { return O("Mission").GetComponent<Comunicator>(); }
	}

	/// <summary>
	/// Loads the build index, calibrates with key q and skips the briefing with key i.
	/// </summary>
	public static string Fly (Session session, int index)
	{
		// The output of all five commands is returned, so callers can read logs written while the
		// level starts.
		return session.Run("load " + index, "frames 2", "key q", "key i", "frames 1");
	}

	public static string Show (Session session)
	{
		return session.Run("show");
	}

	[Fact]
	public void L01_StartCalibratesStartsTheClockAndTheSavedJet ()
	{
		using (Session session = new Session())
		{
			// The jet choice is saved to the part III file and the stats instance dropped, so
			// loading level 1 reads jet 4 back from the save.
			session.Run("stats slectedJetId=4", "stats SaveDataToFileSaveGamePartIII");
			GameStatistics.DestroyInstance();
			session.Run("load 1", "wait 1");
			// Before calibration the clock has not started and the briefing audio is silent;
			// calibrating starts both and turns on jet4, not jet0.
			Assert.Contains("texture calibrateButton", Show(session));
			Assert.True(Time.timeSinceLevelLoad < 0.1f);
			Assert.False(O("Mission").GetComponent<GUIManager>().primaryBreifingSource.isPlaying);

			session.Run("tilt 0 -0.5 0.8", "tap calibrateButton", "frames 1");
			Assert.DoesNotContain("calibrateButton", Show(session));
			Assert.Equal(0.5f, session.Stats.calibrationValue);
			Assert.True(Time.timeSinceLevelLoad > 0);
			Assert.True(O("Mission").GetComponent<GUIManager>().primaryBreifingSource.isPlaying);
			Assert.True(O("jet4").activeSelf);
			Assert.False(O("jet0").activeSelf);
		}
	}

	[Fact]
	public void L02_BriefingEndsAfterItsTimeOrOnSkipWhichAlsoDestroysTheFormation ()
	{
		using (Session session = new Session())
		{
			// Without key i the level 3 briefing is expected to end between 9.5 and 10.5 seconds.
			// The HUD then shows six targets and a clock in its fourth minute.
			session.Run("load 3", "frames 2", "key q", "wait 9.5");
			Assert.Contains("camera introCam", Show(session));
			session.Run("wait 1");
			string shown = Show(session);
			Assert.Contains("camera closeCam", shown);
			Assert.Contains("text topLeftMessage: Targets  :  0/6", shown);
			Assert.Contains("text topRightMessage: Time  -  4:", shown);

			// Tapping skip on level 12 destroys the formation jets, which Unity's bool conversion
			// then reports as false.
			session.Run("load 12", "frames 2", "key q", "frames 2");
			Assert.True(O("formationJet0"));
			session.Run("tap skip", "frames 1");
			Assert.Contains("camera closeCam", Show(session));
			Assert.False(O("formationJet0"));
			Assert.False(O("formationJet3"));
		}
	}

	[Fact]
	public void L03_ViewsSwitchByKeysAndOnLevel9TheirChildren ()
	{
		using (Session session = new Session())
		{
			// On level 9 each view key also turns on its own camera child and turns off the other.
			Fly(session, 9);
			session.Run("key 2");
			Assert.Contains("camera farCam", Show(session));
			Assert.True(O("farCamChild").activeSelf);
			Assert.False(O("closeCamChild").activeSelf);
			session.Run("key 3");
			Assert.Contains("camera fpsCam", Show(session));
			Assert.False(O("farCamChild").activeSelf);
			session.Run("key 1");
			Assert.Contains("camera closeCam", Show(session));
			Assert.True(O("closeCamChild").activeSelf);
		}
	}

	[Fact]
	public void L04_PauseMenuChoicesAreStoredOnResumeAndItsButtonsLeave ()
	{
		using (Session session = new Session())
		{
			Fly(session, 2);
			session.Run("tap pauseButton");
			Assert.Equal(0, Time.timeScale);
			Assert.Contains("texture resumeButton", Show(session));
			// The taps pick orthogonal view, the other controls, sound effects and music off and
			// the controller on. Each entry below names an object and, where given, its expected
			// texture.
			session.Run("tap orthogonalOn", "tap simulatorOn", "tap soundFxOn", "tap musicOn", "tap mogaButton");
			string shown = Show(session);
			foreach (string line in new string[] { "birdsEyeOn birdsEyeOff", "orthogonalOn none", "simulatorOn none", "tiltOn tiltOff",
				"soundFxOn soundFxOff", "musicOn musicOff", "mogaButton mogaTextureOn", "playAgain", "mainMenu" })
			{
				Assert.Contains("texture " + line, shown);
			}
			// Resume restores a time scale of 1 and applies the choices: farCam and a silent jet
			// sound.
			session.Run("tap resumeButton", "frames 1");
			Assert.Equal(1, Time.timeScale);
			Assert.Contains("camera farCam", Show(session));
			Assert.Equal(0f, O("PlayerPlane").GetComponent<Controls>().jetSoundSource.volume);

			// Key 0 reopens the menu, and left then b presses musicOn, turning music back on. Two
			// rights and b then reach an entry that restarts the level.
			session.Run("key 0", "key left", "key b");
			Assert.Contains("texture pointer", Show(session));
			Assert.True(session.Stats.isMusicOn);
			session.Run("key right", "key right", "key b", "frames 1");
			Assert.Contains("texture calibrateButton", Show(session));

			// A new stats instance reads back what was stored: camera 2, control setting 1, sound
			// effects off and the controller on.
			GameStatistics.DestroyInstance();
			GameStatistics saved = session.Stats;
			Assert.Equal(2, saved.cameraInUse);
			Assert.Equal(1, saved.currentControlSettings);
			Assert.False(saved.isSoundFxOn);
			Assert.True(saved.GetMogaStatus());

			Fly(session, 2);
			session.Run("key l", "tap mainMenu", "frames 1");
			Assert.Contains("scene MainMenu", Show(session));
		}
	}

	[Fact]
	public void L05_TargetsCountAndTheLastPrimaryStartsTheSecondaryStage ()
	{
		using (Session session = new Session())
		{
			Fly(session, 1);
			// Each kill raises the n/5 counter. The fifth starts the secondary stage with
			// introCam_2, both tanks active and 360 primary seconds.
			session.Run("stats increasePrimaryKillCount", "frames 1");
			Assert.Contains("Targets  :  1/5", Show(session));
			for (int i = 0; i < 4; i++)
			{
				session.Run("stats increasePrimaryKillCount");
			}
			session.Run("frames 1");
			string shown = Show(session);
			Assert.Contains("camera introCam_2", shown);
			Assert.Contains("text bottomRightMessage: Destroy the tanks", shown);
			Assert.True(O("tank").activeSelf && O("tank5").activeSelf);
			Assert.Equal(360, Mission.primarySeconds);

			// The secondary briefing ends within 8.5 seconds, and three tank kills complete the
			// level.
			session.Run("wait 8.5");
			shown = Show(session);
			Assert.Contains("camera closeCam", shown);
			Assert.Contains("Tanks  :  0/3", shown);
			session.Run("stats increaseSecondaryKillCount", "stats increaseSecondaryKillCount", "stats increaseSecondaryKillCount", "frames 1");
			Assert.Contains("text levelCompleteText: Mission Complete", Show(session));
		}
	}

	[Fact]
	public void L06_MissionAccomplishedCountsTheScoreAddsCoinsPostsAndSaves ()
	{
		using (Session session = new Session())
		{
			// Authenticating first lets the score and achievement posts appear in the output log.
			gameServicesManager.getInstance().authenticateUser();
			Fly(session, 3);
			// Six primaries win level 3 at full health with 7000 points, which are posted and
			// unlock achievement 8, adding 70 coins.
			string output = session.Run("stats NumberOfPrimaryTargetsDestroyed=6", "frames 2");
			Assert.Contains("log: PlayGames score 7000 on YOUR_LEADERBOARD_ID_HIGHSCORE", output);
			Assert.Contains("log: PlayGames achievement unlocked YOUR_ACHIEVEMENT_ID_8", output);
			string shown = Show(session);
			foreach (string name in new string[] { "missionAccomplishedScreen", "nextLevel", "playAgain", "mainMenu" })
			{
				Assert.Contains("texture " + name, shown);
			}
			Assert.Contains("text remainingHealthText: 100", shown);
			// The shown total counts up: ten frames later it must be higher than the first reading
			// yet not above 7000.
			int counted = int.Parse(O("totalScore").GetComponent<GUIText>().text);
			session.Run("frames 10");
			Assert.InRange(int.Parse(O("totalScore").GetComponent<GUIText>().text), counted + 1, 7000);
			Assert.Equal(70, PlayerPrefs.GetInt("coins"));
			Assert.Equal(7000, session.Stats.GetHighScore());

			session.Run("tap playAgain", "frames 1");
			Assert.Contains("texture calibrateButton", Show(session));
			Assert.True(session.Stats.GetAchievementState(8));
			Fly(session, 3);
			// A second win adds another 70 coins to the stored 70, and key n moves on to Level4.
			session.Run("stats NumberOfPrimaryTargetsDestroyed=6", "frames 2", "key n", "frames 1");
			Assert.Contains("scene Level4", Show(session));
			Assert.Equal(140, PlayerPrefs.GetInt("coins"));
		}
	}

	[Fact]
	public void L07_MissionFailedThenRetryReloadsAndMainMenuLeaves ()
	{
		using (Session session = new Session())
		{
			Fly(session, 5);
			session.Run("stats PlayerIsDead", "frames 2");
			string shown = Show(session);
			Assert.Contains("texture missionFailedScreen", shown);
			Assert.Contains("texture retry", shown);
			Assert.DoesNotContain("texture nextLevel", shown);
			session.Run("tap retry", "frames 1");
			Assert.Contains("texture calibrateButton", Show(session));

			Fly(session, 11);
			// On level 11 retry reloads into ChallengeMode, and main menu leaves with the time
			// scale back at 1.
			session.Run("stats PlayerIsDead", "frames 2", "key r", "frames 1");
			Assert.Contains("scene ChallengeMode", Show(session));
			Fly(session, 11);
			session.Run("stats PlayerIsDead", "frames 2", "tap mainMenu", "frames 1");
			Assert.Contains("scene MainMenu", Show(session));
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void L08_TimeUpLaunchesTheScudThenFailsWithTimesUp ()
	{
		using (Session session = new Session())
		{
			Fly(session, 1);
			// Level 1's clock runs out within three frames of 238.95 seconds. It launches the scud
			// first and holds game state 1, not yet failed.
			Time.timeSinceLevelLoad = 238.95f;
			session.Run("frames 3");
			Assert.Contains("camera endingCamScudLaunch", Show(session));
			Assert.True(O("scudSmoke").activeSelf);
			Assert.Equal(1, session.Stats.gameState);
			// With scudSpeed at 4.99, twelve frames are expected to reach the Time's Up failure.
			O("Mission").GetComponent<GUIManager>().scudSpeed = 4.99f;
			session.Run("frames 12");
			string shown = Show(session);
			Assert.Contains("text levelCompleteText: Mission Failed : Time's Up", shown);
			Assert.Contains("texture missionFailedScreen", shown);
		}
	}

	[Fact]
	public void L09_NukeHidesTheHudSilencesAndTenSecondsLaterWins ()
	{
		using (Session session = new Session())
		{
			Fly(session, 2);
			session.Run("stats nukeUsed=True", "stats isNuked=True", "frames 2");
			string shown = Show(session);
			Assert.Contains("camera nukeCam", shown);
			Assert.DoesNotContain("camera closeCam", shown);
			Assert.DoesNotContain("topLeftMessage", shown);
			Assert.False(O("Mission").GetComponent<GUIManager>().primaryBreifingSource.isPlaying);
			// Between 9.5 and 10.5 seconds after the nuke, all three secondary targets are
			// credited and the mission completes with the secondary audio silent.
			session.Run("wait 9.5");
			Assert.Equal(0, session.Stats.NumberOfSecondaryTargetsDestroyed);
			session.Run("wait 1");
			Assert.Contains("text levelCompleteText: Mission Complete", Show(session));
			Assert.Equal(3, session.Stats.NumberOfSecondaryTargetsDestroyed);
			Assert.False(Mission.secondaryBreifingSource.isPlaying);
		}
	}

	[Fact]
	public void L10_CameraShakeWhileSetStopsWhenCleared ()
	{
		using (Session session = new Session())
		{
			Fly(session, 3);
			Transform camera = O("closeCam").transform;
			Vector3 still = camera.position;
			// The camera leaves its rest position while the flag is set; clearing it puts the
			// camera back and disables CameraShakeScript.
			session.Run("stats shakeCamera=True", "frames 2");
			Assert.NotEqual(still, camera.position);
			session.Run("stats shakeCamera=False", "frames 1");
			Assert.Equal(still, camera.position);
			Assert.False(O("Mission").GetComponent<CameraShakeScript>().enabled);
		}
	}

	[Fact]
	public void L11_TargetDestroyedFlashesHalfASecondAndLevel0MusicAlternates ()
	{
		using (Session session = new Session())
		{
			Fly(session, 11);
			session.Run("stats showTargetDestroyed=True", "frames 1");
			Assert.Contains("texture targetDestroyed", Show(session));
			session.Run("wait 0.6");
			Assert.DoesNotContain("targetDestroyed", Show(session));

			// The first looping source with a clip is the music: level 11 starts on
			// musicFileLastLevel, turns to musicFile by 123 seconds and back by 316.
			AudioSource music = Array.Find(UnityEngine.Object.FindObjectsOfType<AudioSource>(), source => source.loop && source.clip != null);
			Assert.Equal("musicFileLastLevel", music.clip.name);
			Assert.True(music.isPlaying);
			Time.timeSinceLevelLoad += 123;
			session.Run("frames 1");
			Assert.Equal("musicFile", music.clip.name);
			Time.timeSinceLevelLoad += 193;
			session.Run("frames 1");
			Assert.Equal("musicFileLastLevel", music.clip.name);
		}
	}

	[Fact]
	public void L12_ChallengeAndSurvivalScoreAndPostTheirBoards ()
	{
		using (Session session = new Session())
		{
			gameServicesManager.getInstance().authenticateUser();
			Fly(session, 11);
			session.Run("stats numberOfJetsDestroyed=3", "stats Damage=20", "frames 1");
			Assert.Contains("text topLeftMessage: Jets Destroyed : 3", Show(session));
			// At 834.99 seconds plus two frames the level 11 clock ends the challenge as Mission
			// Complete and posts kills and score to the challenge boards.
			Time.timeSinceLevelLoad = 834.99f;
			string output = session.Run("frames 2");
			Assert.Contains("Mission Complete", Show(session));
			Assert.Contains("log: PlayGames score 3 on YOUR_LEADERBOARD_ID_CHALLENGE_KILLS", output);
			Assert.Contains("log: PlayGames score " + session.Stats.endingScore + " on YOUR_LEADERBOARD_ID_CHALLENGE_SCORE", output);

			session.Run("key m");
			// Key m leaves before level 12, whose survival run posts kills and score to its own
			// boards on death.
			Fly(session, 12);
			session.Run("stats numberOfJetsDestroyed=2", "stats Damage=10", "frames 1");
			Assert.Contains("text topLeftMessage: Jets Destroyed : 2", Show(session));
			output = session.Run("stats PlayerIsDead", "frames 2");
			Assert.Contains("log: PlayGames score 2 on YOUR_KILLS_LEADERBOARD_ID", output);
			Assert.Contains("log: PlayGames score " + session.Stats.endingScore + " on YOUR_SCORE_LEADERBOARD_ID", output);
		}
	}

	[Fact]
	public void L13_ShareOnTheEndingScreenPostsTheScoreOrSaysItFailed ()
	{
		using (Session session = new Session())
		{
			// A login with publish permission lets the share button post the 7000 score; after
			// logout the same tap shows the failure message.
			FB.Init(() => { });
			FB.Login("publish_actions", result => { });
			Fly(session, 3);
			session.Run("stats NumberOfPrimaryTargetsDestroyed=6", "frames 2");
			string output = session.Run("tap facebookButton", "frames 1");
			Assert.Contains("I scored 7000 points", output);
			Assert.Contains("text scorePostedMessage: Score posted to facebook", Show(session));

			FB.Logout();
			session.Run("tap facebookButton", "frames 1");
			Assert.Contains("text scorePostedMessage: Failed to Post Score", Show(session));
		}
	}

	[Fact]
	public void L14_AdsAndPushSetUpAtStartAdsShownOnTwoEndingsInThree ()
	{
		using (Session session = new Session())
		{
			string output = Fly(session, 5);
			Assert.Contains("log: GCM Initializer start()", output);
			Assert.Contains("log: GCM initialized - Accomplished", output);
			Assert.Contains("log: Chartboost cached interstitial Default", output);
			int shown = 0;
			// For each value 0, 1 and 2, the search finds the first seed from 0 whose
			// System.Random Next(0, 3) equals it, then seeds UnityEngine.Random with that seed.
			// The test expects the cached ad on exactly two of the three endings.
			for (int value = 0; value < 3; value++)
			{
				int seed = 0;
				while (new System.Random(seed).Next(0, 3) != value)
				{
					seed++;
				}
				UnityEngine.Random.InitState(seed);
				output = session.Run("stats PlayerIsDead", "frames 2");
				shown += output.Contains("Chartboost showed interstitial Default from cache") ? 1 : 0;
				// Retry reloads level 5, and keys q and i calibrate and skip the briefing for the
				// next pass.
				session.Run("key r", "frames 2", "key q", "key i");
			}
			Assert.Equal(2, shown);
		}
	}
}
