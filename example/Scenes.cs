using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code as their scene files would hold them: build index 0 the main
/// menu, 1 to 10 the campaign missions, 11 the challenge mode (level 0) and 12 survival (level 13).
/// </summary>
public static class Scenes
{
	private static readonly string[] names = { "MainMenu", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10", "ChallengeMode", "SurvivalMode" };
	private static Dictionary<string, object> named;
	private static int places;

	public static void Register ()
	{
		Engine.RegisterScene(0, names[0], MainMenu);
		for (int index = 1; index < names.Length; index++)
		{
			int level = index == 11 ? 0 : (index == 12 ? 13 : index);
			Engine.RegisterScene(index, names[index], () => Mission(level));
		}
	}

	public static int Index (string name)
	{
		return Array.IndexOf(names, name);
	}

	private static void MainMenu ()
	{
		Begin();
		Add<GoogleAnalytics>("GoogleAnalytics");
		Add<Moga_ControllerManager>("MogaControllerManager");
		Add<FacebookIntegration>("FBObject");
		MainMenuGuiManager menu = Add<MainMenuGuiManager>("MainMenu");
		Add<MainMenuSettingsScript>("MainMenu").enabled = false;
		menu.coin_Gun_price = 300;
		menu.coin_Missile_price = 400;
		menu.coin_Nuke_price = 500;
		menu.coin_healthPack_price = 50;
		menu.coin_healthBag_price = 120;
		menu.coin_healthCarton_price = 350;
		menu.coin_skin_price = 600;
		menu.coin_jetPack_price = 1000;
		menu.planeTextureList = Assets<Texture>("planeTexture", 11);
		menu.statsScreenTexture = Assets<Texture>("statsScreenTexture", 13);
		menu.rewardsTextures = Assets<Texture>("rewardsTexture", 7);
		menu.day2 = Assets<Texture>("day2Texture", 5);
		menu.newJets = new GameObject[13];
		for (int i = 0; i < 13; i++)
		{
			menu.newJets[i] = Hidden(Get<GameObject>("newJet" + i));
		}
		Transform pivot = Get<Transform>("pivot");
		pivot.gameObject.AddComponent<MeshRenderer>();
		Get<Transform>("pivotCamera").parent = pivot;
		Get<Transform>("pivotCamera").localEulerAngles = new Vector3(330, 0, 0);
		Get<Transform>("levelSelectionMesh").parent = Get<Transform>("levelSelectionBackGround");
		Get<Transform>("levelSelectionMesh").gameObject.AddComponent<MeshRenderer>();
		// The campaign strip: children 0 to 9 are levels 1 to 10, children 10 to 12 the modes
		// (campaign, challenge, survival); each collider is named by the id LoadLevel takes.
		GameObject levelModels = Hidden(Get<GameObject>("levelModels"));
		levelModels.transform.position = new Vector3(24, 0, 0);
		menu.obj = levelModels.transform;
		string[] modelIds = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "12", "0", "13" };
		for (int i = 0; i < modelIds.Length; i++)
		{
			GameObject model = new GameObject(modelIds[i]);
			model.transform.parent = levelModels.transform;
			model.transform.localPosition = i < 10 ? new Vector3((i - 4.5f) * 1.6f, -1, 0) : new Vector3((i - 11) * 4f, 0, 0);
			model.AddComponent<Collider>().size = new Vector3(1.2f, 1.2f, 1);
			model.SetActive(i >= 10);
		}
		Get<Camera>("menuCam").transform.position = new Vector3(24, 0, -10);
		Get<Camera>("hangarCam").transform.parent = pivot;
		menu.rewardGuiTextures = Hidden(Get<GameObject>("rewardGuiTextures"));
		for (int i = 0; i < 8; i++)
		{
			Get<GUITexture>("rewardTile" + i).transform.parent = menu.rewardGuiTextures.transform;
		}
		GameObject closeGameMenu = Hidden(Get<GameObject>("closeGameMenu"));
		foreach (string name in new string[] { "closeGame", "yes", "no" })
		{
			Get<GUITexture>(name).transform.parent = closeGameMenu.transform;
		}
		Fill(menu);
		foreach (GUITexture coinButton in new GUITexture[] { menu.coin_Gun, menu.coin_Missile, menu.coin_Nuke, menu.coin_healthPack, menu.coin_healthBag, menu.coin_healthCarton, menu.coin_skin, menu.coin_jetPack })
		{
			Get<GUIText>(coinButton.name + "Price").transform.parent = coinButton.transform;
		}
		menu.mogaButton.enabled = false;
		foreach (string name in new string[] { "graphicsPopup", "dailyRewardGuiTexture", "overlay", "likeUs", "loggedIn", "back",
			"instructionsScreen", "aboutUsScreen", "guiGameObject", "loadingScreen", "loading", "addsWillBeRemovedMessage",
			"artilleryButton", "healthButton", "skinsButton", "jets", "arrowLeft", "arrowRight", "arrowUp", "arrowDown",
			"artilleryBackground", "artilleryPrices", "healthPrices", "nukePurchaseButton", "missilePurchaseButton", "gunPurchaseButton",
			"coin_Gun", "coin_Missile", "coin_Nuke", "coin_healthPack", "coin_healthBag", "coin_healthCarton", "coin_skin", "coin_jetPack",
			"healthBackground", "healthPackButton", "healthBagButton", "healthCartonButton", "skinsPurchaseBackground", "stockButton",
			"camoflaugeButton", "stylizedButton", "skinsThumbnailBackground", "stock_original", "stock_Red", "stock_Green", "stock_Blue",
			"camo_Desert", "camo_Forest", "camo_Sea", "camo_Snow", "style_Dark", "style_Death", "style_Scarlet", "purchaseButton",
			"skinPrice", "gun_1", "gun_2", "gun_3", "missile_1", "missile_2", "missile_3", "statsScreen", "rightNextJet", "leftNextJet",
			"purchaseButtonJets", "migPack", "flankerPack", "yesJet", "noJet", "jetNames", "zoomIn", "zoomOut" })
		{
			Hidden(Get<GameObject>(name));
		}
		End();
	}

	/// <summary>
	/// Inspector values of each level: primary and secondary seconds, briefing times, target counts
	/// and whether a secondary stage follows.
	/// </summary>
	private static readonly Dictionary<int, int[]> levels = new Dictionary<int, int[]>
	{
		// level: primarySeconds, secondarySeconds, primary briefing, secondary briefing, primary targets, secondary targets, secondary stage
		{ 0, new int[] { 780, 0, 8, 0, 1, 0, 0 } },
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
		int[] values = levels[level];
		Add<FacebookIntegration>("FacebookObject");
		GameObject player = Get<GameObject>("PlayerPlane");
		player.tag = "PlayerPlane";
		player.AddComponent<Controls>();
		Comunicator mission = Add<Comunicator>("Mission");
		GUIManager gui = Add<GUIManager>("Mission");
		GameEndingManager ending = Add<GameEndingManager>("Mission");
		Add<CameraShakeScript>("Mission").enabled = false;
		Add<HideEverything>("Mission").enabled = false;
		mission.level = level;
		mission.primarySeconds = values[0];
		mission.secondarySeconds = values[1];
		mission.primaryBreifingTime = values[2];
		mission.secondaryBreifingTime = values[3];
		mission.numberOfPrimaryTargets = values[4];
		mission.numberOfSecondaryTargets = values[5];
		mission.SecondaryLevelExists = values[6] == 1;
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
				formation.formation[i] = Get<GameObject>("formationJet" + i);
			}
		}
		gui.isScudSequence = level == 1 || level == 2 || level == 5;
		gui.CalibrationLanguages = Assets<Texture>("calibrationText", 15);
		if (level == 9)
		{
			Get<Transform>("closeCamChild").parent = Get<Transform>("closeCam");
			Get<Transform>("farCamChild").parent = Get<Transform>("farCam");
		}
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

	private static void Begin ()
	{
		named = new Dictionary<string, object>();
		places = 0;
	}

	/// <summary>
	/// Gives every GUI element a place of its own, off the visible screen, so no two hit boxes
	/// overlap and none lies under a slider or a 3D model.
	/// </summary>
	private static void End ()
	{
		foreach (GameObject go in Engine.objects)
		{
			if (go.GetComponent<GUIElement>() != null)
			{
				places++;
				go.transform.localPosition = new Vector3(2 * places, 0.2f, 0);
			}
		}
	}

	private static T Add<T> (string objectName) where T : Component
	{
		return Get<GameObject>(objectName).AddComponent<T>();
	}

	/// <summary>
	/// The scene's one object of that name: a plain object, an object with the component, or an
	/// asset.
	/// </summary>
	private static T Get<T> (string name) where T : class
	{
		return (T)Get(typeof(T), name);
	}

	private static object Get (Type type, string name)
	{
		object found;
		if (!named.TryGetValue(name, out found))
		{
			found = typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject) ? (object)new GameObject(name) : Activator.CreateInstance(type);
			((UnityEngine.Object)found).name = name;
			named[name] = found;
		}
		GameObject go = found as GameObject;
		if (go != null && typeof(Component).IsAssignableFrom(type))
		{
			return go.GetComponent(type) ?? go.AddComponent(type);
		}
		return found;
	}

	private static T[] Assets<T> (string prefix, int count) where T : UnityEngine.Object
	{
		T[] assets = new T[count];
		for (int i = 0; i < count; i++)
		{
			assets[i] = Get<T>(prefix + i);
		}
		return assets;
	}

	private static GameObject Hidden (GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Gives each unset public field of the script a blank object named after the field.
	/// </summary>
	private static void Fill (MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			if (field.GetValue(script) == null && typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType))
			{
				field.SetValue(script, Get(field.FieldType, field.Name));
			}
		}
	}
}
