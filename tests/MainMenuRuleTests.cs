/*
 * Checks each rule by driving a Session, mostly through MainMenuTests.Launch and Open, and reading
 * the PlayerPrefs keys coins, cDaysPlayed and consecutive, logged purchase lines, shown textures
 * and the statistics. State is prepared with "stats" commands before the menu loads, and
 * GameStatistics.DestroyInstance is called where a value must come back from the save rather than
 * from the live instance.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the main menu's jobs rest on: the reward tiers and the streak, the coin balance, the
/// upgrade level sold, the jet groups and the skin kept on leaving the hangar.
/// </summary>
public class MainMenuRuleTests
{
	/// <summary>
	/// Each row launches one day after the last login with day count and streak both at days: tile
	/// rewardsTexture{days} shows, the day count grows by one, the streak grows by one or wraps
	/// from 6 to 1, and coins stay 0. Row (2, 2) gives tile 2, cDaysPlayed 3, consecutive 3 and gun
	/// level 2.
	/// </summary>
	[Theory]
	[InlineData(2, 2, "gunUpdgradeLevel", 2, 3, null)]
	[InlineData(3, 3, "isStylizedPurchased", true, 4, null)]
	[InlineData(3, 3, "isCamoflaugePurchased", true, 4, "isStylizedPurchased")]
	[InlineData(4, 4, "missileUpgradeLevel", 1, 5, null)]
	[InlineData(5, 5, "isJetPack_3_Purchased", true, 6, null)]
	[InlineData(6, 6, "NumberOfNukesAvailable", 1, 1, null)]
	public void RewardTierGivesItsPrizeSavedAndTheStreakGrowsOrWraps (int days, int streak, string prize, object value, int nextStreak, string owned)
	{
		using (Session session = new Session())
		{
			// Ownership of the tier's stylized skin is saved and the instance dropped before
			// launch, so the menu's new instance sees it and grants camouflage instead.
			if (owned != null)
			{
				session.Run("frames 1", "stats " + owned + "=true", "stats StoreSkinPurchaseRecord", "stats SaveDataToFile");
				GameStatistics.DestroyInstance();
			}
			Assert.Contains("texture dailyRewardGuiTexture rewardsTexture" + days, MainMenuTests.Launch(session, 1, days, streak, 0) + session.Run("show"));
			Assert.Equal(days + 1, PlayerPrefs.GetInt("cDaysPlayed"));
			Assert.Equal(nextStreak, PlayerPrefs.GetInt("consecutive"));
			Assert.Equal(0, PlayerPrefs.GetInt("coins"));
			GameStatistics.DestroyInstance();
			Assert.Equal(value, typeof(GameStatistics).GetField(prize).GetValue(session.Stats));
		}
	}

	/// <summary>
	/// Rows are day 7 after a streak of 6 and day 3 after a restart streak of 1. Both add 200 to
	/// the 5 saved coins and leave cDaysPlayed as saved; tile days-1 shows day2Texture days-3, e.g.
	/// rewardTile6 day2Texture4 for day 7.
	/// </summary>
	[Theory]
	[InlineData(7, 6, 1)]
	[InlineData(3, 1, 2)]
	public void PastTheTiersOrAfterARestartEachNextDayGives200 (int days, int streak, int nextStreak)
	{
		using (Session session = new Session())
		{
			string output = MainMenuTests.Launch(session, 1, days, streak, 5) + session.Run("show");
			Assert.Contains("texture dailyRewardGuiTexture day2Done", output);
			Assert.Contains("texture rewardTile" + (days - 1) + " day2Texture" + (days - 3), output);
			Assert.Equal(205, PlayerPrefs.GetInt("coins"));
			Assert.Equal(days, PlayerPrefs.GetInt("cDaysPlayed"));
			Assert.Equal(nextStreak, PlayerPrefs.GetInt("consecutive"));
		}
	}

	[Fact]
	public void AReturnToTheMenuOnTheDayOfARewardGrantsNothing ()
	{
		using (Session session = new Session())
		{
			// A fresh start shows the first tile; after the popup, reloading the menu the same day
			// shows none, keeps the first day's 10 coins and leaves cDaysPlayed at 1.
			Assert.Contains("texture dailyRewardGuiTexture rewardsTexture0", session.Run("frames 1", "show"));
			Assert.DoesNotContain("dailyRewardGuiTexture", session.Run("wait 4", "tap graphicsPopup", "load 0", "frames 1", "show"));
			Assert.Contains("text numberOfCoins: : 10", session.Run("tap hangarButton", "show"));
			Assert.Equal(1, PlayerPrefs.GetInt("cDaysPlayed"));
		}
	}

	/// <summary>
	/// Each row opens with one coin below the price, so the first tap must leave the balance alone;
	/// at exactly the price the next tap must succeed and bring it to 0. The jet row walks four
	/// jets right, to a jet whose pack is not owned.
	/// </summary>
	[Theory]
	[InlineData("artilleryButton", "coin_Nuke", 500)]
	[InlineData("artilleryButton", "coin_Missile", 400)]
	[InlineData("healthButton", "coin_healthPack", 50)]
	[InlineData("healthButton", "coin_healthBag", 120)]
	[InlineData("jets rightNextJet rightNextJet rightNextJet rightNextJet", "coin_jetPack", 1000)]
	public void CoinButtonChargesOnlyWhenTheBalanceCoversThePrice (string path, string button, int price)
	{
		using (Session session = new Session())
		{
			MainMenuTests.Open(session, price - 1);
			session.Run("tap hangarButton");
			foreach (string name in path.Split(' '))
			{
				session.Run("tap " + name);
			}
			session.Run("tap " + button);
			Assert.Equal(price - 1, PlayerPrefs.GetInt("coins"));
			PlayerPrefs.SetInt("coins", price);
			Assert.Contains("PurchaseSucceededWithCoins", session.Run("tap " + button));
			Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		}
	}

	[Fact]
	public void CoinsSellTheNextMissileAndGunLevelAndNothingPastThree ()
	{
		using (Session session = new Session())
		{
			// With missile level 2 saved, coins sell missile level 3 and gun levels 2 and 3, which
			// the 1000 coins cover exactly.
			session.Run("frames 1", "stats missileUpgradeLevel=2", "stats StoreUpgradeLevels");
			MainMenuGuiManager menu = MainMenuTests.Open(session, 1000);
			string output = session.Run("tap hangarButton", "tap artilleryButton", "tap coin_Missile", "tap coin_Gun");
			Assert.Contains("PurchaseSucceededWithCoins Missile_Level3", output);
			Assert.Contains("PurchaseSucceededWithCoins MachineGun_Level2", output);
			session.Run("tap coin_Gun", "frames 1");
			Assert.Equal(3, session.Stats.missileUpgradeLevel);
			Assert.Equal(3, session.Stats.gunUpdgradeLevel);
			Assert.True(menu.missile_3.gameObject.activeSelf && menu.gun_3.gameObject.activeSelf);
			Assert.Equal(0, PlayerPrefs.GetInt("coins"));
			PlayerPrefs.SetInt("coins", 1000);
			// At level 3, neither coin nor store buttons sell anything or touch the balance.
			output = session.Run("tap coin_Missile", "tap coin_Gun", "tap missilePurchaseButton", "tap gunPurchaseButton");
			Assert.DoesNotContain("Succeeded", output);
			Assert.DoesNotContain("IABAndroid purchase", output);
			Assert.Equal(1000, PlayerPrefs.GetInt("coins"));
		}
	}

	[Fact]
	public void JetGroupsDecideTheBuyButtonsThePackSoldAndTheJetSelected ()
	{
		using (Session session = new Session())
		{
			// With the second pack owned, Mig-29, five jets right, has no buy button; Su-27, three
			// further, offers the flanker pack.
			session.Run("frames 1", "stats isJetPack_2_Purchased=true", "stats SaveDataToFileSaveGamePartIII");
			GameStatistics.DestroyInstance();
			MainMenuTests.Open(session, 1000);
			string output = session.Run("tap hangarButton", "tap jets", "tap rightNextJet", "tap rightNextJet", "tap rightNextJet", "tap rightNextJet", "tap rightNextJet", "show");
			Assert.Contains("text jetNames: Mig-29", output);
			Assert.DoesNotContain("purchaseButtonJets", output);
			output = session.Run("tap rightNextJet", "tap rightNextJet", "tap rightNextJet", "tap purchaseButtonJets", "show");
			Assert.Contains("text jetNames: Su-27", output);
			Assert.Contains("texture flankerPack", output);
			output = session.Run("tap back", "show");
			Assert.DoesNotContain("flankerPack", output);
			Assert.Contains("texture statsScreen", output);
			Assert.Contains("log: IABAndroid purchase flanker_pack_1 unpaid", session.Run("tap purchaseButtonJets", "tap yesJet"));
			Assert.Contains("Flanker_Pack_Purchased", session.Run("tap coin_jetPack"));
			Assert.True(session.Stats.isJetPack_3_Purchased);
			Assert.DoesNotContain("purchaseButtonJets", session.Run("frames 1", "show"));
			session.Run("tap leftNextJet", "tap back");
			// One left of Su-27 is jet 7, which back keeps; reopening the list resumes at 7, so
			// five rights and back select 12, and both survive the reload.
			Assert.Equal(7, session.Stats.slectedJetId);
			session.Run("tap jets", "tap rightNextJet", "tap rightNextJet", "tap rightNextJet", "tap rightNextJet", "tap rightNextJet", "tap back");
			GameStatistics.DestroyInstance();
			Assert.Equal(12, session.Stats.slectedJetId);
			Assert.True(session.Stats.isJetPack_3_Purchased);
		}
	}

	/// <summary>
	/// Skin 1 is saved in use; leaving keeps a stock pick (2) or an owned stylized one (8) but
	/// reverts an unowned camouflage to 1, both in the texture name and in the save.
	/// </summary>
	[Theory]
	[InlineData("stockButton", "stock_Green", null, 2)]
	[InlineData("camoflaugeButton", "camo_Forest", null, 1)]
	[InlineData("stylizedButton", "style_Dark", "isStylizedPurchased", 8)]
	public void LeavingTheHangarKeepsAStockOrOwnedSkinAndRevertsAnUnownedOne (string family, string thumbnail, string owned, int kept)
	{
		using (Session session = new Session())
		{
			session.Run("frames 1", "stats currentSkinInUse=1", "stats StoreCurrentSkinInUse");
			if (owned != null)
			{
				session.Run("stats " + owned + "=true", "stats StoreSkinPurchaseRecord");
			}
			MainMenuGuiManager menu = MainMenuTests.Open(session, 0);
			session.Run("tap hangarButton", "tap skinsButton", "tap " + family, "tap " + thumbnail, "tap back");
			Assert.Equal("planeTexture" + kept, menu.planeMaterial.GetTexture("_MainTex").name);
			GameStatistics.DestroyInstance();
			Assert.Equal(kept, session.Stats.currentSkinInUse);
		}
	}
}
