/*
 * Keeps one shared GameStatistics object for the current session and mirrors parts of it into
 * three serializable save records (GameStats, GameStatsPartII, GameStatsPartIII) held in static
 * fields. GetInstance builds the object once, asks each file manager for its record, and either
 * adopts what it reads or writes a fresh default record, then copies saved values into instance
 * fields. During play, counters and settings change on the instance; the Store methods copy chosen
 * fields back into the records, and only some paths write a record out. Purchase handlers turn
 * product id strings into field changes and then persist them, while achievements and leaderboard
 * scores go to gameServicesManager.
 */
using System;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using Assets.ThunderRider.Scripts;

public class GameStatistics
{
	/// <summary>
	/// Static, so it outlives DestroyInstance; GetInstance replaces it with a new GameStats before
	/// loading, and every Store method writes into whichever object it holds.
	/// </summary>
	public static GameStats SaveGameStats;
	public static GameStatsPartII SaveGameStatsPartII;
	public static GameStatsPartIII SaveGameStatsPartIII;
	
	public bool oldTilt;
	public bool oldJoystick;
	
	public string missionFailMessage;
	
	public int level;
	public bool resumed;
	public bool paused;
	
	public int minutes;
	public int seconds;
	public float planeSpeed;
	public bool godMode;
	public bool movePlane;
	public bool isCameraChanged;
	public bool isMusicOn;
	public bool isSoundFxOn;
	public int NumberOfPrimaryTargets;
	public int NumberOfPrimaryTargetsDestroyed;
	public int NumberOfSecondaryTargets;
	public int NumberOfSecondaryTargetsDestroyed;
	public int NumberOfMissilesFired;
	public int NumberOfMissilesHit;
	public int NumberOfHealthPacksAvailable;
	public int NumberOfHealthPacksUsed;
	public int NumberOfNukesAvailable;
	public int NumberOfNukesUsed;
	public bool IsPrimaryLevelComplete;
	public bool IsSecondaryLevelComplete;
	public int currentControlSettings;
	public int currentCamSettings;
	public float calibrationValue = 0.0f;
	public bool isCalibrated;
	public bool showControls;
	public float Damage = 0.0f;
	public bool newTiltJoystick = true;
	public bool SecondaryLevelExists = true;
	/// <summary>
	/// Starts at -1, which is GameState.GameMenu below.
	/// </summary>
	public int gameState = -1;
	/// <summary>
	/// Set only by GetInstance and cleared by DestroyInstance; a cleared instance is rebuilt and
	/// reloaded from file on the next GetInstance.
	/// </summary>
	private static GameStatistics instance;
	public Camera introCam;
	public bool IsPlayerAlive = true;
	public bool isDamaged = false;
	/// <summary>
	/// Loaded from the same saved field as currentCamSettings, but StorePauseMenuSettings saves
	/// this field, not currentCamSettings, so the Set*Cam methods alone do not change what gets
	/// saved.
	/// </summary>
	public int cameraInUse;
	public bool launchScud;
	public bool level4BorderCrossed;
	public Camera currentCamera;
	public bool isMissionStateConfirmed;
	public bool isStockPurchased = true;
	public bool isCamoflaugePurchased = false;
	public bool isStylizedPurchased = false;
	public int currentSkinInUse;
	public int missileUpgradeLevel;
	public int gunUpdgradeLevel;
	public bool isInappDone;
	public bool isLevelConfirmed;
	public bool nukeUsed;
	
	public int hp = 100;
	
	
	public Rect mainMenuPixelInset;
	public Rect nextLevelPixelInset;
	public Rect playAgainPixelInset;
	public Vector3 mainMenuPosition;
	public Vector3 nextLevelPosition;
	public Vector3 playAgainPosition;
	
	public bool showTargetDestroyed;
	public bool shakeCamera;
	public bool isNuked = false;
	public float calibrationDegree;
	public bool isMogaGameOver;
	


	public bool enemyInSight;
	public int numberOfJetsDestroyed=0;
	
	public int numberOfBulletsFired=0;
	public int numberOfBulletHit=0;
	
	public int numberOfMissilesFired_=0;
	public int numberOfMissilesHit_=0;
	
	public int minutesRemaining;
	public int secondsRemaining;
	
	public int endingScore = 0;
	
	public bool isBeeping = false;
	
	
	public int isShared;
	
	public int playerLanguage;
	
	public int mogaPauseMenuItemId = -1;
	public int mogaPauseMenuItemSelectedId = -1;
	
	public int graphicsQuality = 1;
	public bool graphicsPopupShown = false;
	
	/// <summary>
	/// Thirty slots each; SaveDataToObjectPartII does not copy these into the PartII record.
	/// </summary>
	public int[] dummyInt = new int[30];
	public float[] dummyFloat = new float[30];
	public bool[] dummyBool = new bool[30];
	
	#region PartIII
	public int slectedJetId ;
	public bool isJetPack_1_Purchased ;
	public bool isJetPack_2_Purchased;
	public bool isJetPack_3_Purchased;
	/// <summary>
	/// Set to true after either purchase method records a jet pack; nothing in this class sets it
	/// back to false.
	/// </summary>
	public bool resetJetPurchaseButton =false;
	#endregion

	// The states as GUIManager names them; Dead is the failed state that GameEndingManager reads.
	public static class GameState
	{
		public const int GameMenu = -1;
		/// <summary>
		/// Inside GameStatistics this nested class named GameState hides the top-level GameState
		/// enum, so the enum has to be reached through global::.
		/// </summary>
		public const int Running = (int)global::GameState.Running;
		public const int Paused = (int)global::GameState.Paused;
		public const int Dead = (int)global::GameState.Failed;
		public const int DifficultyChoice = 5;
	}

	public static class language
	{
		public const int Russian = (int)GameLangauges.RU;
	}

	/// <summary>
	/// Private, so GetInstance is the only way to get an object.
	/// </summary>
	private GameStatistics()
	{

	}

	/// <summary>
	/// Copies a subset of the saved record into instance fields; unlike LoadLocalVariables it also
	/// copies isInappDone, but not isStockPurchased or cameraInUse.
	/// </summary>
	public void loadValues ()
	{
		isCamoflaugePurchased = SaveGameStats.isCamoflaugeSkinPurchased;
		isStylizedPurchased = SaveGameStats.isStylizedSkinPurchased;
		currentSkinInUse = SaveGameStats.currentSkinInUse;

		currentControlSettings = SaveGameStats.currentControlsInUse;
		currentCamSettings = SaveGameStats.currentCameraInUse;
		isMusicOn = SaveGameStats.isMusicOn;
		isSoundFxOn = SaveGameStats.isSoundFxOn;
		NumberOfHealthPacksAvailable = SaveGameStats.numberOfHealthpacksAvailable;
		NumberOfNukesAvailable = SaveGameStats.numberOfNukesAvailable;
		missileUpgradeLevel = SaveGameStats.missileUpgradeLevel;
		gunUpdgradeLevel = SaveGameStats.gunUpdgradeLevel;
		isInappDone = SaveGameStats.isInappDone;
	}

	/// <summary>
	/// SaveGameStats is set to defaults before LoadDataFromFile because, when no file is read, that
	/// default object is the one written out and kept. The PartII loader assigns
	/// SaveGameStatsPartII in both branches, so it has to run before graphicsQuality is read from
	/// it. Every new instance starts with playerLanguage set to English, whatever the saved state.
	/// </summary>
	public static GameStatistics GetInstance ( string name )
	{
		if (instance == null) {
			instance = new GameStatistics ();
			SaveGameStats = new GameStats ();

			instance.LoadDataFromFile ();

			instance.LoadDataFromFileSaveGamePartII();
			// After a successful read the loader has already set this; in the fresh-record branch
			// it picks up the record's default of 1.
			instance.graphicsQuality = SaveGameStatsPartII.graphicsQuality;
			instance.playerLanguage = (int)GameLangauges.ENG;
			instance.LoadDataFromFileSaveGamePartIII();
		}

		return instance;
	}

	public static void DestroyInstance ()
	{
		instance = null;
	}

	public void setNumberOfPrimaryTargets ( int number )
	{
		NumberOfPrimaryTargets = number;
	}

	/// <summary>
	/// On levels 1 and 2 each primary kill also raises the lifetime generator count in the save
	/// record. Once that count reaches 10, achievement 10 is unlocked, and the a10 check keeps it
	/// from unlocking again. The count changes only in memory and reaches the file on a later
	/// SaveDataToFile.
	/// </summary>
	public void increasePrimaryKillCount ()
	{
		NumberOfPrimaryTargetsDestroyed = NumberOfPrimaryTargetsDestroyed + 1;

		if (level == 1 || level == 2) {
			StoreAndIncrementGeneratorsDestroyed ();
			if( SaveGameStats.numberOfGeneratorsDestroyed >= 10 && !SaveGameStats.a10 )
			{
				StoreUnlockedAchievementId(10, "YOUR_ACHIEVEMENT_ID_10");
			}
		}
	}

	public void setNumberOfSecondaryTargets ( int number )
	{
		NumberOfSecondaryTargets = number;
	}

	/// <summary>
	/// Level 1 counts tanks and unlocks achievement 2 at five or more; level 2 counts ships and
	/// unlocks achievement 4 at five or more. On other levels only the session counter changes.
	/// </summary>
	public void increaseSecondaryKillCount ()
	{

		NumberOfSecondaryTargetsDestroyed = NumberOfSecondaryTargetsDestroyed + 1;

		if (level == 1) {
			StoreAndIncrementTanksDestroyed ();
			if( SaveGameStats.numberOfTanksDestroyed >= 5 && !SaveGameStats.a2 )
			{
				StoreUnlockedAchievementId(2, "YOUR_ACHIEVEMENT_ID_2");
			}
		} else if (level == 2) {
			StoreAndIncrementShipsDestroyed ();
			if( SaveGameStats.numberOfShipsDestroyed >= 5 && !SaveGameStats.a4 )
			{
				StoreUnlockedAchievementId(4, "YOUR_ACHIEVEMENT_ID_4");
			}
		}
	}

	public void PlayerIsDead ()
	{
		IsPlayerAlive = false;
	}

	public bool getPlayerStatus ()
	{
		return IsPlayerAlive;
	}

	/// <summary>
	/// Float division scaled to a percentage, e.g. 3 hits of 4 shots gives 0.75 * 100 = 75. A
	/// divider of 0 gives infinity or NaN under float rules, not an exception.
	/// </summary>
	public float Percentage (float divident, float divider)
	{
		return divident / divider * 100.0f;
	}

	public void MissileFired ()
	{
		NumberOfMissilesFired++;
	}

	public void MissileHit ()
	{
		NumberOfMissilesHit++;
	}

	/// <summary>
	/// No lower bound is checked, so the count can go below zero; the new count is copied into the
	/// record but not written to file.
	/// </summary>
	public void HealthpackUsed ()
	{
		NumberOfHealthPacksUsed++;
		NumberOfHealthPacksAvailable--;

		StoreNumberOfHealthPacksAvailable ();
	}

	/// <summary>
	/// Camera codes are 1 bird's eye, 2 orthogonal, 3 first person; none of these setters raises
	/// isCameraChanged.
	/// </summary>
	public void SetBirdsEyeCam ()
	{
		currentCamSettings = 1;
	}

	public void SetOrthagonalCam ()
	{
		currentCamSettings = 2;
	}

	public void SetFirstPersonCam ()
	{
		currentCamSettings = 3;
	}

	/// <summary>
	/// Control codes follow the GameStats comment: 1 simulator, 2 tilt, 3 joystick. Each setter
	/// also sets isCameraChanged.
	/// </summary>
	public void SetSimulatorControlsOn ()
	{
		currentControlSettings = 1;
		isCameraChanged = true;
	}

	public void SetTiltControlsOn ()
	{
		currentControlSettings = 2;
		isCameraChanged = true;
	}

	public void SetJoystickControlsOn ()
	{
		currentControlSettings = 3;
		isCameraChanged = true;
	}

	/// <summary>
	/// Writes the whole GameStats record, so every in-memory Store change made since the last write
	/// reaches the file here.
	/// </summary>
	public void SaveDataToFile ()
	{
			

		FileManager manager = FileManager.getInstance ();

		if (manager == null) {
			Debug.Log ("FileManager manager is null in SaveDataToFile");
		}
		if (SaveGameStats == null) {
			Debug.Log ("SaveGameStats is null in SaveDataToFile");
		}

		manager.InserToFile ( SaveGameStats );
	}

	/// <summary>
	/// When fetchStats returns null, the current record, which is the fresh default from
	/// GetInstance, is written so later reads find a file. Otherwise the read record replaces it.
	/// Either way the instance fields are then refreshed from it.
	/// </summary>
	public void LoadDataFromFile ()
	{
		FileManager manager = FileManager.getInstance ();
		GameStats readStats = manager.fetchStats ();

		if (readStats == null) {
			manager.InserToFile ( SaveGameStats );
		} else {
			SaveGameStats = readStats;
		}

		LoadLocalVariables ();
	}

	/// <summary>
	/// currentCamSettings and cameraInUse are both filled from currentCameraInUse, so they agree
	/// right after a load.
	/// </summary>
	public void LoadLocalVariables ()
	{
		NumberOfHealthPacksAvailable = SaveGameStats.numberOfHealthpacksAvailable;
		isStockPurchased = SaveGameStats.isStockSkinPurchased;
		isCamoflaugePurchased = SaveGameStats.isCamoflaugeSkinPurchased;
		isStylizedPurchased = SaveGameStats.isStylizedSkinPurchased;
		currentSkinInUse = SaveGameStats.currentSkinInUse;
		currentCamSettings = SaveGameStats.currentCameraInUse;
		cameraInUse = SaveGameStats.currentCameraInUse;
		currentControlSettings = SaveGameStats.currentControlsInUse;
		isMusicOn = SaveGameStats.isMusicOn;
		isSoundFxOn = SaveGameStats.isSoundFxOn;
		NumberOfNukesAvailable = SaveGameStats.numberOfNukesAvailable;
		missileUpgradeLevel = SaveGameStats.missileUpgradeLevel;
		gunUpdgradeLevel = SaveGameStats.gunUpdgradeLevel;
	}

	/// <summary>
	/// Like most Store methods this only updates the in-memory record; StoreNumberOfNukesAvailable
	/// is the one that also writes to file.
	/// </summary>
	public void StoreNumberOfHealthPacksAvailable ()
	{
		SaveGameStats.numberOfHealthpacksAvailable = NumberOfHealthPacksAvailable;
	}

	public void StoreSkinPurchaseRecord ()
	{
		SaveGameStats.isStockSkinPurchased = isStockPurchased;
		SaveGameStats.isCamoflaugeSkinPurchased = isCamoflaugePurchased;
		SaveGameStats.isStylizedSkinPurchased = isStylizedPurchased;
	}

	public void StorePauseMenuSettings ()
	{
		SaveGameStats.currentCameraInUse = cameraInUse;
		SaveGameStats.currentControlsInUse = currentControlSettings;
		SaveGameStats.isMusicOn = isMusicOn;
		SaveGameStats.isSoundFxOn = isSoundFxOn;
	}

	public void StoreCurrentSkinInUse ()
	{
		SaveGameStats.currentSkinInUse = currentSkinInUse;
	}

	public void StoreNumberOfNukesAvailable ()
	{
		SaveGameStats.numberOfNukesAvailable = NumberOfNukesAvailable;
		SaveDataToFile ();
	}

	public void StoreUpgradeLevels ()
	{
		SaveGameStats.missileUpgradeLevel = missileUpgradeLevel;
		SaveGameStats.gunUpdgradeLevel = gunUpdgradeLevel;
	}

	/// <summary>
	/// Adds the session count to the lifetime total, so each call adds again: 4 fired with 10 saved
	/// gives 14, and a second call gives 18.
	/// </summary>
	public void StoreAddedStats ()
	{
		SaveGameStats.numberOfMissilesFired += NumberOfMissilesFired;
	}

	public void StoreAndIncrementGeneratorsDestroyed ()
	{
		SaveGameStats.numberOfGeneratorsDestroyed++;
	}

	public void StoreAndIncrementShipsDestroyed ()
	{
		SaveGameStats.numberOfShipsDestroyed++;
	}

	public void StoreAndIncrementTanksDestroyed ()
	{
		SaveGameStats.numberOfTanksDestroyed++;
	}

	/// <summary>
	/// Unlike health packs, the decrement is written to file at once through
	/// StoreNumberOfNukesAvailable; no lower bound is checked.
	/// </summary>
	public void NukeUsed ()
	{
		NumberOfNukesAvailable--;
	
		StoreNumberOfNukesAvailable ();
	}

	/// <summary>
	/// Ids 1 to 10 set the matching aN flag before calling the service with sId; any other id
	/// changes nothing and calls nothing. The flag is only in memory until the next SaveDataToFile.
	/// </summary>
	public void StoreUnlockedAchievementId ( int id, string sId )
	{
		switch (id) {
		case 1:
			SaveGameStats.a1 = true;
			gameServicesManager.getInstance ().unlockAchievement ( sId );
			break;
		case 2:
			SaveGameStats.a2 = true;
			gameServicesManager.getInstance ().unlockAchievement ( sId );
			break;
		case 3:
			SaveGameStats.a3 = true;
			gameServicesManager.getInstance ().unlockAchievement ( sId );
			break;
		case 4:
			SaveGameStats.a4 = true;
			gameServicesManager.getInstance ().unlockAchievement ( sId );
			break;
		case 5:
			SaveGameStats.a5 = true;
			gameServicesManager.getInstance ().unlockAchievement ( sId );
			break;
		case 6:
			SaveGameStats.a6 = true;
			gameServicesManager.getInstance ().unlockAchievement ( sId );
			break;
		case 7:
			SaveGameStats.a7 = true;
			gameServicesManager.getInstance ().unlockAchievement ( sId );
			break;
		case 8:
			SaveGameStats.a8 = true;
			gameServicesManager.getInstance ().unlockAchievement ( sId );
			break;
		case 9:
			SaveGameStats.a9 = true;
			gameServicesManager.getInstance ().unlockAchievement ( sId );
			break;
		case 10:
			SaveGameStats.a10 = true;
			gameServicesManager.getInstance ().unlockAchievement ( sId );
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Reads the same aN flags; ids outside 1 to 10 return false.
	/// </summary>
	public bool GetAchievementState ( int id )
	{
		bool state = false;

		switch (id) {
		case 1:
			state = SaveGameStats.a1;
			break;
		case 2:
			state = SaveGameStats.a2;
			break;
		case 3:
			state = SaveGameStats.a3;
			break;
		case 4:
			state = SaveGameStats.a4;
			break;
		case 5:
			state = SaveGameStats.a5;
			break;
		case 6:
			state = SaveGameStats.a6;
			break;
		case 7:
			state = SaveGameStats.a7;
			break;
		case 8:
			state = SaveGameStats.a8;
			break;
		case 9:
			state = SaveGameStats.a9;
			break;
		case 10:
			state = SaveGameStats.a10;
			break;
		default:
			break;
		}

		return state;
	}

	/// <summary>
	/// Matches exact, case-sensitive product ids. Health items add 3 (healthbag), 1 (healthpack) or
	/// 10 (healthcarton); upgrade ids set a fixed level rather than adding one. The nuke branch
	/// writes the file inside StoreNumberOfNukesAvailable and again at the end. mig_pack_1 marks
	/// jet pack 2 and flanker_pack_1 marks jet pack 3, and those branches also write the PartIII
	/// file.
	/// </summary>
	public void PurchaseSucceeded ( string id )
	{
		if (id == "skin_camouflage") {
			LogScreenToGoogle ( "PurchaseSucceeded Skin_Camouflage" );
			isCamoflaugePurchased = true;
			StoreSkinPurchaseRecord ();
		} else if ( id == "skin_stylized" ) {
			LogScreenToGoogle ( "PurchaseSucceeded Skin_Stylized" );
			isStylizedPurchased = true;
			StoreSkinPurchaseRecord ();
		} else if ( id == "healthbag" ) {
			LogScreenToGoogle ( "PurchaseSucceeded HealthBag" );
			NumberOfHealthPacksAvailable += 3;
			StoreNumberOfHealthPacksAvailable ();
		} else if ( id == "healthpack" ) {
						LogScreenToGoogle( "PurchaseSucceeded HealthPack" );
			NumberOfHealthPacksAvailable++;
			StoreNumberOfHealthPacksAvailable ();
		} else if ( id == "healthcarton" ) {
			LogScreenToGoogle ( "PurchaseSucceeded HealthCarton" );
		NumberOfHealthPacksAvailable += 10;
			StoreNumberOfHealthPacksAvailable ();
		} else if ( id == "nuke" ) {
			LogScreenToGoogle ( "PurchaseSucceeded Nuke" );
			NumberOfNukesAvailable++;
			StoreNumberOfNukesAvailable ();
		} else if ( id == "machinegun_2" ) {
			LogScreenToGoogle ( "PurchaseSucceeded MachineGun_Level2" );
			gunUpdgradeLevel = 2;
			StoreUpgradeLevels();
		} else if ( id == "machinegun_3" ) {
			LogScreenToGoogle ( "PurchaseSucceeded MachineGun_Level3" );
			gunUpdgradeLevel = 3;
			StoreUpgradeLevels();
		} else if ( id == "missile_2" ) {
			LogScreenToGoogle ( "PurchaseSucceeded Missile_Level2" );
			missileUpgradeLevel = 2;
			StoreUpgradeLevels();
		} else if ( id == "missile_3" ) {
			LogScreenToGoogle ( "PurchaseSucceeded Missile_Level3" );
			missileUpgradeLevel = 3;
			StoreUpgradeLevels();
		}
		else if ( id == "missile_1" ) {
			LogScreenToGoogle ( "PurchaseSucceeded Missile_Level1" );
			missileUpgradeLevel = 1;
			StoreUpgradeLevels();
		} else if ( id == "mig_pack_1" ) {
			LogScreenToGoogle ( "PurchaseSucceeded Mig_Pack_Purchased" );
			isJetPack_2_Purchased = true;
			SaveDataToObjectPartIII ();
			SaveDataToFileSaveGamePartIII ();
			resetJetPurchaseButton =true;
		} else if ( id == "flanker_pack_1" ) {
			LogScreenToGoogle ( "PurchaseSucceeded Flanker_Pack_Purchased" );
			isJetPack_3_Purchased = true;
			SaveDataToObjectPartIII ();
			SaveDataToFileSaveGamePartIII ();
			resetJetPurchaseButton =true;
		}
		// Runs for every id, including one that matched no branch, and the main record is then
		// written to file.
		isInappDone=true;
		SaveGameStats.isInappDone=isInappDone;
		
		SaveDataToFile ();
	}
	
	
	/// <summary>
	/// Same mapping from product ids to effects as PurchaseSucceeded, with a different analytics
	/// message. It leaves isInappDone alone, and no coin balance is changed here.
	/// </summary>
	public void PurchaseProductWithCoins ( string id )
	{
		if (id == "skin_camouflage") {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins Skin_Camouflage" );
			isCamoflaugePurchased = true;
			StoreSkinPurchaseRecord ();
		} else if ( id == "skin_stylized" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins Skin_Stylized" );
			isStylizedPurchased = true;
			StoreSkinPurchaseRecord ();
		} else if ( id == "healthbag" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins HealthBag" );
			NumberOfHealthPacksAvailable += 3;
			StoreNumberOfHealthPacksAvailable ();
		} else if ( id == "healthpack" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins HealthPack" );
			NumberOfHealthPacksAvailable++;
			StoreNumberOfHealthPacksAvailable ();
		} else if ( id == "healthcarton" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins HealthCarton" );
			NumberOfHealthPacksAvailable += 10;
			StoreNumberOfHealthPacksAvailable ();
		} else if ( id == "nuke" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins Nuke" );
			NumberOfNukesAvailable++;
			StoreNumberOfNukesAvailable ();
		} else if ( id == "machinegun_2" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins MachineGun_Level2" );
			gunUpdgradeLevel = 2;
			StoreUpgradeLevels();
		} else if ( id == "machinegun_3" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins MachineGun_Level3" );
			gunUpdgradeLevel = 3;
			StoreUpgradeLevels();
		} else if ( id == "missile_2" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins Missile_Level2" );
			missileUpgradeLevel = 2;
			StoreUpgradeLevels();
		} else if ( id == "missile_3" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins Missile_Level3" );
			missileUpgradeLevel = 3;
			StoreUpgradeLevels();
		}
		else if ( id == "missile_1" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins Missile_Level1" );
			missileUpgradeLevel = 1;
			StoreUpgradeLevels();
		} else if ( id == "mig_pack_1" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins Mig_Pack_Purchased" );
			isJetPack_2_Purchased = true;
			SaveDataToObjectPartIII ();
			SaveDataToFileSaveGamePartIII ();
			resetJetPurchaseButton =true;
		} else if ( id == "flanker_pack_1" ) {
			LogScreenToGoogle ( "PurchaseSucceededWithCoins Flanker_Pack_Purchased" );
			isJetPack_3_Purchased = true;
			SaveDataToObjectPartIII ();
			SaveDataToFileSaveGamePartIII ();
			resetJetPurchaseButton =true;
		}
		
		SaveDataToFile ();
	}


	public void PurchaseFailed ( string id )
	{
		

	}

	/// <summary>
	/// Results do not come back from this call; they arrive through the events registered in
	/// PurchaseStartupFunctions.
	/// </summary>
	public void PurchaseProduct ( string id )
	{
		IABAndroid.testPurchaseProduct ( id );
	}

	/// <summary>
	/// The success and failure handlers are attached before init and the billing availability
	/// request, so results from the billing plugin reach PurchaseSucceeded and PurchaseFailed.
	/// </summary>
	public void PurchaseStartupFunctions ()
	{
		IABAndroid.purchaseSucceededEvent = PurchaseSucceeded;
		IABAndroid.purchaseFailedEvent = PurchaseFailed;
		IABAndroid.init ( "key" );
		IABAndroid.startCheckBillingAvailableRequest ();
	}

	/// <summary>
	/// Overwrites highScore with the given score even if it is lower, and writes nothing to file;
	/// only the leaderboard post leaves the device.
	/// </summary>
	public void PostAndStoreScoreToLeaderboard ( int score )
	{
		SaveGameStats.highScore = score;
		gameServicesManager.getInstance ().postScoreToLeaderboard ( "YOUR_LEADERBOARD_ID_HIGHSCORE", score );
	}

	public void PostScoreToChallengeLeaderBoard ( int score )
	{
		gameServicesManager.getInstance ().postScoreToLeaderboard ( "YOUR_LEADERBOARD_ID_CHALLENGE_SCORE", score );
	}

	public void PostNumberOfKillsToChallengeLeadBoard ( int count )
	{
		gameServicesManager.getInstance ().postScoreToLeaderboard ( "YOUR_LEADERBOARD_ID_CHALLENGE_KILLS", count );
	}

	public int GetHighScore ()
	{
		return SaveGameStats.highScore;
	}
	
	/// <summary>
	/// In memory only; the value reaches the file on the next SaveDataToFile.
	/// </summary>
	public void SetHighScore(int score)
	{
		SaveGameStats.highScore=score;
	}
	
	public void SetMogaStatus(bool status)
	{
		SaveGameStats.isMoga=status;
	}
	
	public bool GetMogaStatus(){
		return SaveGameStats.isMoga;
	}

	public bool GetTrailerStatus () {
		return SaveGameStats.isTrailerPlayed;
	}

	/// <summary>
	/// Unlike the other setters in this group, this one writes the file immediately.
	/// </summary>
	public void setTrailerStatus ( bool status ) 
	{
		SaveGameStats.isTrailerPlayed = status;
		SaveDataToFile ();
	}
	
	/// <summary>
	/// The Unity object check skips logging when no GoogleAnalytics instance exists.
	/// </summary>
	public void LogScreenToGoogle ( string message )
	{
		if (GoogleAnalytics.instance)
		       GoogleAnalytics.instance.LogScreen (message);
	}

	/// <summary>
	/// Asks the Java default Locale for its language name as displayed in Locale.US, which gives
	/// English names such as "Russian". That name is parsed as a SystemLanguage member name, and
	/// Enum.Parse is case-sensitive. Any name with no matching member throws, and the catch then
	/// returns English.
	/// </summary>
	static private SystemLanguage GetApplicationSystemLanguage()
	{
		AndroidJavaClass localeClass = new AndroidJavaClass("java/util/Locale");
		AndroidJavaObject localeDefault = localeClass.CallStatic<AndroidJavaObject>("getDefault");
		AndroidJavaObject displayLanguage = localeClass.GetStatic<AndroidJavaObject>("US"); //Force to get the English display
		
		string language = localeDefault.Call<string>("getDisplayLanguage",displayLanguage);
		
		
		SystemLanguage sysLanguage;
		try{
			sysLanguage = (SystemLanguage)System.Enum.Parse(typeof(SystemLanguage), language);
		}catch(Exception){
			sysLanguage = SystemLanguage.English;
		}

		return sysLanguage;
	}
	
	/// <summary>
	/// Only English and Russian change playerLanguage; every other value, including Unknown, leaves
	/// the current value as it is, and GetInstance sets that to English.
	/// </summary>
	public void PlayerLanguageSelector ( SystemLanguage lang )
	{
		switch ( lang )
		{
		case SystemLanguage.Afrikaans: // Af
			break;
		case SystemLanguage.Arabic: //Ar
			break;
		case SystemLanguage.Basque: //Eu
			break;
		case SystemLanguage.Belarusian: //Be
			break;
		case SystemLanguage.Bulgarian: //Bg
			break;
		case SystemLanguage.Catalan: //Ca
			break;
		case SystemLanguage.Chinese: //Zh
			break;
		case SystemLanguage.ChineseSimplified: //As Chinese Zh
			break;
		case SystemLanguage.ChineseTraditional:
			break;
		case SystemLanguage.Czech:
			break;
		case SystemLanguage.English: //EN
			playerLanguage = (int)GameLangauges.ENG;
			break;
		case SystemLanguage.Estonian: //ET
			break;
		case SystemLanguage.Faroese:
			break;
		case SystemLanguage.Finnish: //FI
			break;
		case SystemLanguage.French: //FR
			break;
		case SystemLanguage.German:
			break;
		case SystemLanguage.Greek:
			break;
		case SystemLanguage.Hebrew: // He
			break;
		case SystemLanguage.Hungarian: //HU
			break;
		case SystemLanguage.Icelandic: // IS
			break;
		case SystemLanguage.Indonesian:
			break;
		case SystemLanguage.Italian: // IT
			break;
		case SystemLanguage.Japanese:
			break;
		case SystemLanguage.Korean:
			break;
		case SystemLanguage.Latvian:
			break;
		case SystemLanguage.Lithuanian: //LT
			break;
		case SystemLanguage.Norwegian: //NO
			break;
		case SystemLanguage.Polish: //PL
			break;
		case SystemLanguage.Portuguese:
			break;
		case SystemLanguage.Romanian:
			break;
		case SystemLanguage.Russian: //Russian
			playerLanguage = (int)GameLangauges.RU;
			Debug.Log("Player Language is Russian ");
			break;
		case SystemLanguage.SerboCroatian:
			break;
		case SystemLanguage.Slovak: //SK
			break;
		case SystemLanguage.Slovenian: // SL
			break;
		case SystemLanguage.Spanish: //ES
			break;
		case SystemLanguage.Swedish: //SV
			break;
		case SystemLanguage.Thai://TH
			break;
		case SystemLanguage.Turkish: //TR
			break;
		case SystemLanguage.Ukrainian:  //UK
			break;
		case SystemLanguage.Unknown:
			break;
		case SystemLanguage.Vietnamese:
			break;

		default:
			break;
		}

	}

	/// <summary>
	/// Copies the instance fields into the record first, so the file gets current values, not the
	/// values from the last load.
	/// </summary>
	public void SaveDataToFileSaveGamePartII ()
	{
		SaveDataToObjectPartII ();
		FileManagerPartII manager = FileManagerPartII.getInstance ();
		manager.InserToFile ( SaveGameStatsPartII );
	}
	/// <summary>
	/// Copies the selected jet and pack flags into the PartIII record, then writes it.
	/// </summary>
	public void SaveDataToFileSaveGamePartIII ()
	{
		SaveDataToObjectPartIII ();
		FileManagerPartIII manager = FileManagerPartIII.getInstance ();
		manager.InserToFile ( SaveGameStatsPartIII );
	}
	
	/// <summary>
	/// When a record is read, graphicsQuality and the popup flag are copied into instance fields.
	/// Otherwise a default record with quality 1 is written, and the instance fields are left as
	/// they are.
	/// </summary>
	public void LoadDataFromFileSaveGamePartII ()
	{
		
		if ( FileManagerPartII.getInstance ().fetchStats () != null ) {
			SaveGameStatsPartII = FileManagerPartII.getInstance ().fetchStats ();
			graphicsQuality = SaveGameStatsPartII.graphicsQuality;
			graphicsPopupShown = SaveGameStatsPartII.isGraphicsPopupShown;
		} else {
			SaveGameStatsPartII = new GameStatsPartII ();
			FileManagerPartII.getInstance ().InserToFile ( SaveGameStatsPartII );
		}
	}
	/// <summary>
	/// When a record is read, the jet id and pack flags come from it. Otherwise a default record,
	/// with pack 1 owned, is written out, and the instance fields are left as they are.
	/// </summary>
	public void LoadDataFromFileSaveGamePartIII ()
	{
		
		if ( FileManagerPartIII.getInstance ().fetchStats () != null ) {
			SaveGameStatsPartIII = FileManagerPartIII.getInstance ().fetchStats ();
			slectedJetId = SaveGameStatsPartIII.slectedJetId;
			isJetPack_1_Purchased = SaveGameStatsPartIII.isJetPack_1_Purchased;
			isJetPack_2_Purchased = SaveGameStatsPartIII.isJetPack_2_Purchased;
			isJetPack_3_Purchased = SaveGameStatsPartIII.isJetPack_3_Purchased;
		} else {
			SaveGameStatsPartIII = new GameStatsPartIII ();
			FileManagerPartIII.getInstance ().InserToFile ( SaveGameStatsPartIII );
		}
	}
	public void SaveDataToObjectPartII ()
	{
		SaveGameStatsPartII.graphicsQuality = graphicsQuality;
		SaveGameStatsPartII.isGraphicsPopupShown = graphicsPopupShown;
	}
	public void SaveDataToObjectPartIII ()
	{
		SaveGameStatsPartIII.slectedJetId = slectedJetId;
		SaveGameStatsPartIII.isJetPack_1_Purchased = isJetPack_1_Purchased;
		SaveGameStatsPartIII.isJetPack_2_Purchased = isJetPack_2_Purchased;
		SaveGameStatsPartIII.isJetPack_3_Purchased = isJetPack_3_Purchased;
	}
}

/// <summary>
/// Save record for the main game file. A new record starts with the stock skin owned, tilt controls
/// (2), camera 1, music and effects on, one health pack and gun level 1.
/// </summary>
[Serializable]
public class GameStats
{
	public int highScore;
	public int numberOfKills;
	public int numberOfDeaths;
	public int numberOfTanksDestroyed;
	public int numberOfShipsDestroyed;
	public int numberOfGeneratorsDestroyed;
	public int numberOfMissilesFired;
	public int numberOfMissilesHit;
	public bool isStockSkinPurchased = true;
	public bool isCamoflaugeSkinPurchased;
	public bool isStylizedSkinPurchased;
	public int currentSkinInUse;
	public int numberOfHealthpacksUsed;
	public int numberOfNukesAvailable;
	public int numberOfNukesUsed;
	
	public int currentControlsInUse = 2; // 1 Simulator, Tilt = 2, Joystick = 3;
	
	public int currentCameraInUse = 1;
	
	public bool isMusicOn = true;
	public bool isSoundFxOn = true;
	
	public int numberOfHealthpacksAvailable = 1;
	
	public int missileUpgradeLevel;
	

	
	public int gunUpdgradeLevel = 1;
	
	/// <summary>
	/// Achievement flags, where aN corresponds to id N in StoreUnlockedAchievementId and
	/// GetAchievementState.
	/// </summary>
	public bool a1;
	public bool a2;
	public bool a3;
	public bool a4;
	public bool a5;
	public bool a6;
	public bool a7;
	public bool a8;
	public bool a9;
	public bool a10;
	public bool isInappDone;
	
	
	public bool isMoga;

	public bool isTrailerPlayed;
}
/// <summary>
/// Second save record: graphics settings plus three 30-slot spare arrays.
/// </summary>
[Serializable]
public class GameStatsPartII
{
	public bool isGraphicsPopupShown;
	public int graphicsQuality = 1;
	
	public GameStatsPartII ()
	{

		// Field initializers run before this body, so the arrays already exist here. The bound of
		// 30 matches their lengths, and any mismatch would throw IndexOutOfRangeException.
		for(int i =0; i<30; i++)
		{
			dummyInt[i] = 0;
			dummyFloat[i] = 0.0f;
			dummyBool[i]= false;
		}
	}

	public int[] dummyInt = new int[30];
	public float[] dummyFloat = new float[30];
	public bool[] dummyBool = new bool[30];

}
/// <summary>
/// Third save record, for the selected jet and pack ownership; a new record owns pack 1 and selects
/// jet 0.
/// </summary>
[Serializable]
public class GameStatsPartIII
{
	public int slectedJetId ;
	public bool isJetPack_1_Purchased =true;
	public bool isJetPack_2_Purchased;
	public bool isJetPack_3_Purchased;
	
	
}
