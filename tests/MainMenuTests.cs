/*
 * End-to-end checks of the main menu through a Session: each test drives the scene with script
 * commands (load, frames, wait, tap, key, touch, hold, drag, show, pause, resume) and asserts on
 * the returned log and screen text, on PlayerPrefs, on the statistics and on the menu's
 * components. Launch and Open are shared with MainMenuRuleTests. Launch writes the saved last
 * login, day count, streak and coins before reloading scene 0; Open is the same-day launch past
 * the graphics popup. Many tests call GameStatistics.DestroyInstance and then read session.Stats,
 * so the asserted value must come back from the save.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu's jobs (shared/JOBS.md M1 to M16), each run from the example's start.
/// </summary>
public class MainMenuTests
{
	/// <summary>
	/// Looked up on every get, so after a reload of scene 0 it returns the new menu's component.
	/// </summary>
	public static MainMenuGuiManager Menu
	{
		get { return GameObject.Find("MainMenu").GetComponent<MainMenuGuiManager>(); }
	}

	/// <summary>
	/// Saves a last login daysBack days ago, as the menu's pause and quit save it (time of day 0),
	/// with the streak counters and coins, then launches the menu again and runs its first frame.
	/// </summary>
	public static string Launch (Session session, int daysBack, int days, int streak, int coins)
	{
		// Midnight of the day daysBack before today; AddDays crosses month and year ends, so one
		// day back from the 1st of a month saves the previous month's last day.
		DateTime last = DateTime.Today.AddDays(-daysBack);
		PlayerPrefs.SetInt("current_year", last.Year);
		PlayerPrefs.SetInt("current_month", last.Month);
		PlayerPrefs.SetInt("current_days", last.Day);
		PlayerPrefs.SetInt("current_hour", 0);
		PlayerPrefs.SetInt("current_min", 0);
		PlayerPrefs.SetInt("current_sec", 0);
		PlayerPrefs.SetInt("cDaysPlayed", days);
		PlayerPrefs.SetInt("consecutive", streak);
		PlayerPrefs.SetInt("coins", coins);
		// Written out before the reload so the menu's first frame reads these values; the result
		// is the log of that load and frame.
		PlayerPrefs.Save();
		return session.Run("load 0", "frames 1");
	}

	/// <summary>
	/// A launch on the day of the last login with coins saved, past the graphics popup: the main
	/// screen.
	/// </summary>
	public static MainMenuGuiManager Open (Session session, int coins)
	{
		// A same-day launch with day 1 and streak 1 shows no daily reward, so only the popup is
		// left, and the 3-second wait lets the tap close it.
		Launch(session, 0, 1, 1, coins);
		session.Run("wait 3", "tap graphicsPopup");
		return Menu;
	}

	[Fact]
	public void M01_FirstLaunchShowsPopupAndRewardThenATapAfterThreeSecondsClosesThePopupAndTheNextTheReward ()
	{
		using (Session session = new Session())
		{
			// The first frame plays the trailer, registers push messaging, shows the popup and the
			// first reward tile, gives 10 coins, starts the music and writes all four save files.
			string output = session.Run("frames 1", "show");
			Assert.Contains("log: PlayMovie Trailer.mp4", output);
			Assert.Contains("log: Registered!!! APA91-", output);
			Assert.Contains("texture graphicsPopup", output);
			Assert.Contains("texture dailyRewardGuiTexture rewardsTexture0", output);
			Assert.Equal(10, PlayerPrefs.GetInt("coins"));
			Assert.True(Menu.musicFileSource.isPlaying);
			foreach (string file in new string[] { "GameStats.dat", "GameStatsPartII.dat", "GameStatsPartIII.dat", "PlayerPrefs.txt" })
			{
				Assert.True(File.Exists(Path.Combine(session.DataPath, file)), file);
			}
			// A tap before three seconds leaves the popup open.
			Assert.Contains("texture graphicsPopup", session.Run("tap graphicsPopup", "show"));
			output = session.Run("wait 3", "tap graphicsPopup", "show");
			Assert.DoesNotContain("graphicsPopup", output);
			Assert.Contains("texture dailyRewardGuiTexture rewardsTexture0", output);
			// The reward tile needs its own tap after the popup; the coin count is shown only in
			// the hangar.
			output = session.Run("tap dailyRewardGuiTexture", "show");
			Assert.DoesNotContain("dailyRewardGuiTexture", output);
			Assert.Contains("texture newGameButton", output);
			Assert.Contains("texture hangarButton", output);
			Assert.DoesNotContain("numberOfCoins", output);
			Assert.True(session.Stats.graphicsPopupShown);
			Assert.Contains("text numberOfCoins: : 10", session.Run("tap hangarButton", "show"));
		}
	}

	[Fact]
	public void M02_DailyRewardClimbsOneDayLaterRestartsAfterAGapAndGivesNothingTheSameDay ()
	{
		using (Session session = new Session())
		{
			// One day back with day 1 and streak 1 gives tile 1 and 10 + 200 = 210 coins, and
			// raises day count and streak to 2.
			Assert.Contains("texture dailyRewardGuiTexture rewardsTexture1", Launch(session, 1, 1, 1, 10) + session.Run("show"));
			Assert.Equal(210, PlayerPrefs.GetInt("coins"));
			Assert.Equal(2, PlayerPrefs.GetInt("cDaysPlayed"));
			Assert.Equal(2, PlayerPrefs.GetInt("consecutive"));

			// Three days back breaks the streak: tile 0 again, +10 coins to 220, streak reset to
			// 1.
			Assert.Contains("texture dailyRewardGuiTexture rewardsTexture0", Launch(session, 3, 2, 2, 210) + session.Run("show"));
			Assert.Equal(220, PlayerPrefs.GetInt("coins"));
			Assert.Equal(1, PlayerPrefs.GetInt("consecutive"));

			// The same day grants nothing.
			Assert.DoesNotContain("dailyRewardGuiTexture", Launch(session, 0, 2, 1, 220) + session.Run("show"));
			Assert.Equal(220, PlayerPrefs.GetInt("coins"));
		}
	}

	[Fact]
	public void M03_NewGameShowsModesCampaignStripDragsAndLevelsLoad ()
	{
		using (Session session = new Session())
		{
			// models holds the level models: children 10 to 12 show on the first screen, and 0 to
			// 9 after tapping 12.
			MainMenuGuiManager menu = Open(session, 0);
			Transform models = menu.obj;
			session.Run("tap newGameButton");
			Assert.True(menu.levelModels.activeSelf);
			Assert.True(models.GetChild(10).gameObject.activeSelf && models.GetChild(11).gameObject.activeSelf && models.GetChild(12).gameObject.activeSelf);
			Assert.False(models.GetChild(0).gameObject.activeSelf);
			session.Run("tap 12");
			Assert.True(models.GetChild(0).gameObject.activeSelf && models.GetChild(9).gameObject.activeSelf);
			Assert.False(models.GetChild(10).gameObject.activeSelf);
			float x = models.position.x;
			// A drag of +200 moves the strip left; twenty drags of -400 push it to its end, where
			// x stays in a narrow band near 25.9.
			session.Run("drag 200");
			Assert.True(models.position.x < x);
			for (int i = 0; i < 20; i++)
			{
				session.Run("drag -400");
			}
			Assert.InRange(models.position.x, 25.85f, 25.96f);
			// The first back returns from the strip to the first level screen, the second to the
			// main menu.
			session.Run("tap back");
			Assert.True(models.GetChild(10).gameObject.activeSelf);
			Assert.False(models.GetChild(0).gameObject.activeSelf);
			Assert.Contains("texture newGameButton", session.Run("tap back", "show"));
			// Picking 3 on the strip shows a loading screen with a loadingTexture_ texture and
			// loads Level3; from the first screen, 0 loads ChallengeMode and 13 SurvivalMode.
			string output = session.Run("tap newGameButton", "tap 12", "tap 3", "show");
			Assert.True(menu.loadingScreen.gameObject.activeSelf && menu.loading.gameObject.activeSelf);
			Assert.StartsWith("loadingTexture_", menu.loadingScreen.texture.name);
			Assert.Contains("scene Level3", output);

			Assert.Contains("scene ChallengeMode", session.Run("load 0", "frames 1", "tap newGameButton", "tap 0", "show"));
			Assert.Contains("scene SurvivalMode", session.Run("load 0", "frames 1", "tap newGameButton", "tap 13", "show"));
		}
	}

	[Fact]
	public void M04_InstructionsAndAboutUsScreensReturnWithBack ()
	{
		using (Session session = new Session())
		{
			Open(session, 0);
			// Each screen hides the main buttons and the other screen, and back returns to the
			// main menu.
			string output = session.Run("tap instructionsButton", "show");
			Assert.Contains("texture instructionsScreen", output);
			Assert.DoesNotContain("newGameButton", output);
			output = session.Run("tap back", "tap aboutUsButton", "show");
			Assert.Contains("texture aboutUsScreen", output);
			Assert.DoesNotContain("instructionsScreen", output);
			output = session.Run("tap back", "show");
			Assert.DoesNotContain("aboutUsScreen", output);
			Assert.Contains("texture newGameButton", output);
		}
	}

	[Fact]
	public void M05_HangarShowsSavedJetAndCoinsArrowsSliderAndFieldOfViewTurnTheView ()
	{
		using (Session session = new Session())
		{
			// Jet 2 is saved and the instance dropped, so the menu loads that jet at launch.
			session.Run("frames 1", "stats slectedJetId=2", "stats SaveDataToFileSaveGamePartIII");
			GameStatistics.DestroyInstance();
			MainMenuGuiManager menu = Open(session, 70);
			string output = session.Run("tap hangarButton", "show");
			Assert.Contains("camera hangarCam", output);
			Assert.Contains("text numberOfCoins: : 70", output);
			Assert.True(menu.newJets[2].activeSelf);
			Assert.False(menu.newJets[0].activeSelf);
			Transform pivotCamera = menu.pivot.GetChild(0);
			// Each held unit turns one degree: yaw 10 after ten left and 6 after four right; pitch
			// starts at 330, so five up gives 325 and two down 327.
			session.Run("hold arrowLeft 10");
			Assert.Equal(10f, menu.pivot.eulerAngles.y, 3);
			session.Run("hold arrowRight 4");
			Assert.Equal(6f, menu.pivot.eulerAngles.y, 3);
			session.Run("hold arrowUp 5");
			Assert.Equal(325f, pivotCamera.eulerAngles.x, 3);
			session.Run("hold arrowDown 2");
			Assert.Equal(327f, pivotCamera.eulerAngles.x, 3);
			// A touch at 0.56, 0.05 on the slider turns the jet to a yaw of 180.
			session.Run("touch 0.56 0.05");
			Assert.Equal(180f, menu.JF_17.eulerAngles.y, 1);
			// Joystick buttons 11 and 10 set the hangar camera's field of view to 40 and back to
			// 60.
			session.Run("key Joystick1Button11");
			Assert.Equal(40f, menu.hangarCam.fieldOfView);
			session.Run("key Joystick1Button10");
			Assert.Equal(60f, menu.hangarCam.fieldOfView);
		}
	}

	[Fact]
	public void M06_HangarArtilleryBuysWithCoinsRefusesTooFewAndStoreStaysUnpaid ()
	{
		using (Session session = new Session())
		{
			MainMenuGuiManager menu = Open(session, 1200);
			GameStatistics stats = session.Stats;
			// 1200 coins buy a nuke, the first missile level and gun level 2, leaving exactly 0.
			session.Run("tap hangarButton", "tap artilleryButton", "tap coin_Nuke", "tap coin_Missile", "tap coin_Gun", "frames 1");
			Assert.Equal(0, PlayerPrefs.GetInt("coins"));
			Assert.Contains("text numberOfCoins: : 0", session.Run("show"));
			Assert.True(menu.missile_1.gameObject.activeSelf && menu.gun_2.gameObject.activeSelf);
			// Only owned levels show: missile 1 and gun 2, not gun 3 or missile 2.
			Assert.False(menu.gun_3.gameObject.activeSelf || menu.missile_2.gameObject.activeSelf);

			// With 0 coins, the coin buttons only log the click; the store buttons ask for the
			// next level of each (missile_2, machinegun_3) and, unpaid, grant nothing.
			Assert.Contains("CoinPurchaseClicked Nuke", session.Run("tap coin_Nuke", "tap coin_Missile", "tap coin_Gun"));
			string output = session.Run("tap nukePurchaseButton", "tap missilePurchaseButton", "tap gunPurchaseButton");
			Assert.Contains("log: IABAndroid purchase nuke unpaid", output);
			Assert.Contains("log: IABAndroid purchase missile_2 unpaid", output);
			Assert.Contains("log: IABAndroid purchase machinegun_3 unpaid", output);
			Assert.Equal(0, PlayerPrefs.GetInt("coins"));
			Assert.False(stats.isInappDone);
			// After the reload the values match the coin purchases alone.
			GameStatistics.DestroyInstance();
			Assert.Equal(1, session.Stats.NumberOfNukesAvailable);
			Assert.Equal(1, session.Stats.missileUpgradeLevel);
			Assert.Equal(2, session.Stats.gunUpdgradeLevel);
		}
	}

	[Fact]
	public void M07_HangarHealthAddsOneThreeOrTenPacksAndStoreStaysUnpaid ()
	{
		using (Session session = new Session())
		{
			Open(session, 520);
			// 520 coins buy pack, bag and carton: the new save's 1 pack + 1 + 3 + 10 = 15.
			session.Run("tap hangarButton", "tap healthButton", "tap coin_healthPack", "tap coin_healthBag", "tap coin_healthCarton");
			Assert.Equal(0, PlayerPrefs.GetInt("coins"));
			Assert.Equal(15, session.Stats.NumberOfHealthPacksAvailable);
			string output = session.Run("tap healthPackButton", "tap healthBagButton", "tap healthCartonButton");
			Assert.Contains("log: IABAndroid purchase healthpack unpaid", output);
			Assert.Contains("log: IABAndroid purchase healthbag unpaid", output);
			Assert.Contains("log: IABAndroid purchase healthcarton unpaid", output);
			// Unpaid store purchases add nothing, before or after the reload.
			Assert.Equal(15, session.Stats.NumberOfHealthPacksAvailable);
			GameStatistics.DestroyInstance();
			Assert.Equal(15, session.Stats.NumberOfHealthPacksAvailable);
		}
	}

	[Fact]
	public void M08_HangarSkinsPreviewBuyWithCoinsAndKeepOnlyOwnedOnLeaving ()
	{
		using (Session session = new Session())
		{
			MainMenuGuiManager menu = Open(session, 600);
			// Stock thumbnails preview at no cost; stock_Blue maps to texture 3.
			string output = session.Run("tap hangarButton", "tap skinsButton", "tap stockButton", "show");
			Assert.Contains("texture stock_Blue", output);
			session.Run("tap stock_Blue");
			Assert.Equal("planeTexture3", menu.planeMaterial.GetTexture("_MainTex").name);
			output = session.Run("tap camoflaugeButton", "show");
			Assert.Contains("texture camo_Snow", output);
			Assert.Contains("texture coin_skin", output);
			Assert.DoesNotContain("stock_Blue", output);
			// Camouflage takes all 600 coins here.
			session.Run("tap camo_Snow", "tap purchaseButton", "tap coin_skin");
			Assert.Equal(0, PlayerPrefs.GetInt("coins"));
			Assert.True(session.Stats.isCamoflaugePurchased);
			output = session.Run("tap stylizedButton", "show");
			Assert.Contains("texture style_Scarlet", output);
			Assert.Contains("texture purchaseButton", output);
			// Leaving with the owned camo_Snow keeps it as skin 7.
			session.Run("tap back");
			Assert.Equal(7, session.Stats.currentSkinInUse);

			// With no coins left, the stylized skin is previewed (texture 9) but not bought, so
			// back reverts to 7 and it stays unowned after the reload.
			session.Run("tap hangarButton", "tap skinsButton", "tap stylizedButton", "tap style_Death", "tap coin_skin");
			Assert.Equal("planeTexture9", menu.planeMaterial.GetTexture("_MainTex").name);
			session.Run("tap back");
			Assert.Equal("planeTexture7", menu.planeMaterial.GetTexture("_MainTex").name);
			GameStatistics.DestroyInstance();
			Assert.Equal(7, session.Stats.currentSkinInUse);
			Assert.True(session.Stats.isCamoflaugePurchased);
			Assert.False(session.Stats.isStylizedPurchased);
		}
	}

	[Fact]
	public void M09_HangarJetsBrowseWrapBuyPackAskYesOrNoAndSelectOnlyOwned ()
	{
		using (Session session = new Session())
		{
			MainMenuGuiManager menu = Open(session, 1000);
			// The list opens at the selected jet, JF-17; left wraps to F-16, which has no buy
			// button.
			Assert.Contains("text jetNames: JF-17", session.Run("tap hangarButton", "tap jets", "show"));
			string output = session.Run("tap leftNextJet", "show");
			Assert.Contains("text jetNames: F-16", output);
			Assert.DoesNotContain("purchaseButtonJets", output);
			output = session.Run("tap rightNextJet", "show");
			Assert.Contains("text jetNames: JF-17", output);
			// Four to the right is Mig-27, of an unowned pack: its stats texture 4, buy button and
			// model show.
			output = session.Run("tap rightNextJet", "tap rightNextJet", "tap rightNextJet", "tap rightNextJet", "show");
			Assert.Contains("text jetNames: Mig-27", output);
			Assert.Contains("texture statsScreen statsScreenTexture4", output);
			Assert.Contains("texture purchaseButtonJets", output);
			Assert.True(menu.newJets[4].activeSelf);
			// Buy asks yes or no; no closes the dialog, and yes calls the store, which stays
			// unpaid.
			Assert.Contains("texture yesJet", session.Run("tap purchaseButtonJets", "show"));
			Assert.DoesNotContain("yesJet", session.Run("tap noJet", "show"));
			Assert.Contains("log: IABAndroid purchase mig_pack_1 unpaid", session.Run("tap purchaseButtonJets", "tap yesJet"));
			Assert.False(session.Stats.isJetPack_2_Purchased);
			// Back on an unowned jet keeps jet 0 selected.
			output = session.Run("tap back", "show");
			Assert.Contains("texture skinsButton", output);
			Assert.Equal(0, session.Stats.slectedJetId);
			Assert.True(menu.newJets[0].activeSelf);

			// The list resumes at Mig-27's place, so one right is Mig-29 (5). 1000 coins buy its
			// pack, its buy button goes, and back selects 5, which survives the reload.
			output = session.Run("tap jets", "tap rightNextJet", "tap coin_jetPack", "frames 1", "show");
			Assert.Contains("text jetNames: Mig-29", output);
			Assert.DoesNotContain("purchaseButtonJets", output);
			Assert.Equal(0, PlayerPrefs.GetInt("coins"));
			session.Run("tap back");
			GameStatistics.DestroyInstance();
			Assert.Equal(5, session.Stats.slectedJetId);
			Assert.True(session.Stats.isJetPack_2_Purchased);
		}
	}

	[Fact]
	public void M10_SettingsControllerMusicAndSoundTogglesAreMirroredAndSaved ()
	{
		using (Session session = new Session())
		{
			MainMenuGuiManager menu = Open(session, 0);
			// Settings start with no controller texture; a tap turns it on and saves the status.
			Assert.Contains("texture mogaButton none", session.Run("tap settingsButton", "show"));
			Assert.Contains("texture mogaButton mogaTextureOn", session.Run("tap mogaButton", "show"));
			Assert.True(session.Stats.GetMogaStatus());
			// Touches at 0.5, 0.6 toggle music and at 0.5, 0.45 sound effects; after the frame the
			// volume follows, 0 when off and 0.3 when on.
			session.Run("touch 0.5 0.6", "frames 1");
			Assert.False(session.Stats.isMusicOn);
			Assert.Equal(0f, menu.musicFileSource.volume);
			session.Run("touch 0.5 0.45");
			Assert.False(session.Stats.isSoundFxOn);
			session.Run("touch 0.5 0.6", "frames 1");
			Assert.Equal(0.3f, menu.musicFileSource.volume);
			// Back disables the settings script, and the reload shows the last toggles were saved.
			session.Run("tap back");
			Assert.False(menu.GetComponent<MainMenuSettingsScript>().enabled);
			GameStatistics.DestroyInstance();
			Assert.True(session.Stats.isMusicOn);
			Assert.False(session.Stats.isSoundFxOn);
			Assert.True(session.Stats.GetMogaStatus());
		}
	}

	[Fact]
	public void M11_AchievementsAndLeaderboardsSignInWhenSignedOutElseList ()
	{
		using (Session session = new Session())
		{
			Open(session, 0);
			// Each button signs in while signed out and otherwise lists its items.
			Assert.Contains("log: PlayGames signed in", session.Run("tap leaderBoard"));
			Assert.Contains("log: PlayGames achievements:", session.Run("tap achievement"));
			PlayGamesPlatform.Instance.SignOut();
			Assert.Contains("log: PlayGames signed in", session.Run("tap achievement"));
			Assert.Contains("log: PlayGames leaderboards:", session.Run("tap leaderBoard"));
		}
	}

	[Fact]
	public void M12_GoogleServicesButtonSignsIn ()
	{
		using (Session session = new Session())
		{
			Open(session, 0);
			Assert.Contains("log: PlayGames signed in", session.Run("tap googleServices"));
			Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		}
	}

	[Fact]
	public void M13_FacebookLoginSwapsTheLabelAndLikeUsOpensThePageOnce ()
	{
		using (Session session = new Session())
		{
			MainMenuGuiManager menu = Open(session, 0);
			// Login hides the overlay, and on the next frame a loggedIn label replaces the button.
			Assert.Contains("log: FB login done", session.Run("tap facebook"));
			Assert.False(menu.overlay.gameObject.activeSelf);
			string output = session.Run("frames 1", "show");
			Assert.Contains("text loggedIn", output);
			Assert.DoesNotContain("facebook", output);
			output = session.Run("tap instructionsButton", "tap back", "tap likeUs", "wait 1.1");
			Assert.Contains("log: OpenURL fb://page/", output);
			Assert.Contains("log: OpenURL https://www.facebook.com/", output);
			Assert.DoesNotContain("OpenURL", session.Run("tap likeUs", "wait 1.1"));
		}
	}

	[Fact]
	public void M14_EscapeOpensExitDialogNoClosesYesQuitsSavingToday ()
	{
		using (Session session = new Session())
		{
			Open(session, 0);
			// Zeroed so the check at the end shows that quitting saved today's day.
			PlayerPrefs.SetInt("current_days", 0);
			// Escape in settings only goes back to the main menu; escape there opens the exit
			// dialog.
			string output = session.Run("tap settingsButton", "key escape", "show");
			Assert.Contains("texture newGameButton", output);
			Assert.DoesNotContain("texture yes", output);
			Assert.Contains("texture yes", session.Run("key escape", "show"));
			output = session.Run("tap no", "show");
			Assert.DoesNotContain("texture yes", output);
			Assert.False(Engine.hasQuit);
			// Yes quits, saves today's day and leaves the trailer status false.
			session.Run("key escape", "tap yes");
			Assert.True(Engine.hasQuit);
			Assert.Equal(DateTime.Today.Day, PlayerPrefs.GetInt("current_days"));
			Assert.False(session.Stats.GetTrailerStatus());
		}
	}

	[Fact]
	public void M15_ControllerMenusCycleOpenGoBackAndLoadALevel ()
	{
		using (Session session = new Session())
		{
			MainMenuGuiManager menu = Open(session, 0);
			// Controller mode is turned on in settings; the highlighted button is 20 pixels wider,
			// and each right moves the highlight one step.
			float width = menu.newGameButton.pixelInset.width;
			session.Run("tap settingsButton", "tap mogaButton", "tap back", "key right");
			Assert.Equal(width + 20, menu.newGameButton.pixelInset.width);
			session.Run("key right");
			Assert.Equal(width, menu.newGameButton.pixelInset.width);
			Assert.Equal(width + 20, menu.instructionsButton.pixelInset.width);
			// b opens the highlighted screen and resets its width; o goes back.
			Assert.Contains("texture instructionsScreen", session.Run("key b", "show"));
			Assert.Equal(width, menu.instructionsButton.pixelInset.width);
			Assert.Contains("texture newGameButton", session.Run("key o", "show"));

			// Three rights and b lead into the hangar. Each right there shows the next panel
			// (artillery, skins, health), and in skins, down and t preview stock_original (texture
			// 1) and then camo_Sea (6); o restores the skin in use, texture 0.
			session.Run("key right", "key right", "key right", "key b", "key right");
			Assert.True(menu.artilleryBackground.gameObject.activeSelf);
			session.Run("key right", "key down", "key t");
			Assert.True(menu.stock_original.gameObject.activeSelf);
			Assert.Equal("planeTexture1", menu.planeMaterial.GetTexture("_MainTex").name);
			session.Run("key down", "key t");
			Assert.True(menu.camo_Sea.gameObject.activeSelf);
			Assert.Equal("planeTexture6", menu.planeMaterial.GetTexture("_MainTex").name);
			session.Run("key right");
			Assert.True(menu.healthBackground.gameObject.activeSelf);
			Assert.Contains("texture newGameButton", session.Run("key o", "show"));
			Assert.Equal("planeTexture0", menu.planeMaterial.GetTexture("_MainTex").name);

			// Two b presses after a right reach the level strip, two rights slide it to x 22.65,
			// and b there loads Level1.
			session.Run("key right", "key b", "key b", "key right", "key right");
			Assert.Equal(22.65f, menu.obj.position.x, 3);
			Assert.Contains("scene Level1", session.Run("key b", "show"));
		}
	}

	[Fact]
	public void M16_PauseSavesTodayAndReturnRegistersPushMessaging ()
	{
		using (Session session = new Session())
		{
			// Launch alone registers push messaging.
			Assert.Contains("log: Registered!!! APA91-", Launch(session, 0, 1, 1, 0));
			Assert.True(GCM.IsRegistered());
			// Zeroed so the pause visibly saves today's day and month.
			PlayerPrefs.SetInt("current_days", 0);
			session.Run("pause");
			Assert.Equal(DateTime.Today.Day, PlayerPrefs.GetInt("current_days"));
			Assert.Equal(DateTime.Today.Month, PlayerPrefs.GetInt("current_month"));
			// Resuming logs the registration id.
			Assert.Contains("log: GCM registration id APA91-", session.Run("resume"));
		}
	}
}
