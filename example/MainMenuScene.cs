/*
 * Builds the main menu scene with the Scenes helpers, which create or reuse objects by name.
 * Scripts are attached first, then explicit prices, texture arrays, parent links and the
 * level-model strip are set. After that Fill gives every still-empty public field a named blank
 * object. The later steps look those objects up by the same names to size, parent or hide them,
 * and End places the GUI elements last. Fill must come after the explicit assignments and before
 * the steps that use its objects.
 */
using UnityEngine;

public static partial class Scenes
{
	private static void MainMenu ()
	{
		Begin();
		Add<GoogleAnalytics>("GoogleAnalytics");
		Add<Moga_ControllerManager>("MogaControllerManager");
		Add<FacebookIntegration>("FBObject");
		MainMenuGuiManager menu = Add<MainMenuGuiManager>("MainMenu");
		// It shares the MainMenu object with the menu script and starts disabled, so its OnGUI
		// toggles do not draw until it is switched on.
		Add<MainMenuSettingsScript>("MainMenu").enabled = false;
		menu.coin_Gun_price = 300;
		menu.coin_Missile_price = 400;
		menu.coin_Nuke_price = 500;
		menu.coin_healthPack_price = 50;
		menu.coin_healthBag_price = 120;
		menu.coin_healthCarton_price = 350;
		menu.coin_skin_price = 600;
		menu.coin_jetPack_price = 1000;
		// Names run from planeTexture0 to planeTexture10.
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
		// This is set after parenting, so 330 degrees about x is relative to the pivot.
		Get<Transform>("pivotCamera").localEulerAngles = new Vector3(330, 0, 0);
		Get<Transform>("levelSelectionMesh").parent = Get<Transform>("levelSelectionBackGround");
		Get<Transform>("levelSelectionMesh").gameObject.AddComponent<MeshRenderer>();
		// The campaign strip: children 0 to 9 are levels 1 to 10, children 10 to 12 the modes
		// (campaign, challenge, survival); each collider is named by the id LoadLevel takes.
		GameObject levelModels = Hidden(Get<GameObject>("levelModels"));
		// The strip sits at x = 24, the same x as menuCam, which is placed 10 units in front of
		// it.
		levelModels.transform.position = new Vector3(24, 0, 0);
		menu.obj = levelModels.transform;
		// Index 10 is "12", 11 is "0" and 12 is "13".
		string[] modelIds = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "12", "0", "13" };
		for (int i = 0; i < modelIds.Length; i++)
		{
			GameObject model = new GameObject(modelIds[i]);
			model.transform.parent = levelModels.transform;
			// Levels sit at y = -1 from x = (0-4.5)*1.6 = -7.2 to (9-4.5)*1.6 = 7.2; the three
			// modes sit at y = 0 with x = -4, 0 and 4.
			model.transform.localPosition = i < 10 ? new Vector3((i - 4.5f) * 1.6f, -1, 0) : new Vector3((i - 11) * 4f, 0, 0);
			model.AddComponent<Collider>().size = new Vector3(1.2f, 1.2f, 1);
			// Only the three mode models start active.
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
		// The coin buttons and mogaButton used next exist only once Fill has created them under
		// their field names.
		Fill(menu);
		// Start sizes every other element; the coin buttons keep their inspector size.
		foreach (GUITexture coinButton in new GUITexture[] { menu.coin_Gun, menu.coin_Missile, menu.coin_Nuke, menu.coin_healthPack, menu.coin_healthBag, menu.coin_healthCarton, menu.coin_skin, menu.coin_jetPack })
		{
			coinButton.pixelInset = new Rect(0, 0, 120, 54);
			// For example, the button coin_Gun gets the text named coin_GunPrice as its child.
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
			"purchaseButtonJets", "migPack", "flankerPack", "yesJet", "noJet", "jetNames", "zoomIn", "zoomOut", "coinsIcon", "numberOfCoins" })
		{
			// Get returns the object Fill already made for each name, so this deactivates the
			// objects held in the menu's fields.
			Hidden(Get<GameObject>(name));
		}
		// Placement comes last so it reaches every GUI element created above.
		End();
	}
}
