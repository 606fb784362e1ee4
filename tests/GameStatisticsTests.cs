/*
 * Exercises the statistics singleton through a Session: kill counters and the achievements they
 * unlock, purchases and where they are recorded, item use and death, and the language setting.
 * Checks read the returned log, public fields of session.Stats, and values read back after
 * GameStatistics.DestroyInstance.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class GameStatisticsTests
{
	/// <summary>
	/// Builds one Run with the primary kill commands first and the secondary ones after, and
	/// returns that run's log; (5, 5) sends ten commands.
	/// </summary>
	private static string Kills (Session session, int primary, int secondary)
	{
		return session.Run(Enumerable.Repeat("stats increasePrimaryKillCount", primary)
			.Concat(Enumerable.Repeat("stats increaseSecondaryKillCount", secondary)).ToArray());
	}

	[Fact]
	public void KillsOnLevelsOneAndTwoUnlockTheirAchievementsOnceAndSaveThem ()
	{
		using (Session session = new Session())
		{
			gameServicesManager.getInstance().authenticateUser();
			// Level one's 5 + 5 kills must not yet log id 10; the trailing space keeps a longer id
			// such as 100 from matching.
			string levelOne = session.Run("frames 1", "load 1", "frames 1") + Kills(session, 5, 5);
			Assert.DoesNotContain("ID_10 ", levelOne);
			string log = levelOne + session.Run("load 2", "frames 1") + Kills(session, 6, 6)
				+ session.Run("stats PlayerIsDead", "wait 1", "key r", "frames 1") + Kills(session, 1, 1);
			// Across level two, the death, the restart with key r and one more kill of each kind,
			// each of ids 2, 4 and 10 is logged exactly once, logged as unlocked and held as
			// unlocked in the statistics.
			foreach (int n in new int[] { 2, 4, 10 })
			{
				Assert.Single(Regex.Matches(log, "Achievement YOUR_ACHIEVEMENT_ID_" + n + " "));
				Assert.Contains("Achievement YOUR_ACHIEVEMENT_ID_" + n + " unlocked", log);
				Assert.True(session.Stats.GetAchievementState(n));
			}
		}
	}

	[Theory]
	[InlineData(1, 9, 4, 0)]
	[InlineData(2, 9, 0, 4)]
	[InlineData(3, 0, 0, 0)]
	public void OnlyLevelOneCountsTanksLevelTwoShipsAndBothGeneratorsNoneUnlockingBelowItsMark (int level, int generators, int tanks, int ships)
	{
		using (Session session = new Session())
		{
			// With 9 primary and 4 secondary kills, primaries count as generators on levels 1 and
			// 2, secondaries as tanks on level 1 or ships on level 2, and level 3 counts none;
			// these totals unlock no achievement.
			string log = session.Run("frames 1", "stats level=" + level) + Kills(session, 9, 4);
			Assert.Equal(generators, GameStatistics.SaveGameStats.numberOfGeneratorsDestroyed);
			Assert.Equal(tanks, GameStatistics.SaveGameStats.numberOfTanksDestroyed);
			Assert.Equal(ships, GameStatistics.SaveGameStats.numberOfShipsDestroyed);
			Assert.DoesNotContain("Achievement", log);
		}
	}

	// Each id bought with coins, then from the store paid by the test: granted, saved, read back by
	// the new instance the main menu makes; only the store purchase marks in-app done.
	[Theory]
	[InlineData("skin_camouflage", "isCamoflaugePurchased", true)]
	[InlineData("skin_stylized", "isStylizedPurchased", true)]
	[InlineData("healthbag", "NumberOfHealthPacksAvailable", 4)]
	[InlineData("healthpack", "NumberOfHealthPacksAvailable", 2)]
	[InlineData("healthcarton", "NumberOfHealthPacksAvailable", 11)]
	[InlineData("nuke", "NumberOfNukesAvailable", 1)]
	[InlineData("machinegun_2", "gunUpdgradeLevel", 2)]
	[InlineData("machinegun_3", "gunUpdgradeLevel", 3)]
	[InlineData("missile_2", "missileUpgradeLevel", 2)]
	[InlineData("missile_3", "missileUpgradeLevel", 3)]
	[InlineData("missile_1", "missileUpgradeLevel", 1)]
	[InlineData("mig_pack_1", "isJetPack_2_Purchased", true)]
	[InlineData("flanker_pack_1", "isJetPack_3_Purchased", true)]
	public void EachProductBoughtWithCoinsOrFromThePaidStoreIsSavedAndReadBack (string id, string field, object granted)
	{
		foreach (bool store in new bool[] { false, true })
		{
			using (Session session = new Session())
			{
				session.Run("frames 1");
				// Decides whether the store purchase below comes back paid.
				IABAndroid.SetPaidForTests(store);
				session.Run((store ? "stats PurchaseProduct " : "stats PurchaseProductWithCoins ") + id);
				GameStatistics.DestroyInstance();
				session.Run("load 0", "frames 1");
				// GetField needs the public field name exactly as written, and the boxed value
				// must match the field's type. Health counts are one above the product's 1, 3 or
				// 10 packs because a new save already holds one.
				Assert.Equal(granted, typeof(GameStatistics).GetField(field).GetValue(session.Stats));
				Assert.Equal(store, session.Stats.isInappDone);
			}
		}
	}

	[Fact]
	public void HealthPackAndNukeUseAreSavedMissilesCountedAndDeathFailsTheMission ()
	{
		using (Session session = new Session())
		{
			session.Run("frames 1", "stats PurchaseProductWithCoins nuke", "load 1", "frames 1", "stats HealthpackUsed", "stats NukeUsed",
				"stats MissileFired", "stats MissileFired", "stats MissileHit", "stats PlayerIsDead");
			// One hit of the two shots is counted, and death makes the player status false.
			Assert.Equal(1, session.Stats.NumberOfMissilesHit);
			Assert.False(session.Stats.getPlayerStatus());
			string screen = session.Run("wait 1", "show");
			Assert.Contains("texture missionFailedScreen", screen);
			// The newline ends the value, so a count such as 12 would not pass.
			Assert.Contains("text missileFiredText: 1\n", screen);
			Assert.Contains("text healthpackUsedText: 1\n", screen);
			session.Run("key r", "frames 1");
			// After the restart the save holds neither the new save's one health pack nor the
			// bought nuke, both having been used.
			Assert.Equal(0, session.Stats.NumberOfHealthPacksAvailable);
			Assert.Equal(0, session.Stats.NumberOfNukesAvailable);
		}
	}

	[Fact]
	public void LanguageSelectorSetsEnglishAndRussianAndLeavesOthers ()
	{
		using (Session session = new Session())
		{
			string log = session.Run("frames 1", "stats PlayerLanguageSelector Russian");
			Assert.Contains("Player Language is Russian", log);
			// Russian maps to 1 and English to 0; French leaves the value as it was.
			Assert.Equal(1, session.Stats.playerLanguage);
			session.Run("stats PlayerLanguageSelector French");
			Assert.Equal(1, session.Stats.playerLanguage);
			session.Run("stats PlayerLanguageSelector English");
			Assert.Equal(0, session.Stats.playerLanguage);
		}
	}
}
