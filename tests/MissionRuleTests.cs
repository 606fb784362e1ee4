/*
 * Each test flies a level with the MissionTests helpers and then drives the clock, stats, keys and
 * taps through Session.Run. It checks the show text, live objects and the stats instance. One
 * session loads several levels in turn. Holding the Mission component and comparing it later with
 * Assert.Same or Assert.NotSame tells whether a key reloaded the scene.
 */
using UnityEngine;
using Xunit;
using static MissionTests;

/// <summary>
/// The rules the mission jobs rest on: the countdown, the secondary handoff, the ending score and
/// coins, the ending states, the controller pointer and the comic pages.
/// </summary>
public class MissionRuleTests
{
	[Fact]
	public void CountdownShowsTheMinutesAndSecondsLeftAndItsEndFailsALevelWithoutScud ()
	{
		using (Session session = new Session())
		{
			// Level 8 is expected to show only the word Time, with no countdown after it.
			Fly(session, 8);
			Assert.Contains("text topRightMessage: Time\n", Show(session));

			// A new stats instance keeps the level 8 state out of the level 3 run.
			GameStatistics.DestroyInstance();
			Fly(session, 3);
			Assert.Contains("text topRightMessage: Time  -  5:0", Show(session));
			// Level 3 starts at 5:0, so 298.95 seconds is 1.05 seconds short of 300; the next
			// frame is expected to show 0:2 and two seconds remaining.
			Time.timeSinceLevelLoad = 298.95f;
			session.Run("frames 1");
			Assert.Contains("text topRightMessage: Time  -  0:2", Show(session));
			Assert.Equal(2, session.Stats.secondsRemaining);
			// Two more frames run the clock out: the camera still turns to endingCamScudLaunch,
			// but on this level scudSmoke stays off and the failure reads Time's Up.
			session.Run("frames 2");
			string shown = Show(session);
			Assert.Contains("camera endingCamScudLaunch", shown);
			Assert.Contains("text levelCompleteText: Mission Failed : Time's Up", shown);
			Assert.Contains("texture missionFailedScreen", shown);
			Assert.False(O("scudSmoke").activeSelf);
		}
	}

	[Fact]
	public void Level6HandsOffAtTheClocksLastSecondsWithoutTheBriefingCamera ()
	{
		using (Session session = new Session())
		{
			Fly(session, 6);
			// At 234.99 seconds plus two frames level 6's primary time ends, and the test expects
			// the tank stage with no introCam_2 briefing and the tank object off. It expects no
			// failure, and five tank kills then complete the mission.
			Time.timeSinceLevelLoad = 234.99f;
			session.Run("frames 2");
			string shown = Show(session);
			Assert.Contains("camera closeCam", shown);
			Assert.DoesNotContain("introCam_2", shown);
			Assert.Contains("text topLeftMessage: Tanks  :  0/5", shown);
			Assert.Contains("text topRightMessage: Time  -  2:5", shown);
			Assert.Contains("text bottomRightMessage: Destroy the tanks", shown);
			Assert.False(O("tank").activeSelf);

			session.Run("stats NumberOfSecondaryTargetsDestroyed=5", "frames 2");
			shown = Show(session);
			Assert.Contains("text levelCompleteText: Mission Complete", shown);
			Assert.Contains("text targetsDestroyedText: 5", shown);
		}
	}

	/// <summary>
	/// The columns are build index, damage, ending score and coins. Coins are the score over 100
	/// rounded to the nearest whole, so 1948 gives 19 and 16551 gives 166. Index 12 scores one more
	/// than index 11 on the same stats, and the large-damage rows end at zero.
	/// </summary>
	[Theory]
	[InlineData(2, 20, 1948, 19)]
	[InlineData(2, 2000, 0, 0)]
	[InlineData(2, 994, 0, 0)]
	[InlineData(11, 20, 16551, 166)]
	[InlineData(12, 20, 16552, 166)]
	[InlineData(11, 0, 17501, 175)]
	[InlineData(12, 0, 17502, 175)]
	public void EndingScoreAndCoinsOfAStoryLevelLevel0AndLevel13 (int index, int damage, int score, int coins)
	{
		using (Session session = new Session())
		{
			Fly(session, index);
			session.Run("stats numberOfJetsDestroyed=3", "stats NumberOfPrimaryTargetsDestroyed=2", "stats NumberOfMissilesFired=10",
				"stats NumberOfMissilesHit=4", "stats numberOfBulletsFired=10", "stats numberOfBulletHit=5", "stats numberOfMissilesFired_=4",
				"stats numberOfMissilesHit_=1", "stats Damage=" + damage);
			// Death comes at the same elapsed time in every row, so rows differ only in index and
			// damage.
			Time.timeSinceLevelLoad = 599.99f;
			session.Run("stats PlayerIsDead", "frames 2");
			Assert.Equal(score, session.Stats.endingScore);
			Assert.Equal(coins, PlayerPrefs.GetInt("coins"));
			// The shown total counts up over frames, so three seconds pass before the final value
			// is read.
			Assert.Contains("text totalScore: " + score + "\n", session.Run("wait 3", "show"));
		}
	}

	[Fact]
	public void FailedStateOffersRetryOnlyAndTheWonStateNextAndPlayAgain ()
	{
		using (Session session = new Session())
		{
			Fly(session, 12);
			session.Run("stats PlayerIsDead", "frames 2");
			Assert.Equal((int)GameState.Failed, session.Stats.gameState);
			Comunicator failed = Mission;
			string shown = Show(session);
			Assert.Contains("texture missionFailedScreen", shown);
			Assert.DoesNotContain("missionAccomplishedScreen", shown);
			// In the failed state keys n and p are expected to do nothing and leave the same
			// Mission object; only key r reloads, into SurvivalMode.
			session.Run("key n", "key p", "frames 1");
			Assert.Same(failed, Mission);
			session.Run("key r", "frames 1");
			Assert.Contains("scene SurvivalMode", Show(session));
			Assert.NotSame(failed, Mission);

			Fly(session, 3);
			// Setting gameState to 3 and confirming it forces the won state with no kills; there
			// key r is expected not to reload.
			session.Run("stats gameState=3", "stats isMissionStateConfirmed=True", "frames 1");
			Comunicator won = Mission;
			shown = Show(session);
			Assert.Contains("texture missionAccomplishedScreen", shown);
			Assert.Contains("texture nextLevel", shown);
			Assert.DoesNotContain("missionFailedScreen", shown);
			session.Run("key r", "frames 1");
			Assert.Same(won, Mission);
		}
	}

	[Fact]
	public void ControllerPointerWrapsInThePauseMenuAndSkipsPlayAgainAfterAFailure ()
	{
		using (Session session = new Session())
		{
			Fly(session, 2);
			Transform pointer = O("pointer").transform;
			// With the controller on, key 0 opens the pause menu with the pointer on resumeButton,
			// and left and right wrap between it and musicOn.
			session.Run("stats SetMogaStatus True", "key 0", "frames 1");
			Assert.True(pointer.gameObject.activeSelf);
			Assert.Equal(O("resumeButton").transform.position, pointer.position);
			session.Run("key left", "frames 1");
			Assert.Equal(O("musicOn").transform.position, pointer.position);
			session.Run("key right", "frames 1");
			Assert.Equal(O("resumeButton").transform.position, pointer.position);

			// Key 0 closes the menu before the death. On the failed screen the pointer only
			// alternates between the nextLevel and mainMenu positions, wrapping both ways, and
			// skips playAgain.
			session.Run("key 0", "stats PlayerIsDead", "frames 2");
			Vector3 first = O("nextLevel").transform.position;
			Vector3 last = O("mainMenu").transform.position;
			string[] steps = { "right", "right", "right", "left", "left" };
			Vector3[] expected = { first, last, first, last, first };
			for (int i = 0; i < steps.Length; i++)
			{
				session.Run("key " + steps[i], "frames 1");
				Assert.Equal(expected[i], pointer.position);
			}
			// Key b presses the entry under the pointer, here the first, which restarts the level
			// at calibration.
			session.Run("key b", "frames 1");
			Assert.Contains("texture calibrateButton", Show(session));

			Fly(session, 3);
			session.Run("stats NumberOfPrimaryTargetsDestroyed=6", "frames 2", "key right", "key right", "frames 1");
			Assert.Equal(O("playAgain").transform.position, O("pointer").transform.position);
		}
	}

	[Fact]
	public void ComicPagesHoldNextPlayAgainAndMainMenuUntilTheLastPage ()
	{
		using (Session session = new Session())
		{
			Fly(session, 4);
			// Keys n, p and m are expected not to leave while the comic is up; page 1 shows after
			// a second.
			session.Run("stats NumberOfPrimaryTargetsDestroyed=4", "stats NumberOfSecondaryTargetsDestroyed=2", "frames 2", "key n", "key p", "key m", "wait 1");
			Assert.Contains("texture comicBook comicTexture_4_1", Show(session));
			// Pages turn by a tap on next or by joystick button 14, each given 1.1 seconds.
			string[] turns = { "tap next", "key Joystick1Button14", "tap next" };
			for (int page = 2; page <= 4; page++)
			{
				session.Run(turns[page - 2], "wait 1.1");
				Assert.Contains("texture comicBook comicTexture_4_" + page, Show(session));
			}
			session.Run("tap next");
			Assert.Contains("texture nextLevel", Show(session));
			session.Run("key n", "frames 1");
			Assert.Contains("scene Level5", Show(session));

			Fly(session, 10);
			// Level 10 has one page, named without a page number, and its ending has no nextLevel,
			// so key n keeps the same Mission while key p reloads it.
			session.Run("stats NumberOfPrimaryTargetsDestroyed=6", "stats NumberOfSecondaryTargetsDestroyed=6", "frames 2", "key p", "key m", "frames 1");
			Comunicator comic = Mission;
			Assert.Contains("texture comicBook comicTexture_10", Show(session));
			session.Run("tap next", "key n", "frames 1");
			string shown = Show(session);
			Assert.Contains("texture missionAccomplishedScreen", shown);
			Assert.DoesNotContain("nextLevel", shown);
			Assert.Same(comic, Mission);
			session.Run("key p", "frames 1");
			Assert.NotSame(comic, Mission);
		}
	}
}
