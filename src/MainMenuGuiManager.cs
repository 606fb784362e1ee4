/*
 * Runs the main menu scene. Start sizes every GUITexture from the screen, loads the shared
 * GameStatistics, grants any daily login reward and starts audio. Each frame LateUpdate handles
 * the graphics popup, the reward overlay and the login state, then runs either the quit dialog or
 * CallLateUpdateFunction, which hit-tests touch 0 against the buttons and calls the screen
 * handlers. The field menuState picks the screen, and in the hangar hangarState and skinState pick
 * the open panel, so handlers close panels before setting them. Purchases go through
 * GameStatistics.PurchaseProduct or spend the "coins" PlayerPrefs balance, and MogaMenus repeats
 * the touch flow for a controller.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Facebook.MiniJSON;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Inspector-wired MonoBehaviour. Start and the per-frame handlers dereference the assigned
/// GUITextures, cameras, materials and audio clips without null checks, so each of them has to be
/// assigned for the scene to run. The controller manager is the one dependency that is looked up
/// and checked for null.
/// </summary>
public class MainMenuGuiManager : MonoBehaviour
{
    #region "Moga variables"
    /// <summary>
    /// Shared statistics object fetched in Start. It holds purchases, upgrade levels, the selected
    /// jet and skin, and the settings flags, and it saves them. Nearly every purchase, reward and
    /// selection in this class reads or writes it.
    /// </summary>
    GameStatistics stats;

    /// <summary>
    /// Carries the FacebookIntegration component. Each use calls GetComponent on it again rather
    /// than caching the component, so the object has to keep that component for the whole scene.
    /// </summary>
    public GameObject FBObject;
    /// <summary>
    /// Found by name in Start. When both the object and this component exist, the player-one key
    /// codes and axis names below are copied from it and Moga_Input registers the controller.
    /// </summary>
    Moga_ControllerManager mogaManagerScript;
    GameObject mogaManagerObject;

    /// <summary>
    /// Controller button codes copied from mogaManagerScript in Start. They keep their default
    /// value when the scene has no controller manager object.
    /// </summary>
    KeyCode aButtonKeyCode;
    KeyCode bButtonKeyCode;
    KeyCode xButtonKeyCode;
    KeyCode yButtonKeyCode;
    KeyCode l1Button;
    KeyCode r1Button;

    /// <summary>
    /// Trigger axis names copied from the controller manager together with the key codes.
    /// </summary>
    string l2Axis;
    string r2Axis;

    /// <summary>
    /// Index into newJets and statsScreenTexture for the jet shown on the jet panel. It starts at
    /// the saved jet id and wraps at both ends when the next and previous arrows are tapped.
    /// BackButtonPressedMainUI commits it to stats only when that jet is owned.
    /// </summary>
    int jetId;

    #endregion


    #region "Texture and Camera Variables"

    /// <summary>
    /// Pivot of the hangar view. The left and right arrows yaw it, and its first child is pitched
    /// by UpArrowPressed and DownArrowPressed. OpenNewGameMenu hides its renderer.
    /// </summary>
    public Transform pivot;
    public GUISkin skin;
    /// <summary>
    /// Only one of menuCam and hangarCam is enabled at a time. currentCamera always refers to the
    /// enabled one, because every manual hit test converts button positions through it.
    /// </summary>
    public Camera menuCam;
    public Camera hangarCam;
    Camera currentCamera;
    /// <summary>
    /// Hangar model whose yaw is overwritten every hangar frame from horizontalSliderValue.
    /// </summary>
    public Transform JF_17;

    #endregion

    #region "touch and drag Variables"

    Vector2 StartPos;

    /// <summary>
    /// Screen positions of touch 0: TouchDrag keeps the current one and the one from the previous
    /// Moved frame, and their x difference picks the drag step.
    /// </summary>
    private Vector3 touchPosition;
    private Vector3 previousTouchPosition;
    /// <summary>
    /// Transform that slides along x in the campaign level list. TouchDrag moves it in small steps
    /// within about 22.22 to 25.85, and MogaMenus places it at fixed x values per level slot.
    /// </summary>
    public Transform obj;
    private Vector3 objectPosition;
    /// <summary>
    /// Raycast state for TouchDetection. go is the object under touch 0 when it began, end is the
    /// object under it when it ended, and a level loads only when the two are the same object.
    /// </summary>
    bool moving = false;
    GameObject go;
    GameObject end = null;
    bool endRacastCheck = false;

    #endregion
    #region "non-moga touch variables"
    /// <summary>
    /// Written by CicularPath from horizontalSliderValue.
    /// </summary>
    float x;
    float y;
    #endregion

    #region "Textures"

    public GUITexture arrowLeft;
    public GUITexture arrowRight;
    public GUITexture arrowUp;
    public GUITexture arrowDown;
    public GUITexture zoomIn;
    public GUITexture zoomOut;
    
    public GUITexture mainMenuBackground;
    public GUITexture newGameButton;
    public GUITexture hangarButton;
    public GUITexture instructionsButton;
    public GUITexture aboutUsButton;
    public GUITexture instructionsScreen;
    public GUITexture aboutUsScreen;
    public GUITexture back;
    public GameObject levelSelectionBackGround;
    public GameObject levelModels;

    /// <summary>
    /// Current screen: 0 main menu, 1 mode selection, 2 instructions, 3 about, 4 hangar, 5 campaign
    /// level list, -2 settings, -100 graphics popup, -250 daily reward overlay. Almost every touch
    /// check is gated on this value, so a state with no matching check, such as -100 or -250,
    /// ignores the normal buttons.
    /// </summary>
    int menuState = 0;
    /// <summary>
    /// Open hangar panel: 0 none (top category buttons shown), 1 artillery, 2 skins, 3 health, 5
    /// jet selection. restartHangar sets it back to 0, and the panel openers set it after calling
    /// restartHangar.
    /// </summary>
    int hangarState = 0;
    /// <summary>
    /// Skin family shown while hangarState is 2: 0 none, 1 stock, 2 camouflage, 3 stylized. The
    /// families map to planeTextureList ids 0 to 3, 4 to 7 and 8 to 10.
    /// </summary>
    int skinState = 0;

    public GUITexture addsWillBeRemovedMessage;
    public GUITexture artilleryButton;
    public GUITexture healthButton;
    public GUITexture skinsButton;

    public GUITexture artilleryBackground;
    public GUITexture artilleryPrices;
    public GUITexture nukePurchaseButton;
    public GUITexture jets;
    
    public GUITexture healthBackground;
    public GUITexture healthPackButton;
    public GUITexture healthBagButton;
    public GUITexture healthCartonButton;

    
    public GUITexture skinsPurchaseBackground;
    public GUITexture stockButton;
    public GUITexture camoflaugeButton;
    public GUITexture stylizedButton;

    public GUITexture skinsThumbnailBackground;
    public GUITexture stock_original;
    public GUITexture stock_Red;
    public GUITexture stock_Green;
    public GUITexture stock_Blue;
    public GUITexture camo_Desert;
    public GUITexture camo_Forest;
    public GUITexture camo_Sea;
    public GUITexture camo_Snow;
    public GUITexture style_Dark;
    public GUITexture style_Death;
    public GUITexture style_Scarlet;
    public GUITexture purchaseButton;
    public GUITexture skinPrice;


    public GUITexture missilePurchaseButton;
    public GUITexture gunPurchaseButton;
    public float rotationValue;
    private float  deltaTouch;


    /// <summary>
    /// Euler angles of the pivot's first child, refreshed at the start of each Hangar call. The
    /// arrow handlers and the OnGUI stick input bound the camera pitch with it.
    /// </summary>
    Vector3 hangarCamRotation;


    /// <summary>
    /// Skin textures indexed by skin id. setPlaneTexture uses ids up to 10, so the array needs at
    /// least 11 entries, and stats.currentSkinInUse indexes it in Start and ChangeSkin.
    /// </summary>
    public Texture[] planeTextureList;
    /// <summary>
    /// Shared material of the hangar model. Skins are previewed by swapping its _MainTex, so the
    /// change shows on every renderer that uses this material.
    /// </summary>
    public Material planeMaterial;

    public GUITexture gun_1;
    public GUITexture gun_2;
    public GUITexture gun_3;

    public GUITexture missile_1;
    public GUITexture missile_2;
    public GUITexture missile_3;


    /// <summary>
    /// Set after any gun or missile purchase click. The next Hangar frame calls SetUpgradeLevels,
    /// which shows the markers for the current levels and clears the flag.
    /// </summary>
    public bool resetUpgradePurchases = false;


    public GUITexture leaderBoard;
    public GUITexture achievement;


    /// <summary>
    /// Skin id currently previewed on planeMaterial. ChangeSkin stores it in stats only when its
    /// family is owned, and otherwise sets it back to the saved skin.
    /// </summary>
    private int currentSkin;

    /// <summary>
    /// Controller on/off toggle, enabled only on the settings screen. Its texture swaps between
    /// mogaTextureOn and mogaTextureOff.
    /// </summary>
    public GUITexture mogaButton;
    public Texture mogaTextureOn;
    public Texture mogaTextureOff;


    public AudioClip musicFile;
    /// <summary>
    /// Looping music source created in Start. ToggleMusic uses its volume both as the level and as
    /// the on/off marker.
    /// </summary>
    public AudioSource musicFileSource;
    /// <summary>
    /// Request started in Start; checkConniction waits for it and records the result in
    /// netConnected.
    /// </summary>
    WWW www;

    public AudioClip click;
    public AudioClip purchase;
    public AudioClip backSound;
    /// <summary>
    /// One-shot effect sources created in Start. ToggleSoundFx sets all three to full volume or to
    /// zero together, and CallLateUpdateFunction reads backSoundSource.volume to tell whether
    /// effects are currently off.
    /// </summary>
    AudioSource clickSource;
    AudioSource purchaseSource;
    AudioSource backSoundSource;

    /// <summary>
    /// Hangar category opened with the controller: 0 none, 1 artillery, 2 skins, 3 health. The
    /// controller back key uses it to choose which category button to shrink.
    /// </summary>
    int mogaHangarState = 0;
    /// <summary>
    /// Skin id stepped by the controller's cycle key within the family picked by the down key.
    /// Reset to -1 when the menu returns to the main screen.
    /// </summary>
    int mogaSkinid;

    #endregion

    #region "Loading Screen Textures"

    /// <summary>
    /// Full-screen loading image. LoadLevel gives it one of the three loading textures at random
    /// before a scene starts loading.
    /// </summary>
    public GUITexture loadingScreen;
    public Texture loadingTexture_1;
    public Texture loadingTexture_2;
    public Texture loadingTexture_3;

    public GUITexture loading;
    #endregion


    #region "Settings Button"
    public GUITexture settingsButton;

    /// <summary>
    /// Settings GUI object. While it is active, the main-screen buttons for leaderboard,
    /// achievements, new game, instructions, about and hangar are not tested.
    /// </summary>
    public GameObject guiGameObject;

    /// <summary>
    /// Set by LoadLevel. Once true, CallLateUpdateFunction no longer calls MogaMenus.
    /// </summary>
    public bool levelSelected = false;
    

    #endregion


    #region "Exit Game"

    public GUITexture closeGame;
    public GUITexture yes;
    public GUITexture no;
    public GameObject closeGameMenu;
    /// <summary>
    /// While true, LateUpdate runs only ExitGameMenuFunction, so all other menu input waits until
    /// yes or no is tapped.
    /// </summary>
    public bool isExitMenuActive;

    #endregion

    #region "Facebook"
    public GUITexture facebook;
    public GUITexture overlay;
    #endregion 
    #region "Like Us"
    public GUITexture likeUs;
    #endregion

    #region "Drag Camera"

    /// <summary>
    /// Yaw of the hangar model in degrees. The OnGUI slider keeps it within 0 to 360, and Start
    /// sets it back to 90 on every scene load.
    /// </summary>
    public float horizontalSliderValue = 90f;
    public float currentTouchPosition;

    #endregion


    private int SwipeID = -1;
    private float minMovement = 20;
    #region "Fabooked"

    public GUIText loggedIn;
    bool showLoggedIn = false;
    float loggedInStart = 0;

     #endregion

    #region "Get device id"
    /// <summary>
    /// Set by OnApplicationPause. LateUpdate uses it to register for cloud messaging after a pause,
    /// and OpenFacebookPage uses it to tell whether the native page link paused the game.
    /// </summary>
    bool leftApp = false;
    /// <summary>
    /// Set when OpenFacebookPage finishes. It stops later taps on the like button from opening the
    /// page again during this scene.
    /// </summary>
    bool liked = false;
    #endregion

    #region "Network Connectivity Check"
    /// <summary>
    /// Result of the request started in Start: false when the request reported an error.
    /// </summary>
    bool netConnected = true;
    #endregion

    #region "External Overlay"
    public GUITexture googleServices;
    #endregion

    #region "GraphicsPopup Variables"

    public GUITexture graphicsPopup;
    #endregion

    #region "jets Button data"
    public GUITexture rightNextJet;
    public GUITexture leftNextJet;
    /// <summary>
    /// Jet models, one per jet id. ShowSelectedJet keeps exactly one of them active, and jetId
    /// wraps at this array's length.
    /// </summary>
    public GameObject[] newJets;
    public GUITexture statsScreen;
    /// <summary>
    /// Stats images indexed by jet id, swapped in together with the model when browsing.
    /// </summary>
    public Texture[] statsScreenTexture;
    public GUITexture purchaseButtonJets;
    public GUITexture migPack;
    public GUITexture flankerPack;
    public GUITexture yesJet;
    public GUITexture noJet;
    public GUIText jetNames;
    #endregion
    #region "Reward System Specific"

    /// <summary>
    /// Reward images for streak days 1 to 7, indexed 0 to 6 by checkRewardDate.
    /// </summary>
    public Texture[] rewardsTextures;
    public GUITexture dailyRewardGuiTexture;
    /// <summary>
    /// Time of the last pause or quit, rebuilt from PlayerPrefs in Awake. checkRewardDate compares
    /// it with today. The defaults in Awake give a date before today, so a first launch takes the
    /// first-reward path.
    /// </summary>
    public DateTime lastLoginDate;
    #endregion

    #region "Coins System"

    public GUITexture coinsIcon;
    public GUIText numberOfCoins;
    #endregion

    #region "Coins Buy Button"

    public GUITexture coin_Gun;
    public GUITexture coin_Missile;
    public GUITexture coin_Nuke;
    public GUITexture coin_healthPack;
    public GUITexture coin_healthBag;
    public GUITexture coin_healthCarton;
    public GUITexture coin_skin;
    public GUITexture coin_jetPack;

    /// <summary>
    /// Coin prices set in the Inspector. Start writes each one into the first child GUIText of the
    /// matching coin button, and each coin purchase checks the balance against this price and
    /// subtracts it.
    /// </summary>
    public int coin_Gun_price;
    public int coin_Missile_price;
    public int coin_Nuke_price;
    public int coin_healthPack_price;
    public int coin_healthBag_price;
    public int coin_healthCarton_price;
    public int coin_skin_price;
    public int coin_jetPack_price;

    #endregion
    #region "reward system"
    /// <summary>
    /// Parent of the reward strip. Children 0 to 6 are the day slots, child 7 is a full-screen
    /// backing, and the current day's marker is moved onto one of the slots.
    /// </summary>
    public GameObject rewardGuiTextures;
    /// <summary>
    /// True when checkRewardDate opened the reward overlay. When the graphics popup closes, it
    /// sends the menu to state -250 so that the overlay can be dismissed.
    /// </summary>
    public bool activateRewardClick = false;

    /// <summary>
    /// Replacement images for day slots 2 and later that were already collected. Start puts day2[i
    /// - 2] on slot i, so it needs cDaysPlayed - 2 entries, which is 5 for a full week.
    /// </summary>
    public Texture[] day2;
    /// <summary>
    /// Image for the marker when the streak continues outside the seven numbered rewards, or after
    /// it restarted.
    /// </summary>
    public Texture day2Done;


    #endregion
    public GUITexture healthPrices;
    
    /// <summary>
    /// When set in the Inspector, Start zeroes the streak counters cDaysPlayed and consecutive
    /// before checkRewardDate runs.
    /// </summary>
    public bool reset = false;
    #region "Google Cloud Messaging"

    /// <summary>
    /// Makes GetRegistrationId run once per registration. OnApplicationPause clears it, so the id
    /// is requested again after each resume.
    /// </summary>
    bool isRegister  = false;
	string[] SENDER_IDS = new string[] {"YOUR_GCM_SENDER_ID"};
	/// <summary>
	/// Last cloud messaging event as text, overwritten by each of the callbacks installed in
	/// SetCallBacks.
	/// </summary>
	string _text = "(null)";

    #endregion

    #region "Moga data"
    /// <summary>
    /// Controller screen: -1 main menu, 0 level list, 1 instructions, 2 hangar, 3 about or
    /// achievements, -2 settings. Touch navigation sets it only when opening settings, so after
    /// touch-only use it is usually -1.
    /// </summary>
    int mogaMenuState = -1;
    /// <summary>
    /// Highlighted controller item, -1 for none. On the main menu, 0 to 4 are new game,
    /// instructions, hangar, about and settings. In the hangar, 0 to 2 are artillery, skins and
    /// health.
    /// </summary>
    int mogaMenuItemId = -1;

    /// <summary>
    /// Item that was highlighted before the last move. Its button is shrunk back by 20 pixels so
    /// that only one button stays enlarged.
    /// </summary>
    int decreaseId = -1;

    int mogaSkinState = -1;

    /// <summary>
    /// Level slot 0 to 10 chosen with the controller in the level list. At -1 no slot is chosen and
    /// the select key does nothing.
    /// </summary>
    int mogaLevelId = -1;
    #endregion
    public float tempx;

    /// <summary>
    /// Whether the trailer has already been shown, read from stats in Start.
    /// </summary>
    public bool trailerValue = true;

    /// <summary>
    /// Awake runs before Start, so lastLoginDate is set before Start calls checkRewardDate. The
    /// default arguments apply when the date keys were never saved.
    /// </summary>
    void Awake()
    {
            LogScreenToGoogle("ThunderRider MainMenu");
        lastLoginDate = new DateTime(PlayerPrefs.GetInt("current_year", 1989), PlayerPrefs.GetInt("current_month", 11), PlayerPrefs.GetInt("current_days", 6),
                                     PlayerPrefs.GetInt("current_hour", 5), PlayerPrefs.GetInt("current_min", 25), PlayerPrefs.GetInt("current_sec", 25));
    }


	// Use this for initialization
	void Start () {
        // Zeroing both streak counters makes the next due reward start again from day 1.
        if (reset)
        {
            PlayerPrefs.SetInt("cDaysPlayed", 0);
            PlayerPrefs.SetInt("consecutive", 0);
            PlayerPrefs.Save();
        }
        // The caller name is passed to GetInstance. Values and purchase state are loaded before
        // checkRewardDate and the skin and jet code below read them.
        stats = GameStatistics.GetInstance("MainMenuGuiManager");
       
            stats.loadValues();

        stats.PurchaseStartupFunctions();
        // Has to run after loadValues, because it may raise upgrade levels or unlock skins and
        // jets in stats. It can also set menuState to -250 and show the reward overlay.
        checkRewardDate();
        // The marker is sized like one strip slot. On a 1920 by 1080 screen that is about 242 by
        // 578 pixels, the same size the day slots get further down.
        dailyRewardGuiTexture.pixelInset = new Rect(0, 0, Screen.width / 7.93f, Screen.height / 1.87f);
        
        // Keeps the screen from dimming while the menu is idle.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
         // Starts the request now so that the coroutine can wait on it without blocking Start.
         www = new WWW("www.google.com");
        StartCoroutine(checkConniction());
       

        // The main menu starts on menuCam. HangarButtonPressed swaps the two cameras and
        // OpenNewGameMenu swaps them back.
        hangarCam.enabled = false;
        if (stats.playerLanguage == (int)GameLangauges.RU)
        {
            ChangeTexturesToRussian();
        }
        // The trailer plays only while the saved status is false, and the status is set to true
        // right after. The Escape handler sets it back to false when the quit dialog opens.
        trailerValue = stats.GetTrailerStatus();
        if (!trailerValue)
        {
            // Plays full screen on black, and a touch cancels it.
            iPhoneUtils.PlayMovie("Trailer.mp4", Color.black, iPhoneMovieControlMode.CancelOnTouch, iPhoneMovieScalingMode.Fill);
            stats.setTrailerStatus(true);
        }

     
       
        menuCam.enabled = true;
        currentCamera = menuCam;
        // The three effect sources are created before anything can call Play on them.
        // ToggleSoundFx later changes their volumes together.
        backSoundSource = gameObject.AddComponent<AudioSource>();
        backSoundSource.clip = backSound;
        backSoundSource.volume = 1f;
        backSoundSource.loop = false;

       
        purchaseSource = gameObject.AddComponent<AudioSource>();
        purchaseSource.clip = purchase;
        purchaseSource.volume = 1f;
        purchaseSource.loop = false;

        clickSource = gameObject.AddComponent<AudioSource>();
        clickSource.clip = click;
        clickSource.volume = 1f;
        clickSource.loop = false;
        // The level selection backdrop starts hidden. BackButtonPressedMainUI hides it again when
        // returning to the main screen.
        levelSelectionBackGround.GetComponentInChildren<MeshRenderer>().enabled = false;


        // Each inset is a fraction of the screen size, so the layout scales with resolution. For
        // example, on 1920 by 1080 this message is 1024 by 168 pixels after the int casts.
        addsWillBeRemovedMessage.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.875f), (int)(Screen.height / 6.4f));

        // Full-screen elements take the whole screen.
        mainMenuBackground.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        graphicsPopup.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        // The four main buttons share one size. On a 1920 by 1080 screen, 1920 / 1.9875 gives
        // about 966 pixels wide and 1080 / 3.9263 about 275 pixels high.
        newGameButton.pixelInset = new Rect(0, 0, Screen.width / 1.9875f, Screen.height / 3.9263f);
        hangarButton.pixelInset = new Rect(0, 0, Screen.width / 1.9875f, Screen.height / 3.9263f);
        instructionsButton.pixelInset = new Rect(0, 0, Screen.width / 1.9875f, Screen.height / 3.9263f);
        aboutUsButton.pixelInset = new Rect(0, 0, Screen.width / 1.9875f, Screen.height / 3.9263f);
        instructionsScreen.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        aboutUsScreen.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        // Both sides of the back button derive from Screen.width, so its aspect ratio does not
        // change with the screen shape. At 1920 wide it is 256 by 110 pixels.
        back.pixelInset = new Rect(0, 0, Screen.width / 7.5f, Screen.width / 17.45f);

        // The four hangar category buttons share one size. The int cast truncates only the width
        // to whole pixels.
        artilleryButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2.622f), Screen.height / 5f);
        skinsButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2.622f), Screen.height / 5f);
        healthButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2.622f), Screen.height / 5f);
        jets.pixelInset = new Rect(0, 0, (int)(Screen.width / 2.622f), Screen.height / 5f);
        artilleryBackground.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.732f), Screen.height / 1.813f);
        artilleryPrices.pixelInset = new Rect(0, 0, (int)(Screen.width / 2.823f), Screen.height / 2.857f);
        healthPrices.pixelInset = new Rect(0, 0, (int)(Screen.width / 2.823f), Screen.height / 2.857f);

        nukePurchaseButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2f), Screen.height / 10f);
        missilePurchaseButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2f), Screen.height / 10f);
        gunPurchaseButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 2f), Screen.height / 10f);

        healthBackground.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.73f), Screen.height / 1.813f);
        healthPackButton.pixelInset = new Rect(0, 0, Screen.width / 2f, (int)(Screen.height / 9.696f));
        healthBagButton.pixelInset = new Rect(0, 0, Screen.width / 2f, (int)(Screen.height / 9.696f));
        healthCartonButton.pixelInset = new Rect(0, 0, Screen.width / 2f, (int)(Screen.height / 9.696f));

        skinsPurchaseBackground.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.73f), Screen.height / 5f);
        // The three family tabs of the skin panel share one size.
        stockButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 5.68f), Screen.height / 12.8f);
        camoflaugeButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 5.68f), Screen.height / 12.8f);
        stylizedButton.pixelInset = new Rect(0, 0, (int)(Screen.width / 5.68f), Screen.height / 12.8f);
        skinsThumbnailBackground.pixelInset = new Rect(0, 0, (int)(Screen.width / 1.73f), Screen.height / 4.353f);
        // Thumbnails: stock and camouflage use width / 9.795, stylized a wider width / 7.384, and
        // all use the same height.
        stock_original.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        stock_Red.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        stock_Green.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        stock_Blue.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        camo_Desert.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        camo_Forest.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        camo_Sea.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        camo_Snow.pixelInset = new Rect(0, 0, (int)(Screen.width / 9.795f), Screen.height / 4.353f);
        style_Dark.pixelInset = new Rect(0, 0, (int)(Screen.width / 7.384f), Screen.height / 4.353f);
        style_Death.pixelInset = new Rect(0, 0, (int)(Screen.width / 7.384f), Screen.height / 4.353f);
        style_Scarlet.pixelInset = new Rect(0, 0, (int)(Screen.width / 7.384f), Screen.height / 4.353f);

        purchaseButton.pixelInset = new Rect(0, 0, Screen.width / 8.945f, Screen.height / 19.595f);
        skinPrice.pixelInset = new Rect(0, 0, Screen.width / 8f, Screen.height / 8f);
        // The up and down arrows share a size, and the left and right arrows and the jet browse
        // arrows share a taller, narrower one.
        arrowDown.pixelInset = new Rect(0, 0, Screen.width / 11.851f, Screen.height / 11.636f);
        arrowUp.pixelInset = new Rect(0, 0, Screen.width / 11.851f, Screen.height / 11.636f);
        arrowLeft.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);
        arrowRight.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);
        rightNextJet.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);
        leftNextJet.pixelInset = new Rect(0, 0, Screen.width / 17.454f, Screen.height / 7.901f);
        zoomIn.pixelInset = new Rect(0, 0, Screen.width / 18.823f, Screen.height / 14.382f);
        zoomOut.pixelInset = new Rect(0, 0, Screen.width / 18.823f, Screen.height / 14.382f);

        // Upgrade level markers, three for guns and three for missiles. SetUpgradeLevels shows
        // them and ResetUpgradeLevel hides them.
        gun_1.pixelInset = new Rect(0, 0, Screen.width / 15.0f, Screen.height / 32.0f);
        gun_2.pixelInset = new Rect(0, 0, Screen.width / 15.0f, Screen.height / 32.0f);
        gun_3.pixelInset = new Rect(0, 0, Screen.width / 15.0f, Screen.height / 32.0f);
        missile_1.pixelInset = new Rect(0, 0, Screen.width / 15.0f, Screen.height / 32.0f);
        missile_2.pixelInset = new Rect(0, 0, Screen.width / 15.0f, Screen.height / 32.0f);
        missile_3.pixelInset = new Rect(0, 0, Screen.width / 15.0f, Screen.height / 32.0f);
        achievement.pixelInset = new Rect(0, 0, Screen.width / 9.0f, Screen.height / 7.0f);
        leaderBoard.pixelInset = new Rect(0, 0, Screen.width / 9.0f, Screen.height / 7.0f);
        mogaButton.pixelInset = new Rect(0, 0, Screen.width / 5.853f, Screen.height / 12.549f);

        // The model yaw starts at 90 degrees on every scene load.
        horizontalSliderValue = 90f;
        loadingScreen.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        loading.pixelInset = new Rect(0, 0, (int)(Screen.width / 3.6363f), (int)(Screen.height / 12.307f));
        settingsButton.pixelInset = new Rect(0, 0, Screen.width / 3.853f, Screen.height / 7.549f);

        closeGame.pixelInset = new Rect(0, 0, Screen.width / 1.7328f, Screen.height / 2.77f);
        yes.pixelInset = new Rect(0, 0, Screen.width / 5.962f, Screen.height / 13.06f);
        no.pixelInset = new Rect(0, 0, Screen.width / 5.962f, Screen.height / 13.06f);
        
        // Both sides use Screen.width, so the Facebook and game services buttons are square.
        facebook.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.width / 15f);
        overlay.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        likeUs.pixelInset = new Rect(0,0,Screen.width/7.4f, Screen.height/17.78f);

        // Screen.width / 48 is integer division: on a 1920-wide screen it gives exactly 40, and a
        // 1000-wide screen gives 20.
        loggedIn.fontSize = Mathf.RoundToInt( Screen.width / 48);
        // Music loops at 0.2 volume. ToggleMusic uses 0.3 when it turns music back on.
        musicFileSource = gameObject.AddComponent<AudioSource>();
        musicFileSource.loop = true;
        musicFileSource.clip = musicFile;
        musicFileSource.volume = 0.2f;
        musicFileSource.Play();
        googleServices.pixelInset = new Rect(0, 0, Screen.width / 15f, Screen.width / 15f);


        statsScreen.pixelInset = new Rect(0,0,Screen.width/3.459f,Screen.height/3.282f);
        purchaseButtonJets.pixelInset = new Rect(0,0,Screen.width/5.9627f,Screen.height/13.0612f);
        yesJet.pixelInset = new Rect(0, 0, Screen.width / 5.9627f, Screen.height / 13.0612f);
        noJet.pixelInset = new Rect(0, 0, Screen.width / 5.9627f, Screen.height / 13.0612f);
        migPack.pixelInset = new Rect(0, 0, Screen.width / 1.2f, Screen.height / 1.333f);
        flankerPack.pixelInset = new Rect(0, 0, Screen.width / 1.2f, Screen.height / 1.333f);
        // The label scales with width: 1920 / 20.0f rounds to a font size of 96.
        jetNames.fontSize = Mathf.RoundToInt (Screen.width / 20.0f );

        coinsIcon.pixelInset = new Rect(0, 0, Screen.width / 11.8518f, Screen.height / 8.421f);
        // On a 1920-wide screen, 1920 / 26.667 is just under 72 and rounds to 72.
        numberOfCoins.fontSize = Mathf.RoundToInt(Screen.width / 26.667f);
        // The coin balance is kept in PlayerPrefs under "coins" with default 0. UpdateCoins
        // refreshes this label after each spend, and checkRewardDate adds the login rewards to the
        // same key.
        numberOfCoins.text =  ": " + PlayerPrefs.GetInt("coins", 0);

        if (stats.isInappDone == false)
        {
            int index = UnityEngine.Random.Range(0, 3);
        }

        // Applies the saved skin to the shared material. currentSkinInUse has to be a valid index
        // into planeTextureList.
        planeMaterial.SetTexture("_MainTex", planeTextureList[stats.currentSkinInUse]);
        currentSkin = stats.currentSkinInUse;

         // The controller manager is optional. Without an object of that name, the key code and
         // axis fields keep their defaults.
         mogaManagerObject = GameObject.Find("MogaControllerManager");
        if(mogaManagerObject != null)
        {
            mogaManagerScript = (Moga_ControllerManager)mogaManagerObject.GetComponent(typeof(Moga_ControllerManager));

            if (mogaManagerScript != null)
            {
                Moga_Input.RegisterMogaController();
                aButtonKeyCode = mogaManagerScript.p1ButtonA;
                bButtonKeyCode = mogaManagerScript.p1ButtonB;
                xButtonKeyCode = mogaManagerScript.p1ButtonX;
                yButtonKeyCode = mogaManagerScript.p1ButtonY;
                l1Button = mogaManagerScript.p1ButtonL1;
                r1Button = mogaManagerScript.p1ButtonR1;

                l2Axis = mogaManagerScript.p1AxisL2;
                r2Axis = mogaManagerScript.p1AxisR2;
            }

           
        }
        // The toggle texture follows the saved status. The status is then set to false, so
        // MogaMenus stays off until the settings toggle turns it on again.
        if (stats.GetMogaStatus())
        {
            mogaButton.texture = mogaTextureOn;

        }

        stats.SetMogaStatus(false);
        // Initializes the SDK first. The like button appears only when a login is already known at
        // startup.
        FBObject.GetComponent<FacebookIntegration>().CallFBInit();

        if (FBObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn())
        {
            likeUs.gameObject.SetActive(true);

        }

        // The jet panel starts on the saved jet.
        jetId = stats.slectedJetId;
        // The first child of each coin button must carry a GUIText, which shows that button's
        // price.
        coin_Gun.transform.GetChild(0).guiText.text = "" + coin_Gun_price;
        coin_Missile.transform.GetChild(0).guiText.text = "" + coin_Missile_price;
        coin_Nuke.transform.GetChild(0).guiText.text = "" + coin_Nuke_price;
        coin_healthPack.transform.GetChild(0).guiText.text = "" + coin_healthPack_price;
        coin_healthBag.transform.GetChild(0).guiText.text = "" + coin_healthBag_price;
        coin_healthCarton.transform.GetChild(0).guiText.text = "" + coin_healthCarton_price;
        coin_skin.transform.GetChild(0).guiText.text = "" + coin_skin_price;
        coin_jetPack.transform.GetChild(0).guiText.text = "" + coin_jetPack_price;

        // Children 0 to 6 are day slots and child 7 is the full-screen backing, so the strip needs
        // at least eight children.
        for (int i = 0; i < 7; i++)
        {
            rewardGuiTextures.transform.GetChild(i).guiTexture.pixelInset = new Rect(0, 0, Screen.width/7.93f, Screen.height/ 1.87f);
        }
        rewardGuiTextures.transform.GetChild(7).guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        // Slots of already collected days 3 and later get their done images, and slots 0 and 1
        // keep their own. Example: cDaysPlayed 4 puts day2[0] on slot 2 and day2[1] on slot 3.
        for(int i =0; i < PlayerPrefs.GetInt("cDaysPlayed"); i++)
        {
            if( i  == 0|| i == 1)
                continue;

            rewardGuiTextures.transform.GetChild(i).guiTexture.texture = day2[i-2];
        }
	}

    /// <summary>
    /// Coroutine that yields until the request from Start completes. A non-null error string sets
    /// netConnected to false and any other result sets it to true.
    /// </summary>
    IEnumerator checkConniction()
    {
        yield return www;

        if (www.error != null)
        {
            netConnected = false;

        }
        else
        {
            netConnected = true;

        }
    }


    // Update is called once per frame
    void Update() {
        
    }

    void OnEnable()
    {
    }
  

    /// <summary>
    /// Per-frame driver, run after every Update call of the frame. It first does the global checks
    /// (jet buttons, messaging, popups, login state) and then runs exactly one of the quit dialog
    /// or the normal menu input.
    /// </summary>
    void LateUpdate()
    {
        // The flag is consumed here: ResetJetPurchaseButton runs once and the flag is cleared, so
        // the jet buy buttons are re-checked against ownership.
        if (stats.resetJetPurchaseButton)
        {
            ResetJetPurchaseButton();
            stats.resetJetPurchaseButton = false;
        }
     
        // After a pause, registers for cloud messaging if not already registered. SetCallBacks
        // runs before Register so that the registration result reaches a handler.
        if (leftApp)
        {
            if( !GCM.IsRegistered())
        {
            GCM.Initialize();
            SetCallBacks();
            GCM.Register(SENDER_IDS,"Thunder Rider");
        }
            
            leftApp = false;
        }

        // Runs once per registration. isRegister stops repeat calls until OnApplicationPause
        // clears it.
        if(!isRegister && GCM.IsRegistered())
        {
            isRegister = true;
            GCM.GetRegistrationId();
        }
        // Until it has been shown once, the full-screen graphics popup opens and the menu is
        // parked at -100, so no menu button check matches.
        if(!stats.graphicsPopupShown)
        {
            if (!graphicsPopup.gameObject.activeSelf){
            graphicsPopup.gameObject.SetActive(true);
            menuState = -100;
            }
        }
        if(graphicsPopup.gameObject.activeSelf)
        {
            // The popup closes only on a touch after 3 seconds from scene load. Closing records
            // that it was shown, returns to state 0, or moves on to the reward overlay when a
            // reward is pending.
            if (Time.timeSinceLevelLoad > 3f && Moga_Input.touchCount > 0)
            {
                stats.graphicsPopupShown = true;
                graphicsPopup.gameObject.SetActive(false);
                menuState = 0;

                 // Saves the shown flag so that later launches skip the popup.
                 stats.SaveDataToObjectPartII();
            stats.SaveDataToFileSaveGamePartII();
                if (activateRewardClick)
                {
                    menuState = -250;
                }
            }
            
        }
        else if(menuState == -250)
        {
            // The reward overlay closes on the first touch that begins after 1 second, not on the
            // one that closed the popup, and returns the menu to state 0.
            if(Time.timeSinceLevelLoad > 1f && Moga_Input.touchCount > 0 && Moga_Input.GetTouch(0).phase == TouchPhase.Began)
            {
                menuState = 0;
                rewardGuiTextures.gameObject.SetActive(false);
                dailyRewardGuiTexture.gameObject.SetActive(false);
                activateRewardClick = false;
            }
        }
        // Once a login has completed, the login button is replaced by the logged-in label.
        if(facebook != null)
        {
        if(facebook.gameObject.activeSelf)
        {
           
            if (FBObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn())
            {
                facebook.gameObject.SetActive(false);
                loggedIn.gameObject.SetActive(true);

            }

        }
        }
        // The quit dialog is modal: while it is up, none of the normal menu input runs.
        if (isExitMenuActive)
        {
            ExitGameMenuFunction();
        }
        else
        {
            CallLateUpdateFunction();
        }
       
    }


    /// <summary>
    /// Handles the quit dialog on the Ended phase of touch 0. A tap on yes logs and quits. A tap on
    /// no cancels the quit, hides the dialog and gives input back to CallLateUpdateFunction.
    /// </summary>
    public void ExitGameMenuFunction()
    {
        #region " Mobile Specific Touch Input Buttons"
        if (Moga_Input.touchCount != 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (yes.HitTest(Moga_Input.GetTouch(0).position))
                {
                    LogScreenToGoogle("MainMenu ThunderRider_Quit");
                    Application.Quit();
                }
                if (no.HitTest(Moga_Input.GetTouch(0).position))
                {
                    Application.CancelQuit();
                    closeGameMenu.SetActive(false);
                    isExitMenuActive = false;
                }
            }
        }

        #endregion
    }
    /// <summary>
    /// Normal menu input. Each button is an independent check on the same touch 0, so a handler
    /// that changes menuState or activates guiGameObject stops later checks gated on those values
    /// in the same frame.
    /// </summary>
    public void CallLateUpdateFunction()
    {
        // Controller navigation runs only when the controller option is on and no level has been
        // chosen.
        if (stats.GetMogaStatus() && !levelSelected)
        {
            MogaMenus();
        }
        // Keeps effect and music volumes in step with the settings flags. Volume zero also serves
        // as the off marker, so a toggle runs only when the flag and the volume disagree.
        if (stats.isSoundFxOn && backSoundSource.volume <= 0)
        {
            ToggleSoundFx(true);
        }
        else if (!stats.isSoundFxOn && backSoundSource.volume > 0)
        {
            ToggleSoundFx(false);
        }
        if (stats.isMusicOn && musicFileSource.volume <= 0)
        {
            ToggleMusic(true);
        }
        else if (!stats.isMusicOn && musicFileSource.volume > 0)
        {
            ToggleMusic(false);
        }
        #region  " Moga Specific Button"
        // Escape (the Android back key) steps back one screen, or opens the quit dialog on the
        // main screen.
        if (Moga_Input.GetKeyUp(KeyCode.Escape))
        {
            // Read before the back step below enables the main buttons again.
            bool onMainScreen = newGameButton.enabled;


            // The back step runs only when mogaMenuState is not -1 (a controller screen or
            // settings), and not while the main-menu highlight is on settings (4) or achievements
            // (5).
            if ((mogaMenuState == -1 && mogaMenuItemId == 4) || mogaMenuItemId == 5)
            {
            }
            else if (mogaMenuState != -1)
            {
                BackButtonPressedMainUI();
            }
            // onMainScreen was read before the back step, so pressing back to return to the main
            // screen does not also open the quit dialog.
            if (onMainScreen)
            {
                stats.setTrailerStatus(false);
                closeGameMenu.gameObject.SetActive(true);
                isExitMenuActive = true;

            }

        }
        TouchDetection();
        TouchDrag();

        // On the settings screen (-2), a tap on the controller button flips the saved controller
        // status and its texture and saves to file right away.
        if (Moga_Input.touchCount > 0)
{
    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == -2)
    {
        if (mogaButton.HitTest(Moga_Input.GetTouch(0).position) )
        {   // if moga is on on touch
            if (stats.GetMogaStatus())
            {
                mogaButton.texture = mogaTextureOff;
                stats.SetMogaStatus(false);
                stats.SaveDataToFile();
            }
            else if (!stats.GetMogaStatus())
            {
                mogaButton.texture = mogaTextureOn;
                stats.SetMogaStatus(true);
                stats.SaveDataToFile();
            }
        }

    }
}

        #endregion


        #region  " Mobile Specific Touch Input Buttons"
        // With the settings object hidden, a main-screen tap on leaderboard or achievements opens
        // the game services UI, or only starts sign-in when no one is signed in.
        if (guiGameObject != null)
        {
            if (!guiGameObject.activeSelf)
            {
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                    {
                        if (leaderBoard.HitTest(Moga_Input.GetTouch(0).position))
                        {
                            PressLeaderBoardButton();
                        }
                    }
                }
            }
        }
        if (guiGameObject != null)
        {
            if (!guiGameObject.activeSelf)
            {
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                    {
                        if (achievement.HitTest(Moga_Input.GetTouch(0).position))
                        {
                            PressAchievementButton();
                        }
                    }
                }
            }
        }

        //settings
        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
            {
               
                // Manual hit test. The button's transform position is in viewport units and is
                // converted to screen pixels through currentCamera, and the box extends by the
                // inset width to the right and the inset height up. Example: position (0.1, 0.8)
                // on 1920 by 1080 gives a box from (192, 864) that is about 498 by 143 pixels,
                // with the edges excluded.
                if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(settingsButton.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(settingsButton.transform.position).x + settingsButton.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(settingsButton.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(settingsButton.transform.position).y + settingsButton.pixelInset.height)
                            {


                                // Opening settings by touch also sets the controller state to -2,
                                // so that both the controller back key and BackButtonPressedMainUI
                                // save and close the settings GUI.
                                mogaMenuState = -2;
                                mogaMenuItemId = -1;
                                SettingsButtonPressed();
                                guiGameObject.SetActive(true);
                                // The settings script is enabled together with its GUI object and
                                // disabled again on the way back.
                                gameObject.GetComponent<MainMenuSettingsScript>().enabled = true;
                                
                            } // button down
                        }
                    }
                } //button right
            } // phase ended
        } // touch 0

        if (guiGameObject != null)
        {
            if (!guiGameObject.activeSelf)
            {
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                    {

                        // Same box test as the settings button, against the new game button.
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(newGameButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(newGameButton.transform.position).x + newGameButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(newGameButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(newGameButton.transform.position).y + newGameButton.pixelInset.height)
                                    {
                                        OpenNewGameMenu();

                                        //go to Level selection menu                                            

                                    } // button down
                                } // button right
                            }
                        }
                    } // phase ended
                } // touch 0
            }
        }


        if (Moga_Input.touchCount > 0)
        {
            // googleServices is enabled only on the main screen, because every other screen
            // disables it. The inner phase check repeats the outer one.
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && googleServices.enabled)
            {
                if (googleServices.HitTest(Moga_Input.GetTouch(0).position))
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        LogScreenToGoogle("MainMenu Settings LoginToGoogleServicesClicked");
                        gameServicesManager.getInstance().authenticateUser();
                    }
                }
            }
        }

        // The like button needs a known login to be visible, and it is guarded by liked, which
        // OpenFacebookPage sets once it finishes.
        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
            {
                if (likeUs.HitTest(Moga_Input.GetTouch(0).position))
                {
                    if (!liked)
                    {
                        StartCoroutine(OpenFacebookPage());
                    }
                }
            }
        }


        // With no session, a tap on the login button covers the screen with the overlay and starts
        // the login. With a session, the tap does nothing.
        if (menuState == 0)
        {
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    if (facebook.HitTest(Moga_Input.GetTouch(0).position))
                    {
                        if (!FBObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn())
                        {
                            overlay.gameObject.SetActive(true);
                            FBObject.GetComponent<FacebookIntegration>().CallFBLogin();
                        }
                    }
                }
            }
        }
        //instructions
        if (guiGameObject != null)
        {
            if (!guiGameObject.activeSelf)
            {
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                    {

                        // Same box test against the instructions button.
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).x + instructionsButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(instructionsButton.transform.position).y + instructionsButton.pixelInset.height)
                                    {
                                        InstructionsButtonPressed();

                                    } // button down
                                }
                            } 
                        } //button right
                    } // phase ended
                } // touch 0
            }
        }

        //aboutUsButton
        if (guiGameObject != null)
        {
            if (!guiGameObject.activeSelf)
            {


                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                    {

                        // Same box test against the about button.
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).x + aboutUsButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(aboutUsButton.transform.position).y + aboutUsButton.pixelInset.height)
                                    {
                                        AboutUsButtonPressed();
                                    } // button down
                                }
                            }
                        } //button right
                    } // phase ended
                } // touch 0
            }
        }
        //Hangar Button 
        if (guiGameObject != null)
        {
            if (!guiGameObject.activeSelf)
            {
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 0)
                    {

                        // Same box test against the hangar button. A hit switches to the hangar
                        // camera, so later checks in this frame that use currentCamera convert
                        // through hangarCam.
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(hangarButton.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(hangarButton.transform.position).x + hangarButton.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(hangarButton.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(hangarButton.transform.position).y + hangarButton.pixelInset.height)
                                    {
                                        HangarButtonPressed();
                                        //go to Hangar
                                    } // button down
                                }
                            }
                        } //button right
                    } // phase ended
                } // touch 0
            }
        }
        //backbutton
        if (Moga_Input.touchCount > 0)
        {
            // Back is tested on every screen except the main one. Its box uses the width-based
            // inset set in Start.
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState != 0)
            {
                if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(back.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(back.transform.position).x + back.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(back.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(back.transform.position).y + back.pixelInset.height)
                            {
                                BackButtonPressedMainUI();
                            } // button down
                        }
                    }
                } //button right
            } // phase ended
        } // touch 0
        #endregion
        // Hangar input runs last, after the generic buttons, and only while the hangar is open.
        if (menuState == 4)
        {
            Hangar();

        }
    }

    /// <summary>
    /// Per-frame hangar logic, called only when menuState is 4. It refreshes the upgrade markers if
    /// flagged, applies the slider yaw, shows the top buttons when no panel is open, then handles
    /// touches for rotation, panel buttons, skin previews and purchases, grouped by hangarState.
    /// </summary>
    void Hangar()
    {
        mogaButton.enabled = false;

        if (resetUpgradePurchases)
        {
            SetUpgradeLevels();

        }
        

        // The yaw is written as an absolute value every frame, so the slider (and the stick that
        // feeds it) is the only thing that turns the model.
        JF_17.transform.eulerAngles = new Vector3(0, horizontalSliderValue, 0);
        // Cached before the arrow checks so that the pitch limits use this frame's angle.
        hangarCamRotation = pivot.GetChild(0).eulerAngles;



        if (hangarState == 0)
        {
            artilleryButton.gameObject.SetActive(true);
            healthButton.gameObject.SetActive(true);
            // The skins button is only switched on when the selected jet is id 0. For other jets
            // it stays as it was, and resetHangar hides it when the hangar closes.
            if (stats.slectedJetId == 0)
            {
                skinsButton.gameObject.SetActive(true);
            }
            jets.gameObject.SetActive(true);
            ToggleRotationButtons(true);
        }
        // The ads message shows only at the top hangar level and is hidden as soon as a panel
        // opens.
        if (hangarState == 0 && menuState == 4)
        {
            addsWillBeRemovedMessage.gameObject.SetActive(true);

        }
        else
        {
            addsWillBeRemovedMessage.gameObject.SetActive(false);

        }
       

#region "touch Events"

        if (Moga_Input.touchCount > 0)
        {
            Touch touch = Moga_Input.GetTouch(0);

            // The arrows act while the touch is held still (Stationary phase), so holding an arrow
            // turns the pivot one degree per frame: left yaws +1 and right yaws -1.
            if (touch.phase == TouchPhase.Stationary && menuState == 4)
            {
                if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).x + arrowLeft.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowLeft.transform.position).y + arrowLeft.pixelInset.height)
                            {
                                pivot.transform.Rotate(new Vector3(0, 1f, 0));
                            }
                        }
                    }
                }
            }
        }
        if (Moga_Input.touchCount > 0)
        {
            Touch touch = Moga_Input.GetTouch(0);

            if (touch.phase == TouchPhase.Stationary && menuState == 4)
            {
                if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowRight.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowRight.transform.position).x + arrowRight.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowRight.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowRight.transform.position).y + arrowRight.pixelInset.height)
                            {
                                pivot.transform.Rotate(new Vector3(0, -1f, 0));
                            }
                        }
                    }
                }
            }
        }

        // Up and down use the same held-touch rule but go through the pitch-limited handlers.
        if (Moga_Input.touchCount > 0)
        {
            Touch touch = Moga_Input.GetTouch(0);

            if (touch.phase == TouchPhase.Stationary && menuState == 4)
            {
                if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowUp.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowUp.transform.position).x + arrowUp.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowUp.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowUp.transform.position).y + arrowUp.pixelInset.height)
                            {
                                UpArrowPressed();
                            }
                        }
                    }
                }
            }
        }

        if (Moga_Input.touchCount > 0)
        {
            Touch touch = Moga_Input.GetTouch(0);

            if (touch.phase == TouchPhase.Stationary && menuState == 4)
            {
                if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(arrowDown.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(arrowDown.transform.position).x + arrowDown.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(arrowDown.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(arrowDown.transform.position).y + arrowDown.pixelInset.height)
                            {
                                DownArrowPressed();
                            }
                        }
                    }
                }
            }
        }
        // Keyboard key 1 opens the artillery panel with only its background, prices and the nuke
        // button.
        if (Moga_Input.GetKeyUp("1"))
        {
            restartHangar();
            hangarState = 1;
            artilleryBackground.gameObject.SetActive(true);
            artilleryPrices.gameObject.SetActive(true);
            nukePurchaseButton.gameObject.SetActive(true);
        }
        if (Moga_Input.touchCount > 0)
        {
            // Category buttons react on Began rather than Ended, and they are ignored while the
            // jet panel (hangarState 5) is open.
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4 && hangarState != 5)
            {
                if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(artilleryButton.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(artilleryButton.transform.position).x + artilleryButton.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(artilleryButton.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(artilleryButton.transform.position).y + artilleryButton.pixelInset.height)
                            {
                                ArtilleryButtonPressed();
                            }
                        }
                    }
                }
            }
        }

        if (Moga_Input.touchCount > 0)
        {
            // Also requires the jets button to be active, since JetsButtonPressed hides it while
            // the jet panel is open.
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4 && jets.gameObject.activeSelf)
            {
                if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(jets.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(jets.transform.position).x + jets.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(jets.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(jets.transform.position).y + jets.pixelInset.height)
                            {
                                JetsButtonPressed();
                            }
                        }
                    }
                }
            }
        }

        if (Moga_Input.touchCount > 0)
        {
            // Also requires the skins button to be active, which happens only for jet id 0.
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4 && hangarState != 5 && skinsButton.gameObject.activeSelf )
            {
                if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(skinsButton.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(skinsButton.transform.position).x + skinsButton.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(skinsButton.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(skinsButton.transform.position).y + skinsButton.pixelInset.height)
                            {
                                SkinsButtonPressed();
                            }
                        }
                    }
                }
            }
        }

        if (Moga_Input.touchCount > 0)
        {
            if (Moga_Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4 && hangarState != 5)
            {
                if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthButton.transform.position).x)
                {
                    if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthButton.transform.position).x + healthButton.pixelInset.width)
                    {
                        if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthButton.transform.position).y)
                        {
                            if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthButton.transform.position).y + healthButton.pixelInset.height)
                            {
                                HealthButtonPressed();
                            }
                        }
                    }
                }
            }
        }

        // Skin panel: the family tabs react on Began, the thumbnails and buy buttons on Ended.
        if (hangarState == 2)
        {
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4)
                {
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stockButton.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stockButton.transform.position).x + stockButton.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stockButton.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stockButton.transform.position).y + stockButton.pixelInset.height)
                                {
                                    StockButtonPressed();
                                }
                            }
                        }
                    }
                }
            }


            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4)
                {
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(camoflaugeButton.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(camoflaugeButton.transform.position).x + camoflaugeButton.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(camoflaugeButton.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(camoflaugeButton.transform.position).y + camoflaugeButton.pixelInset.height)
                                {
                                    CamouflageButtonPressed();

                                }
                            }
                        }
                    }
                }
            }
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Began && menuState == 4)
                {
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stylizedButton.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stylizedButton.transform.position).x + stylizedButton.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stylizedButton.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stylizedButton.transform.position).y + stylizedButton.pixelInset.height)
                                {
                                    StylizedButtonPressed();

                                }
                            }
                        }
                    }
                }
            }
            // Coin purchase of the open skin family. The sound plays on any hit, but the purchase,
            // the subtraction and hiding the buy buttons happen only when the balance covers
            // coin_skin_price. Example: 500 coins with a price of 300 leaves 200. Stock (skinState
            // 1) and owned families buy nothing.
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4 && skinState > 0)
                {
                    // This HitTest overload takes the hangar camera, unlike the manual box tests
                    // used for most buttons.
                    if (coin_skin.HitTest(Moga_Input.GetTouch(0).position,currentCamera))
                    {
                        if (coin_skin.gameObject.activeSelf)
                        {
                            purchaseSource.Play();
                            if (skinState == 2 && !stats.isCamoflaugePurchased)
                            {
                                //Purchase Code for Camoflauge
                                LogScreenToGoogle("CoinPurchaseClicked skin_Camouflage");
                                if (PlayerPrefs.GetInt("coins") >= coin_skin_price)
                                {
                                    stats.PurchaseProductWithCoins("skin_camouflage");
                                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_skin_price);
                                    PlayerPrefs.Save();
                                    coin_skin.gameObject.SetActive(false);
                                    purchaseButton.gameObject.SetActive(false);
                                    UpdateCoins();
                                }
                            }
                            else if (skinState == 3 && !stats.isStylizedPurchased)
                            {
                                //Purchase Code for Stylized
                                LogScreenToGoogle("CoinPurchaseClicked skin_Stylized");
                                if (PlayerPrefs.GetInt("coins") >= coin_skin_price)
                                {
                                    stats.PurchaseProductWithCoins("skin_stylized");
                                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_skin_price);
                                    PlayerPrefs.Save();
                                    coin_skin.gameObject.SetActive(false);
                                    purchaseButton.gameObject.SetActive(false);
                                    UpdateCoins();
                                }
                            }
                        }
                    }
                }
            }
            // Paid purchase of the open skin family through stats.PurchaseProduct. For stock or an
            // owned family nothing is bought, though the sound still plays.
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4 && skinState > 0)
                {
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(purchaseButton.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(purchaseButton.transform.position).x + purchaseButton.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(purchaseButton.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(purchaseButton.transform.position).y + purchaseButton.pixelInset.height)
                                {
                                    purchaseSource.Play();
                                    if (skinState == 2 && !stats.isCamoflaugePurchased)
                                    {
                                        LogScreenToGoogle("PurchaseClicked skin_Camouflage");
                                        stats.PurchaseProduct("skin_camouflage");
                                    }
                                    else if (skinState == 3 && !stats.isStylizedPurchased)
                                    {
                                        LogScreenToGoogle("PurchaseClicked skin_Stylized");
                                        stats.PurchaseProduct("skin_stylized");
                                    }

                                }
                            }
                        }
                    }
                }
            }
            // Thumbnail taps only preview a skin: setPlaneTexture changes the material and
            // currentSkin, and ChangeSkin decides on the way back whether the skin is kept.
            if (skinState == 1) // stock
            {
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stock_original.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stock_original.transform.position).x + stock_original.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stock_original.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stock_original.transform.position).y + stock_original.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(0);

                                    }
                                }
                            }
                        }
                    }
                }
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stock_Red.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stock_Red.transform.position).x + stock_Red.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stock_Red.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stock_Red.transform.position).y + stock_Red.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(1);

                                    }
                                }
                            }
                        }
                    }
                }
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stock_Green.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stock_Green.transform.position).x + stock_Green.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stock_Green.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stock_Green.transform.position).y + stock_Green.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(2);

                                    }
                                }
                            }
                        }
                    }
                }
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(stock_Blue.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(stock_Blue.transform.position).x + stock_Blue.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(stock_Blue.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(stock_Blue.transform.position).y + stock_Blue.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(3);

                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Camouflage thumbnails preview skin ids 4 to 7, which ChangeSkin keeps only when
            // camouflage is owned.
            if (skinState == 2) // Camoflauge
            {

                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(camo_Desert.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(camo_Desert.transform.position).x + camo_Desert.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(camo_Desert.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(camo_Desert.transform.position).y + camo_Desert.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(4);

                                    }
                                }
                            }
                        }
                    }
                }
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(camo_Forest.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(camo_Forest.transform.position).x + camo_Forest.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(camo_Forest.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(camo_Forest.transform.position).y + camo_Forest.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(5);

                                    }
                                }
                            }
                        }
                    }
                }
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(camo_Sea.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(camo_Sea.transform.position).x + camo_Sea.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(camo_Sea.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(camo_Sea.transform.position).y + camo_Sea.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(6);

                                    }
                                }
                            }
                        }
                    }
                }
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(camo_Snow.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(camo_Snow.transform.position).x + camo_Snow.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(camo_Snow.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(camo_Snow.transform.position).y + camo_Snow.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(7);

                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Stylized thumbnails preview skin ids 8 to 10, which ChangeSkin keeps only when
            // stylized is owned.
            if (skinState == 3) // Stylized
            {
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(style_Dark.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(style_Dark.transform.position).x + style_Dark.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(style_Dark.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(style_Dark.transform.position).y + style_Dark.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(8);
                                    }
                                }
                            }
                        }
                    }
                }
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(style_Death.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(style_Death.transform.position).x + style_Death.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(style_Death.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(style_Death.transform.position).y + style_Death.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(9);

                                    }
                                }
                            }
                        }
                    }
                }
                if (Moga_Input.touchCount > 0)
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                    {
                        if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(style_Scarlet.transform.position).x)
                        {
                            if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(style_Scarlet.transform.position).x + style_Scarlet.pixelInset.width)
                            {
                                if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(style_Scarlet.transform.position).y)
                                {
                                    if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(style_Scarlet.transform.position).y + style_Scarlet.pixelInset.height)
                                    {
                                        clickSource.Play();
                                        setPlaneTexture(10);

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Health panel: each of the three items has a coin button and a paid button, and all act
        // on the Ended phase.
        if (hangarState == 3)
        {
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (coin_healthPack.HitTest(Moga_Input.GetTouch(0).position,currentCamera))
                    {
                        if (coin_healthPack.gameObject.activeSelf)
                        {
                            purchaseSource.Play();
                            LogScreenToGoogle("CoinPurchaseClicked HealthPack");
                            // The coin path buys only when the balance covers the price. The
                            // amount is read, subtracted and saved in PlayerPrefs, then the label
                            // is refreshed.
                            if (PlayerPrefs.GetInt("coins") >= coin_healthPack_price)
                            {
                                stats.PurchaseProductWithCoins("healthpack");
                                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_healthPack_price);
                                PlayerPrefs.Save();
                                UpdateCoins();
                            }
                        }
                    }
                }
            }
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).x + healthPackButton.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthPackButton.transform.position).y + healthPackButton.pixelInset.height)
                                {
                                    purchaseSource.Play();
                                    LogScreenToGoogle("PurchaseClicked HealthPack");
                                    stats.PurchaseProduct("healthpack");
                                }
                            }
                        }
                    }
                }
            }
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (coin_healthBag.HitTest(Moga_Input.GetTouch(0).position,currentCamera) )
                    {
                        if (coin_healthBag.gameObject.activeSelf)
                        {
                            purchaseSource.Play();
                            LogScreenToGoogle("CoinPurchaseClicked HealthBag");
                            if (PlayerPrefs.GetInt("coins") >= coin_healthBag_price)
                            {
                                stats.PurchaseProductWithCoins("healthbag");
                                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_healthBag_price);
                                PlayerPrefs.Save();
                                UpdateCoins();
                            }
                        }
                    }
                }
            }
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).x + healthBagButton.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthBagButton.transform.position).y + healthBagButton.pixelInset.height)
                                {
                                    purchaseSource.Play();
                                    LogScreenToGoogle("PurchaseClicked HealthBag");
                                    stats.PurchaseProduct("healthbag");
                                }
                            }
                        }
                    }
                }
            }
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (coin_healthCarton.HitTest(Moga_Input.GetTouch(0).position,currentCamera))
                    {
                        if (coin_healthCarton.gameObject.activeSelf)
                        {
                            purchaseSource.Play();
                            LogScreenToGoogle("CoinPurchaseClicked HealthCarton");
                            if (PlayerPrefs.GetInt("coins") >= coin_healthCarton_price)
                            {
                                stats.PurchaseProductWithCoins("healthcarton");
                                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_healthCarton_price);
                                PlayerPrefs.Save();
                                UpdateCoins();
                            }
                        }
                    }
                }
            }
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).x + healthCartonButton.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(healthCartonButton.transform.position).y + healthCartonButton.pixelInset.height)
                                {
                                    purchaseSource.Play();
                                    LogScreenToGoogle("PurchaseClicked HealthCarton");
                                    stats.PurchaseProduct("healthcarton");
                                }
                            }
                        }
                    }
                }
            }
        }
        // Artillery panel: the nuke, missile and gun purchases, each with a coin path and a paid
        // path.
        if (hangarState == 1)
        {
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (coin_Nuke.HitTest(Moga_Input.GetTouch(0).position,currentCamera))
                    {
                        if (coin_Nuke.gameObject.activeSelf)
                        {
                            purchaseSource.Play();
                            LogScreenToGoogle("CoinPurchaseClicked Nuke");
                            if (PlayerPrefs.GetInt("coins") >= coin_Nuke_price)
                            {
                                stats.PurchaseProductWithCoins("nuke");
                                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Nuke_price);
                                PlayerPrefs.Save();
                                UpdateCoins();
                            }
                        }
                    }
                }
            }

            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (Moga_Input.GetTouch(0).position.x > currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).x)
                    {
                        if (Moga_Input.GetTouch(0).position.x < currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).x + nukePurchaseButton.pixelInset.width)
                        {
                            if (Moga_Input.GetTouch(0).position.y > currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).y)
                            {
                                if (Moga_Input.GetTouch(0).position.y < currentCamera.ViewportToScreenPoint(nukePurchaseButton.transform.position).y + nukePurchaseButton.pixelInset.height)
                                {
                                    purchaseSource.Play();
                                    LogScreenToGoogle("PurchaseClicked Nuke");
                                    stats.PurchaseProduct("nuke");
                                }
                            }
                        }
                    }
                }
            }
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    // The missile tier follows missileUpgradeLevel: 0 buys missile_1, 1 buys
                    // missile_2 and 2 buys missile_3, while 3 matches no branch.
                    // resetUpgradePurchases is set before the branch so that the markers are
                    // refreshed on the next frame either way.
                    if (coin_Missile.HitTest(Moga_Input.GetTouch(0).position,currentCamera) )
                    {
                             if (coin_Missile.gameObject.activeSelf)
                        {
                            purchaseSource.Play();
                            resetUpgradePurchases = true;
                            if (stats.missileUpgradeLevel == 0)
                            {
                                LogScreenToGoogle("CoinPurchaseClicked Missile_Level_1");
                                if (PlayerPrefs.GetInt("coins") >= coin_Missile_price)
                                {
                                    stats.PurchaseProductWithCoins("missile_1");
                                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Missile_price);
                                    PlayerPrefs.Save();
                                    UpdateCoins();
                                }
                            }
                            else if (stats.missileUpgradeLevel == 1)
                            {
                                LogScreenToGoogle("CoinPurchaseClicked Missile_Level_2");
                                if (PlayerPrefs.GetInt("coins") >= coin_Missile_price)
                                {
                                    stats.PurchaseProductWithCoins("missile_2");
                                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Missile_price);
                                    PlayerPrefs.Save();
                                    UpdateCoins();
                                }
                            }
                            else if (stats.missileUpgradeLevel == 2)
                            {
                                LogScreenToGoogle("CoinPurchaseClicked Missile_Level_3");
                                if (PlayerPrefs.GetInt("coins") >= coin_Missile_price)
                                {
                                    stats.PurchaseProductWithCoins("missile_3");
                                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Missile_price);
                                    PlayerPrefs.Save();
                                    UpdateCoins();
                                }
                            }
                        }
                 
                    }
                }
            }
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    // Paid missile tier, chosen with the same level-to-product mapping as the coin
                    // path.
                    if (missilePurchaseButton.HitTest(Moga_Input.GetTouch(0).position,currentCamera) )
                    {
                        purchaseSource.Play();
                        resetUpgradePurchases = true;
                        if (stats.missileUpgradeLevel == 0)
                        {
                            LogScreenToGoogle("PurchaseClicked Missile_Level_1");
                                stats.PurchaseProduct("missile_1");
                        }
                        else if (stats.missileUpgradeLevel == 1)
                        {
                            LogScreenToGoogle("PurchaseClicked Missile_Level_2");
                                stats.PurchaseProduct("missile_2");
                        }
                        else if (stats.missileUpgradeLevel == 2)
                        {
                            LogScreenToGoogle("PurchaseClicked Missile_Level_3");
                                stats.PurchaseProduct("missile_3");
                        }
                    }
                }
            }
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    if (coin_Gun.HitTest(Moga_Input.GetTouch(0).position,currentCamera) )
                    {
                        if (coin_Gun.gameObject.activeSelf)
                        {
                            purchaseSource.Play();

                            // Gun tiers start at level 1: level 1 buys machinegun_2 and level 2
                            // buys machinegun_3, and any other level buys nothing although the
                            // sound plays.
                            if (stats.gunUpdgradeLevel == 1)
                            {
                               
                                LogScreenToGoogle("CoinPurchaseClicked MachineGun_Level_2");
                                if (PlayerPrefs.GetInt("coins") >= coin_Gun_price)
                                {
                                    stats.PurchaseProductWithCoins("machinegun_2");
                                    Debug.Log(" purchasing Machine_gun_2 ");
                                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Gun_price);
                                    PlayerPrefs.Save();
                                    UpdateCoins();
                                }
                            }
                            else if (stats.gunUpdgradeLevel == 2)
                            {
                                
                                LogScreenToGoogle("CoinPurchaseClicked MachineGun_Level_3");
                                if (PlayerPrefs.GetInt("coins") >= coin_Gun_price)
                                {
                                    stats.PurchaseProductWithCoins("machinegun_3");
                                    Debug.Log(" purchasing Machine_gun_3 ");
                                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_Gun_price);
                                    PlayerPrefs.Save();
                                    UpdateCoins();
                                }
                            }

                            Debug.Log(" purchasing Machine_gun_   " + stats.gunUpdgradeLevel);
                            resetUpgradePurchases = true;
                        }
                       
                    }
                }
            }
                
           
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended && menuState == 4)
                {
                    // Paid gun tier, with the same level-to-product mapping as the coin path.
                    if (gunPurchaseButton.HitTest(Moga_Input.GetTouch(0).position,currentCamera))
                    {
                        purchaseSource.Play();
                        resetUpgradePurchases = true;
                        if (stats.gunUpdgradeLevel == 1)
                        {
                            LogScreenToGoogle("PurchaseClicked MachineGun_Level_2");
                                stats.PurchaseProduct("machinegun_2");
                        }
                        else if (stats.gunUpdgradeLevel == 2)
                        {
                            LogScreenToGoogle("PurchaseClicked MachineGun_Level_3");
                            stats.PurchaseProduct("machinegun_3");
                        }
                    }
                }
            }
       
        }
        // Jet browser. The arrows step jetId through newJets with wraparound, swap the stats image
        // and the model, and show the buy buttons only for unowned packs. Ids 0 to 3 and 12 need
        // no pack, 4 to 7 need jet pack 2 and 8 to 11 need jet pack 3.
        if (hangarState == 5)
        {
            // Browsing is blocked while the confirmation buttons are showing.
            if (Moga_Input.touchCount > 0 && !yesJet.gameObject.activeSelf)
            {
                if (rightNextJet.HitTest(Moga_Input.GetTouch(0).position) )
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        jetId++;
                        // Stepping past the last model wraps to id 0. Example: with 13 models, id
                        // 12 steps to 13, which becomes 0.
                        if (jetId == newJets.Length)
                        {
                            jetId = 0;
                        }
                        statsScreen.texture = statsScreenTexture[jetId];
                        if (jetId >= 0 && jetId <= 3 || jetId == 12)
                        {
                            purchaseButtonJets.gameObject.SetActive(false);
                            coin_jetPack.gameObject.SetActive(false);
                        }
                        else if (jetId >= 4 && jetId <= 7)
                        {
                            if (!stats.isJetPack_2_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                                coin_jetPack.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                                coin_jetPack.gameObject.SetActive(false);
                            }
                        }
                        else if (jetId >= 8 && jetId <= 11)
                        {
                            if (!stats.isJetPack_3_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                                coin_jetPack.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                                coin_jetPack.gameObject.SetActive(false);
                            }
                        }
                        ShowSelectedJet(jetId);


                    }
                }
                if (leftNextJet.HitTest(Moga_Input.GetTouch(0).position) )
                {
                    if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        jetId--;
                        // Stepping below id 0 wraps to the last model.
                        if (jetId < 0)
                        {
                            jetId = newJets.Length - 1;
                        }
                        if (jetId >= 0 && jetId <= 3)
                        {
                            purchaseButtonJets.gameObject.SetActive(false);
                            coin_jetPack.gameObject.SetActive(false);
                        }
                        else if (jetId >= 4 && jetId <= 7)
                        {
                            if (!stats.isJetPack_2_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                                coin_jetPack.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                                coin_jetPack.gameObject.SetActive(false);
                            }
                        }
                        else if (jetId >= 8 && jetId <= 11)
                        {
                            if (!stats.isJetPack_3_Purchased)
                            {
                                purchaseButtonJets.gameObject.SetActive(true);
                                coin_jetPack.gameObject.SetActive(true);
                            }
                            else
                            {
                                purchaseButtonJets.gameObject.SetActive(false);
                                coin_jetPack.gameObject.SetActive(false);
                            }
                        }
                        statsScreen.texture = statsScreenTexture[jetId];
                        ShowSelectedJet(jetId);


                    }
                }

            }
            // Coin purchase of the pack that covers the shown jet: jets 4 to 7 buy the first pack
            // and 8 to 11 the second, each only when the balance covers coin_jetPack_price. The
            // log entry is written even when coins are short.
            if (Moga_Input.touchCount > 0)
            {
                if (coin_jetPack.gameObject.activeSelf)
                {
                    if (coin_jetPack.HitTest(Moga_Input.GetTouch(0).position))
                    {
                        if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            if (coin_jetPack.gameObject.activeSelf){
                                if (jetId >= 4 && jetId <= 7)
                                {
                                    if (PlayerPrefs.GetInt("coins") >= coin_jetPack_price)
                                    {
                                        stats.PurchaseProductWithCoins("mig_pack_1");
                                        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_jetPack_price);
                                        PlayerPrefs.Save();
                                        UpdateCoins();
                                    }
                                    LogScreenToGoogle("CoinMainMenu_Purchase_MigPack");
                                }
                                else if (jetId >= 8 && jetId <= 11)
                                {
                                    if (PlayerPrefs.GetInt("coins") >= coin_jetPack_price)
                                    {
                                        stats.PurchaseProductWithCoins("flanker_pack_1");
                                        PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - coin_jetPack_price);
                                        PlayerPrefs.Save();
                                        UpdateCoins();
                                    }
                                    LogScreenToGoogle("CoinMainMenu_Purchase_FlankerPack");
                                }
                            }
                        }
                    }
                }
                // The paid button only opens the confirmation panel for the matching pack. The
                // purchase itself happens on yes.
                if (purchaseButtonJets.gameObject.activeSelf)
                {
                    if (purchaseButtonJets.HitTest(Moga_Input.GetTouch(0).position))
                    {
                        if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            if (jetId >= 4 && jetId <= 7)
                            {
                                migPack.gameObject.SetActive(true);
                                yesJet.gameObject.SetActive(true);
                                noJet.gameObject.SetActive(true);
                            }
                            else if (jetId >= 8 && jetId <= 11)
                            {
                                flankerPack.gameObject.SetActive(true);
                                yesJet.gameObject.SetActive(true);
                                noJet.gameObject.SetActive(true);

                            }
                        }
                    }

                }
                // Yes starts the paid purchase of the pack for the shown jet and closes the whole
                // confirmation panel.
                if (yesJet.gameObject.activeSelf)
                {
                    if (yesJet.HitTest(Moga_Input.GetTouch(0).position))
                    {
                        if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            if (jetId >= 4 && jetId <= 7)
                            {
                                stats.PurchaseProduct("mig_pack_1");
                                migPack.gameObject.SetActive(false);
                                flankerPack.gameObject.SetActive(false);
                                yesJet.gameObject.SetActive(false);
                                noJet.gameObject.SetActive(false);
                                LogScreenToGoogle("MainMenu_Purchase_MigPack");
                            }
                            else if (jetId >= 8 && jetId <= 11)
                            {
                                stats.PurchaseProduct("flanker_pack_1");
                                migPack.gameObject.SetActive(false);
                                flankerPack.gameObject.SetActive(false);
                                yesJet.gameObject.SetActive(false);
                                noJet.gameObject.SetActive(false);
                                LogScreenToGoogle("MainMenu_Purchase_FlankerPack");
                            }
                            // Ends the hangar handling for this frame right after the paid
                            // purchase starts.
                            return;
                        }
                    }
                }
                // No closes the confirmation panel without buying, which also unblocks browsing.
                if (noJet.gameObject.activeSelf)
                {
                    if (noJet.HitTest(Moga_Input.GetTouch(0).position))
                    {
                        if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
                        {
                            migPack.gameObject.SetActive(false);
                            flankerPack.gameObject.SetActive(false);
                            yesJet.gameObject.SetActive(false);
                            noJet.gameObject.SetActive(false);

                        }
                    }
                }
            }


        }
#endregion

    }

    /// <summary>
    /// Shows or hides all four camera arrows together.
    /// </summary>
    void ToggleRotationButtons(bool state)
    {
        arrowUp.gameObject.SetActive(state);
        arrowRight.gameObject.SetActive(state);
        arrowLeft.gameObject.SetActive(state);
        arrowDown.gameObject.SetActive(state);
    }

    /// <summary>
    /// Closes every hangar panel and also hides the four top buttons, for leaving the hangar.
    /// restartHangar alone leaves the top buttons as they are.
    /// </summary>
    void resetHangar()
    {
        hangarState = 0;
        artilleryButton.gameObject.SetActive(false);
        healthButton.gameObject.SetActive(false);
        skinsButton.gameObject.SetActive(false);
        jets.gameObject.SetActive(false);
        //close the other panels
        restartHangar();
    }

    /// <summary>
    /// Returns the hangar to no open panel by hiding every artillery, health and skin-tab control,
    /// then clears the upgrade markers and the skin thumbnails. Each panel opener calls it first so
    /// that only one panel is visible.
    /// </summary>
    void restartHangar()
    {
        hangarState = 0;
        skinState = 0;
        artilleryBackground.gameObject.SetActive(false);
        artilleryPrices.gameObject.SetActive(false);
        healthPrices.gameObject.SetActive(false);
        nukePurchaseButton.gameObject.SetActive(false);
        coin_Nuke.gameObject.SetActive(false);
        missilePurchaseButton.gameObject.SetActive(false);
        coin_Missile.gameObject.SetActive(false);
        gunPurchaseButton.gameObject.SetActive(false);
        coin_Gun.gameObject.SetActive(false);
        gunPurchaseButton.gameObject.SetActive(false);
        missilePurchaseButton.gameObject.SetActive(false);
        coin_Missile.gameObject.SetActive(false);
        healthBackground.gameObject.SetActive(false);
        healthPackButton.gameObject.SetActive(false);
        coin_healthPack.gameObject.SetActive(false);
        healthBagButton.gameObject.SetActive(false);
        coin_healthBag.gameObject.SetActive(false);
        healthCartonButton.gameObject.SetActive(false);
        coin_healthCarton.gameObject.SetActive(false);
        skinsPurchaseBackground.gameObject.SetActive(false);
        stockButton.gameObject.SetActive(false);
        camoflaugeButton.gameObject.SetActive(false);
        stylizedButton.gameObject.SetActive(false);
        ResetUpgradeLevel();
        restartSkins();
    }

    /// <summary>
    /// Hides every thumbnail and skin buy control and sets skinState back to 0, leaving the family
    /// tabs visible.
    /// </summary>
    void restartSkins()
    {
        skinState = 0;
        skinsThumbnailBackground.gameObject.SetActive(false);
        stock_original.gameObject.SetActive(false);
        stock_Red.gameObject.SetActive(false);
        stock_Green.gameObject.SetActive(false);
        stock_Blue.gameObject.SetActive(false);
        camo_Desert.gameObject.SetActive(false);
        camo_Forest.gameObject.SetActive(false);
        camo_Sea.gameObject.SetActive(false);
        camo_Snow.gameObject.SetActive(false);
        style_Dark.gameObject.SetActive(false);
        style_Death.gameObject.SetActive(false);
        style_Scarlet.gameObject.SetActive(false);
        purchaseButton.gameObject.SetActive(false);
        coin_skin.gameObject.SetActive(false);
        skinPrice.gameObject.SetActive(false);
    }

    /// <summary>
    /// Drag handling for the campaign level list (menuState 5). Each Moved frame compares the
    /// finger's x with its x on the previous frame and translates obj in proportion: more than 50
    /// pixels gives 0.1, more than 30 gives 0.05 and more than 1 gives 0.01. Example: a 40-pixel
    /// move to the right gives -40 and moves obj 0.05 in negative x, if obj is still above 22.22.
    /// </summary>
    void TouchDrag()
    {
        if (menuState == 5)
        {
            #region "Touch drag To move main menu plane"
            if (obj != null)
            {
                // The position is sampled once per frame before any translate, so the bounds are
                // checked against last frame's position and obj can end up one step past a bound.
                objectPosition = obj.position;
            }
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    // Began records the start point, so the first Moved delta is measured from
                    // where the finger went down.
                    touchPosition = Moga_Input.GetTouch(0).position;
                }
            }
            if (Moga_Input.touchCount > 0)
            {
                
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					previousTouchPosition = touchPosition;
					touchPosition = Moga_Input.GetTouch(0).position;
					if (previousTouchPosition.x- touchPosition.x < -1)
					{
                        
						if (previousTouchPosition.x- touchPosition.x < -50)
						{

                            if (objectPosition.x > 22.22f)
							{
								obj.transform.Translate(-0.1f, 0, 0);
							}
						
						}
						else if (previousTouchPosition.x- touchPosition.x < -30)
						{
                            
							if (objectPosition.x > 22.22f)
							{
								obj.transform.Translate(-0.05f, 0, 0);
							}
						
						}
						else if (previousTouchPosition.x- touchPosition.x < -1)
						{
                           
							if (objectPosition.x > 22.22f)
							{
								obj.transform.Translate(-0.01f, 0, 0);
							}
						}
					}
					if (previousTouchPosition.x-  touchPosition.x > 1)
					{
						if (previousTouchPosition.x-  touchPosition.x > 50)
						{
                           
							if (objectPosition.x < 25.85f)
							{
								obj.transform.Translate(0.1f, 0, 0);
							}
						}
						else if (previousTouchPosition.x -touchPosition.x > 30)
						{
                            
							if (objectPosition.x < 25.85f)
							{
								obj.transform.Translate(0.05f, 0, 0);
							}
						}
						else if (previousTouchPosition.x-  touchPosition.x > 1)
						{
                            
							if (objectPosition.x < 25.85f)
							{
								obj.transform.Translate(0.01f, 0, 0);
							}
						}

                    }

                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Tap selection of 3D models on the mode and campaign screens. The object under touch 0 at
    /// Began is remembered, and when the touch ends or is cancelled over the same object, that
    /// object's name is parsed as the LoadLevel id. Every model a ray can hit here therefore needs
    /// a name that parses as an integer. Releasing over another object selects nothing.
    /// </summary>
    void TouchDetection()
    {
        if (menuState == 1 || menuState == 5)
        {
            if (Moga_Input.touchCount > 0)
            {
                if (Moga_Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    end = null;
                    Ray ray = currentCamera.ScreenPointToRay(Moga_Input.GetTouch(0).position);

                    RaycastHit hit;
                    // The assignment stores whether the Began ray hit anything, and go is updated
                    // only on a hit.
                    if (moving = Physics.Raycast(ray, out hit))
                    {
                        go = hit.transform.gameObject;


                    }
                }

                if (Moga_Input.GetTouch(0).phase == TouchPhase.Ended || Moga_Input.GetTouch(0).phase == TouchPhase.Canceled)
                {
                    if (go != null)
                    {
                        if (menuState == 1 || menuState == 5)
                        {
                            Ray endRay = currentCamera.ScreenPointToRay(Moga_Input.GetTouch(0).position);
                            RaycastHit endHit;
                            endRacastCheck = Physics.Raycast(endRay, out endHit);
                            if (endRacastCheck)
                            {
                                end = endHit.transform.gameObject;
                                if (end == go)
                                {
                                    LoadLevel(int.Parse(end.name));
                                }
                            }
                            // go and the ray state are cleared after every ended touch that had a
                            // start hit, whether or not the end matched.
                            go = null;
                            endRacastCheck = false;
                            moving = false;
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Immediate-mode part of the hangar. Two controller buttons set the field of view to 40 or 60,
    /// the Android right-stick axes pitch the camera and add to the yaw, and the slider is drawn
    /// and its value read back on every OnGUI call.
    /// </summary>
    void OnGUI()
    {
        if (menuState == 4)
        {
            if (Moga_Input.GetKeyUp(KeyCode.Joystick1Button11))
            {
                currentCamera.fieldOfView = 40;
            }
            else if (Moga_Input.GetKeyUp(KeyCode.Joystick1Button10))
            {
                currentCamera.fieldOfView = 60;
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Moga_Input.GetAxis("LookVertical") != 0)
                {
                    if (Moga_Input.GetAxis("LookVertical") > 0)
                    {
                        UpArrowPressed();
                    }
                    else if (Moga_Input.GetAxis("LookVertical") < 0)
                    {
                        DownArrowPressed();
                    }

                }
            }
            if (Application.platform == RuntimePlatform.Android)
            {
                // The stick adds to the yaw only while the value is within 0.5 to 359.5. Example:
                // 359.4 plus 0.8 gives 360.2, after which the stick is ignored until the slider
                // brings the value back inside the range.
                if (Moga_Input.GetAxis("LookHorizontal") != 0 && horizontalSliderValue >= 0.5f && horizontalSliderValue <= 359.5f)
                {
                    horizontalSliderValue += Moga_Input.GetAxis("LookHorizontal");


                }
            }
            // The slider sits along the bottom: it starts at 31% of the width and 92% of the
            // height and is half the screen wide. It uses the skin's slider and thumb styles.
            horizontalSliderValue = GUI.HorizontalSlider(new Rect(Screen.width *0.31f, Screen.height *0.92f, Screen.width /2f, Screen.height / 10f), horizontalSliderValue,
            0.0f, 360.0f, skin.GetStyle("horizontalslider"), skin.GetStyle("horizontalsliderthumb"));

        }
    }

    /// <summary>
    /// Point on a radius-2 circle at angle horizontalSliderValue as passed to Mathf.Cos and
    /// Mathf.Sin, stored in x and y.
    /// </summary>
    void CicularPath()
    {
        x = Mathf.Cos(horizontalSliderValue) * 2.0f;
        y = Mathf.Sin(horizontalSliderValue) * 2.0f;
    }



    /// <summary>
    /// Applies skin ids 0 to 10 to the shared material and records the id as the preview. Any other
    /// id, such as -1, leaves both unchanged.
    /// </summary>
    void setPlaneTexture(int id)
    {
        switch (id)
        {
            case 0:
                planeMaterial.SetTexture("_MainTex", planeTextureList[id]);
                currentSkin = 0;
                break;
            case 1:
                planeMaterial.SetTexture("_MainTex", planeTextureList[id]);
                currentSkin = 1;
                break;
            case 2:
                planeMaterial.SetTexture("_MainTex", planeTextureList[id]);
                currentSkin = 2;
                break;
            case 3:
                planeMaterial.SetTexture("_MainTex", planeTextureList[id]);
                currentSkin = 3;
                break;
            case 4:
                planeMaterial.SetTexture("_MainTex", planeTextureList[id]);
                currentSkin = 4;
                break;
            case 5:
                planeMaterial.SetTexture("_MainTex", planeTextureList[id]);
                currentSkin = 5;
                break;
            case 6:
                planeMaterial.SetTexture("_MainTex", planeTextureList[id]);
                currentSkin = 6;
                break;
            case 7:
                planeMaterial.SetTexture("_MainTex", planeTextureList[id]);
                currentSkin = 7;
                break;
            case 8:
                planeMaterial.SetTexture("_MainTex", planeTextureList[id]);
                currentSkin = 8;
                break;
            case 9:
                planeMaterial.SetTexture("_MainTex", planeTextureList[id]);
                currentSkin = 9;
                break;
            case 10:
                planeMaterial.SetTexture("_MainTex", planeTextureList[id]);
                currentSkin = 10;
                break;
        }
    }



    /// <summary>
    /// Turns on one marker per owned level. Example: gun level 2 shows gun_1 and gun_2. It only
    /// ever activates markers, so ResetUpgradeLevel is what hides them. It also clears the refresh
    /// flag set by purchases.
    /// </summary>
    void SetUpgradeLevels()
    {
        if (stats.gunUpdgradeLevel == 1)
        {
            gun_1.gameObject.SetActive(true);
        }
        else if (stats.gunUpdgradeLevel == 2)
        {
            gun_1.gameObject.SetActive(true);
            gun_2.gameObject.SetActive(true);
        }
        else if (stats.gunUpdgradeLevel == 3)
        {
            gun_1.gameObject.SetActive(true);
            gun_2.gameObject.SetActive(true);
            gun_3.gameObject.SetActive(true);

        }

        if (stats.missileUpgradeLevel == 1)
        {
            missile_1.gameObject.SetActive(true);
        }
        else if (stats.missileUpgradeLevel == 2)
        {
            missile_1.gameObject.SetActive(true);
            missile_2.gameObject.SetActive(true);
        }
        else if (stats.missileUpgradeLevel == 3)
        {
            missile_1.gameObject.SetActive(true);
            missile_2.gameObject.SetActive(true);
            missile_3.gameObject.SetActive(true);

        }
        resetUpgradePurchases = false;

    }

    /// <summary>
    /// Hides all six upgrade markers. restartHangar calls it before a panel reopens.
    /// </summary>
    void ResetUpgradeLevel()
    {
        gun_1.gameObject.SetActive(false);
        gun_2.gameObject.SetActive(false);
        gun_3.gameObject.SetActive(false);

        missile_1.gameObject.SetActive(false);
        missile_2.gameObject.SetActive(false);
        missile_3.gameObject.SetActive(false);

    }

    /// <summary>
    /// Commits the previewed skin. Stock ids 0 to 3 are always kept, and camouflage 4 to 7 or
    /// stylized 8 to 10 only when that family is owned. Otherwise the preview reverts to the saved
    /// skin on the material. Example: previewing 9 without stylized restores the texture of
    /// currentSkinInUse. The result is stored and saved to file on every call.
    /// </summary>
    public void ChangeSkin()
    {
        if (currentSkin >= 0 && currentSkin < 4)
        {
            stats.currentSkinInUse = currentSkin;
        }
        else if (currentSkin > 3 && currentSkin < 8)
        {
            if (stats.isCamoflaugePurchased)
            {
                stats.currentSkinInUse = currentSkin;

            }
            else
            {
                currentSkin = stats.currentSkinInUse;
                planeMaterial.SetTexture("_MainTex", planeTextureList[currentSkin]);
            }
        }
        else if (currentSkin > 7 && currentSkin < 11)
        {
            if (stats.isStylizedPurchased)
            {
                stats.currentSkinInUse = currentSkin;

            }
            else
            {
                currentSkin = stats.currentSkinInUse;
                planeMaterial.SetTexture("_MainTex", planeTextureList[currentSkin]);
            }
        }
        stats.StoreCurrentSkinInUse();
        stats.SaveDataToFile();
    }


    /// <summary>
    /// The controller highlight grows a button 20 pixels to the right. DecreaseSizePixel undoes it,
    /// so each increase has to be matched by exactly one decrease or the button keeps the extra
    /// width.
    /// </summary>
    void IncreaseSize(GUITexture button)
    {
        button.pixelInset = new Rect(0, 0, button.pixelInset.width + 20, button.pixelInset.height);
    }

    /// <summary>
    /// Maps a highlight id to its button: 0 to 5 are the main-menu items and 20 to 22 the hangar
    /// categories. Any other id, including -1, does nothing.
    /// </summary>
    void DecreaseSize(int id)
    {
        switch (id)
        {
            case 0:
                DecreaseSizePixel(newGameButton);
                break;
            case 1:
                DecreaseSizePixel(instructionsButton);
                break;
            case 2:
                DecreaseSizePixel(hangarButton);
                break;
            case 3:
                DecreaseSizePixel(aboutUsButton);
                break;
            case 4:
                DecreaseSizePixel(settingsButton);
                break;
            case 5:
                DecreaseSizePixel(achievement);
                break;
            case 20:
                DecreaseSizePixel(artilleryButton);
                break;
            case 21:
                DecreaseSizePixel(skinsButton);
                break;
            case 22:
                DecreaseSizePixel(healthButton);
                break;
        }
    }
    void DecreaseSizePixel(GUITexture button)
    {
        button.pixelInset = new Rect(0, 0, button.pixelInset.width - 20, button.pixelInset.height);
    }

    /// <summary>
    /// Controller navigation, polled every frame from CallLateUpdateFunction. Right or R1 moves the
    /// highlight, b selects, o goes back, down picks a skin family and t cycles skins. A
    /// highlighted button is enlarged by 20 pixels and the previous one, held in decreaseId, is
    /// shrunk.
    /// </summary>
    void MogaMenus()
    {
        if (mogaMenuState != -2)
        {
            if (Moga_Input.GetKeyUp("right") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button5))
            {
                // Remember the old highlight before moving, so it can be shrunk afterwards.
                decreaseId = mogaMenuItemId;
                // Main-menu highlight wraps after settings. Example: 3 becomes 4 and highlights
                // settings, while 4 becomes 5 and then resets to 0, highlighting new game.
                if (mogaMenuState == -1 && mogaMenuItemId <= 4)
                {
                    mogaMenuItemId++;
                }
                if (mogaMenuState == -1 && mogaMenuItemId > 4)
                {
                    mogaMenuItemId = 0;
                }

                // Hangar highlight wraps the same way over 0 to 2: 2 becomes 3 and resets to 0.
                if (mogaMenuState == 2 && mogaMenuItemId <= 2)
                {
                    mogaMenuItemId++;
                }
                if (mogaMenuState == 2 && mogaMenuItemId > 2)
                {
                    mogaMenuItemId = 0;
                }


                if (mogaMenuState == -1)
                {
                    if (mogaMenuItemId == 0)
                    {
                        DecreaseSize(decreaseId);
                        IncreaseSize(newGameButton);

                    }
                    else if (mogaMenuItemId == 1)
                    {
                        DecreaseSize(decreaseId);
                        IncreaseSize(instructionsButton);
                    }

                    else if (mogaMenuItemId == 2)
                    {
                        DecreaseSize(decreaseId);
                        IncreaseSize(hangarButton);
                    }
                    else if (mogaMenuItemId == 3)
                    {
                        DecreaseSize(decreaseId);
                        IncreaseSize(aboutUsButton);
                    }
                    else if (mogaMenuItemId == 4)
                    {
                        DecreaseSize(decreaseId);
                        IncreaseSize(settingsButton);
                    }
                }
                // In the level list each press steps the slot 0 to 10 and wraps. obj is placed at
                // a fixed x per slot, from 22.22 for slot 0 to 26.7 for slot 10, keeping its y and
                // z. The first press from -1 picks slot 0.
                if (mogaMenuState == 0)
                {
                    Vector3 temp = obj.position;
                    if (mogaLevelId <= 10)
                    {
                        mogaLevelId++;
                    }
                    if (mogaLevelId > 10)
                    {
                        mogaLevelId = 0;
                    }
                    if (mogaLevelId == 0)
                    {
                        obj.position = new Vector3(22.22f, temp.y, temp.z);
                    }
                    else if (mogaLevelId == 1)
                    {
                        obj.position = new Vector3(22.65f, temp.y, temp.z);
                    }
                    else if (mogaLevelId == 2)
                    {
                        obj.position = new Vector3(23.05f, temp.y, temp.z);
                    }
                    else if (mogaLevelId == 3)
                    {
                        obj.position = new Vector3(23.55f, temp.y, temp.z);
                    }
                    else if (mogaLevelId == 4)
                    {
                        obj.position = new Vector3(23.98f, temp.y, temp.z);
                    }
                    else if (mogaLevelId == 5)
                    {
                        obj.position = new Vector3(24.43f, temp.y, temp.z);
                    }
                    else if (mogaLevelId == 6)
                    {
                        obj.position = new Vector3(24.93f, temp.y, temp.z);
                    }
                    else if (mogaLevelId == 7)
                    {
                        obj.position = new Vector3(25.32f, temp.y, temp.z);
                    }
                    else if (mogaLevelId == 8)
                    {
                        obj.position = new Vector3(25.82f, temp.y, temp.z);
                    }
                    else if (mogaLevelId == 9)
                    {
                        obj.position = new Vector3(26.23f, temp.y, temp.z);
                    }
                    else if (mogaLevelId == 10)
                    {
                        obj.position = new Vector3(26.7f, temp.y, temp.z);
                    }
                }
                // In the hangar, moving the highlight opens that category at once and records it
                // in mogaHangarState. The previous category's button is then shrunk through ids 20
                // to 22.
                if (mogaMenuState == 2)
                {
                    if (mogaMenuItemId == 0)
                    {
                        IncreaseSize(artilleryButton);
                        mogaHangarState = 1;
                        ArtilleryButtonPressed();

                    }
                    else if (mogaMenuItemId == 1)
                    {
                        IncreaseSize(skinsButton);
                        mogaHangarState = 2;
                        SkinsButtonPressed();

                    }

                    else if (mogaMenuItemId == 2)
                    {
                        IncreaseSize(healthButton);
                        mogaHangarState = 3;
                        HealthButtonPressed();

                    }

                    if (decreaseId == 0)
                    {
                        DecreaseSize(20);
                    }
                    else if (decreaseId == 1)
                    {
                        DecreaseSize(21);
                    }
                    else if (decreaseId == 2)
                    {
                        DecreaseSize(22);
                    }


                }
            }
        }


        // Select acts on the current highlight: each main-menu item first shrinks its button
        // (except new game), sets the controller state and opens its screen.
        if (Moga_Input.GetKeyUp("b") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button14))
        {
            if (mogaMenuState == -1)
            {
                if (mogaMenuItemId == 0)
                {
                    mogaMenuState = 0;
                    mogaMenuItemId = 0;
                    OpenNewGameMenu();
                }
                else if (mogaMenuItemId == 1)
                {
                    DecreaseSize(1);
                    mogaMenuState = 1;
                    mogaMenuItemId = -1;
                    InstructionsButtonPressed();

                }
                else if (mogaMenuItemId == 2)
                {
                    DecreaseSize(mogaMenuItemId);
                    // With decreaseId at -1, the first move in the hangar shrinks nothing.
                    decreaseId = -1;   
                    mogaMenuItemId = -1;
                    HangarButtonPressed();
                    mogaMenuState = 2;


                }
                else if (mogaMenuItemId == 3)
                {
                    DecreaseSize(3);
                    mogaMenuState = 3;
                    mogaMenuItemId = -1;
                    AboutUsButtonPressed();
                }
                else if (mogaMenuItemId == 4)
                {
                    DecreaseSize(4);
                    mogaMenuState = -2;
                    mogaMenuItemId = -1;
                    SettingsButtonPressed();
                    guiGameObject.SetActive(true);
                    gameObject.GetComponent<MainMenuSettingsScript>().enabled = true;
                }
                else if (mogaMenuItemId == 5)
                {
                    DecreaseSize(5);
                    mogaMenuState = 3;
                    mogaMenuItemId = -1;
                    PressAchievementButton();
                }
            }
            else if (mogaMenuState == 0 && mogaLevelId != -1)
            {
                LoadLevel(mogaLevelId);
            }
        }

        // Back for the controller. It saves and closes settings if open, then returns to the main
        // menu and shrinks whichever button is enlarged.
        if (Moga_Input.GetKeyUp("o") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button12))
        {
            // Leaving settings stores the pause menu settings, saves, and hides the settings GUI
            // and script before the generic back step below.
            if (mogaHangarState == 0 && mogaMenuState == -2)
            {
                stats.StorePauseMenuSettings();
                stats.SaveDataToFile();
                guiGameObject.SetActive(false);
                gameObject.GetComponent<MainMenuSettingsScript>().enabled = false;
            }

            // Outside the hangar, shrink the highlighted main-menu button and go back.
            if (mogaHangarState == 0 && mogaMenuState != 2)
            {
                DecreaseSize(mogaMenuItemId);
                mogaMenuItemId = -1;
                mogaMenuState = -1;
                BackButtonPressedMainUI();
            }
            else if (mogaHangarState == 0 && mogaMenuState == 2)
            {
                if (mogaMenuItemId == 0)
                {
                    DecreaseSize(20);
                }
                else if (mogaMenuItemId == 1)
                {
                    DecreaseSize(21);
                }
                else if (mogaMenuItemId == 2)
                {
                    DecreaseSize(22);
                }
                mogaMenuState = -1;
                mogaMenuItemId = -1;
                BackButtonPressedMainUI();

            }

            // With a hangar category open, shrink that category's button, clear the controller
            // hangar and skin state and go back.
            if (mogaHangarState == 1 && mogaMenuState == 2)
            {
                DecreaseSize(20);
                mogaMenuState = -1;
                mogaMenuItemId = -1;
                mogaHangarState = 0;
                mogaSkinState = -1;
                BackButtonPressedMainUI();
            }
            else if (mogaHangarState == 2 && mogaMenuState == 2)
            {
                DecreaseSize(21);
                mogaMenuState = -1;
                mogaMenuItemId = -1;
                mogaHangarState = 0;
                mogaSkinState = -1;
                BackButtonPressedMainUI();
            }
            else if (mogaHangarState == 3 && mogaMenuState == 2)
            {
                DecreaseSize(22);
                mogaMenuState = -1;
                mogaMenuItemId = -1;
                mogaHangarState = 0;
                mogaSkinState = -1;
                BackButtonPressedMainUI();
            }
        }

        // Cycles the skin family on each press: -1 opens stock and preselects id 0, 0 opens
        // camouflage with id 5, and 1 opens stylized with id 8. The counter then advances and
        // wraps from 2 back to -1.
        if (Moga_Input.GetKeyUp("down") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button7))
        {
            if (mogaHangarState == 2 && mogaMenuState == 2)
            {

                if (mogaSkinState == -1)
                {
                    StockButtonPressed();
                    mogaSkinid = 0;

                }
                else if (mogaSkinState == 0)
                {
                    CamouflageButtonPressed();
                    mogaSkinid = 5;

                }
                else if (mogaSkinState == 1)
                {
                    StylizedButtonPressed();
                    mogaSkinid = 8;


                }

                if (mogaSkinState <= 1)
                {
                    mogaSkinState++;
                }
                if (mogaSkinState > 1)
                {
                    mogaSkinState = -1;
                }


            }
        }

        if (Moga_Input.GetKeyUp("t") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button9))
        {
            // mogaSkinState has already moved past the family just opened: 0 means stock (ids 0 to
            // 3), 1 means camouflage (4 to 7), and -1 (also the reset value) means stylized (8 to
            // 10). Example: in camouflage, 7 steps to 8 and wraps to 4.
            if (mogaHangarState == 2 && mogaMenuState == 2 && (mogaSkinState - 1 == -1))
            {
                // Example: 3 steps to 4, which wraps to 0.
                if (mogaSkinid <= 3)
                {
                    mogaSkinid++;
                }
                if (mogaSkinid > 3)
                {
                    mogaSkinid = 0;
                }
            }
            else if (mogaHangarState == 2 && mogaMenuState == 2 && (mogaSkinState - 1 == 0))
            {
                if (mogaSkinid <= 7)
                {
                    mogaSkinid++;
                }
                if (mogaSkinid > 7)
                {
                    mogaSkinid = 4;
                }
            }
            else if (mogaHangarState == 2 && mogaMenuState == 2)
            {
                if ((mogaSkinState - 1 == 1) || (mogaSkinState - 1 == -2))
                {
                    if (mogaSkinid <= 10)
                    {
                        mogaSkinid++;
                    }
                    if (mogaSkinid > 10)
                    {
                        mogaSkinid = 8;
                    }
                }
            }
            // The preview is applied even when no branch matched. setPlaneTexture ignores ids
            // outside 0 to 10, such as the -1 set on the way back.
            currentSkin = mogaSkinid;
            setPlaneTexture(mogaSkinid);
        }

    }

    /// <summary>
    /// Hides every main-screen control, shows the level models on menuCam and sets menuState to 1.
    /// BackButtonPressedMainUI reverses each of these steps.
    /// </summary>
    void OpenNewGameMenu()
    {
        LogScreenToGoogle("MainMenu NewGame Screen");

        facebook.gameObject.SetActive(false);
        loggedIn.gameObject.SetActive(false);

        mainMenuBackground.enabled = false;
        aboutUsButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        newGameButton.enabled = false;
        googleServices.enabled = false;
        likeUs.gameObject.SetActive(false);
        leaderBoard.enabled = false;
        achievement.enabled = false;
        settingsButton.enabled = false;
        levelModels.SetActive(true);
        menuCam.enabled = true;
        currentCamera = menuCam;
        hangarCam.enabled = false;
        mogaButton.enabled = false;
        pivot.renderer.enabled = false;
        clickSource.Play();
        menuState = 1;
        back.gameObject.SetActive(true);

    }

    /// <summary>
    /// Steps back one level. In the jet panel it first closes the confirmation, otherwise it
    /// commits the browsed jet if owned and closes the panel. In the campaign list it returns to
    /// mode selection. Anywhere else it restores the main screen, commits the skin and closes the
    /// hangar. Every path ends by showing the saved jet.
    /// </summary>
    void BackButtonPressedMainUI()
    {
        Debug.Log("Back Button Pressed");
        if (hangarState == 5)
        {
            if (yesJet.gameObject.activeSelf)
            {
                yesJet.gameObject.SetActive(false);
                noJet.gameObject.SetActive(false);
                migPack.gameObject.SetActive(false);
                flankerPack.gameObject.SetActive(false);
            }
            else
            {
                statsScreen.gameObject.SetActive(false);
                rightNextJet.gameObject.SetActive(false);
                leftNextJet.gameObject.SetActive(false);
                purchaseButtonJets.gameObject.SetActive(false);
                coin_jetPack.gameObject.SetActive(false);
                jetNames.gameObject.SetActive(false);
                // The browsed jet is saved only if it needs no pack or its pack is owned.
                // Otherwise the saved id stays and its name is shown again.
                if (jetId >= 0 && jetId <= 3 || jetId == 12)
                {
                    stats.slectedJetId = jetId;
                    stats.SaveDataToObjectPartIII();
                    stats.SaveDataToFileSaveGamePartIII();
                }
                else if (jetId >= 4 && jetId <= 7)
                {
                    if (stats.isJetPack_2_Purchased)
                    {
                        stats.slectedJetId = jetId;
                        stats.SaveDataToObjectPartIII();
                        stats.SaveDataToFileSaveGamePartIII();
                    }
                }
                else if (jetId >= 8 && jetId <= 11)
                {
                    if (stats.isJetPack_3_Purchased)
                    {
                        stats.slectedJetId = jetId;
                        stats.SaveDataToObjectPartIII();
                        stats.SaveDataToFileSaveGamePartIII();
                    }
                }

                SelectJetName(stats.slectedJetId);

                restartHangar();
            }
        }
        else if (menuState != 5)
        {
            // The login button comes back only when no login is known, and the like button only
            // when one is.
            if (!FBObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn())
            {
                facebook.gameObject.SetActive(true);
            }

            mainMenuBackground.enabled = true;
            aboutUsButton.enabled = true;
            hangarButton.enabled = true;
            instructionsButton.enabled = true;
            newGameButton.enabled = true;
            googleServices.enabled = true;
            if (FBObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn())
            {
                likeUs.gameObject.SetActive(true);

            }
            leaderBoard.enabled = true;
            achievement.enabled = true;
            mogaButton.enabled = false;
            settingsButton.enabled = true;
            coinsIcon.gameObject.SetActive(false);
            numberOfCoins.gameObject.SetActive(false);

            aboutUsScreen.gameObject.SetActive(false);
            instructionsScreen.gameObject.SetActive(false);

            addsWillBeRemovedMessage.gameObject.SetActive(false);

            ToggleRotationButtons(false);
            levelModels.SetActive(false);
            levelSelectionBackGround.GetComponentInChildren<MeshRenderer>().enabled = false;
            mogaLevelId = -1;
            menuState = 0;
            // ChangeSkin runs on every return to the main screen, not only from the hangar, and
            // each call saves to file.
            ChangeSkin();
            resetHangar();
            mogaSkinState = -1;
            mogaSkinid = -1;
            // Coming back from settings, whether entered by touch or controller, stores and saves
            // the settings and closes their GUI.
            if (mogaHangarState == 0 && mogaMenuState == -2)
            {
                stats.StorePauseMenuSettings();
                stats.SaveDataToFile();
                guiGameObject.SetActive(false);
                gameObject.GetComponent<MainMenuSettingsScript>().enabled = false;
                mogaMenuState = -1;
            }
            backSoundSource.Play();
            back.gameObject.SetActive(false);
        }
        else
        {
            // From the campaign list, children 10 to 12 of the level models are shown again and
            // children 0 to 9 are hidden. obj returns to x 22.2 and the menu goes back to state 1.
            levelModels.transform.GetChild(10).gameObject.SetActive(true);
            levelModels.transform.GetChild(11).gameObject.SetActive(true);
            levelModels.transform.GetChild(12).gameObject.SetActive(true);
            for (int i = 0; i < 10; i++)
            {
                levelModels.transform.GetChild(i).gameObject.SetActive(false);
            }
            obj.transform.position = new Vector3(22.2f, obj.transform.position.y, obj.transform.position.z);
            menuState = 1;
        }
        // stats.slectedJetId has to be a valid index into newJets.
        ShowSelectedJet(stats.slectedJetId);


    }
    /// <summary>
    /// Hides the main-screen controls, shows the instructions image and sets menuState to 2.
    /// </summary>
    void InstructionsButtonPressed()
    {
        LogScreenToGoogle("MainMenu Instructions Screen");

        facebook.gameObject.SetActive(false);
        loggedIn.gameObject.SetActive(false);
        mainMenuBackground.enabled = false;
        aboutUsButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        mogaButton.enabled = false;
        likeUs.gameObject.SetActive(false);
        newGameButton.enabled = false;
        googleServices.enabled = false;
        settingsButton.enabled = false;
        leaderBoard.enabled = false;
        achievement.enabled = false;
        clickSource.Play();
        instructionsScreen.gameObject.SetActive(true);
        menuState = 2;
        back.gameObject.SetActive(true);
    }
    /// <summary>
    /// Hides the main-screen controls, shows the about image and sets menuState to 3.
    /// </summary>
    void AboutUsButtonPressed()
    {
        LogScreenToGoogle("MainMenu AboutUs Screen");

        facebook.gameObject.SetActive(false);
        loggedIn.gameObject.SetActive(false);
        mainMenuBackground.enabled = false;
        aboutUsButton.enabled = false;
        mogaButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        newGameButton.enabled = false;
        googleServices.enabled = false;
        likeUs.gameObject.SetActive(false);
        settingsButton.enabled = false;
        leaderBoard.enabled = false;
        achievement.enabled = false;
        clickSource.Play();
        aboutUsScreen.gameObject.SetActive(true);
        menuState = 3;
        back.gameObject.SetActive(true);
    }
    /// <summary>
    /// Switches rendering and currentCamera to hangarCam so that hangar hit tests convert through
    /// it, shows the coin balance, and shows the saved jet. menuState 4 makes
    /// CallLateUpdateFunction run Hangar from the next check on.
    /// </summary>
    void HangarButtonPressed()
    {
        LogScreenToGoogle("MainMenu Hangar Screen");

        facebook.gameObject.SetActive(false);
        loggedIn.gameObject.SetActive(false);
        mainMenuBackground.enabled = false;
        aboutUsButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        newGameButton.enabled = false;
        googleServices.enabled = false;
        likeUs.gameObject.SetActive(false);
        leaderBoard.enabled = false;
        achievement.enabled = false;
        settingsButton.enabled = false;
        hangarCam.enabled = true;
        currentCamera = hangarCam;
        menuCam.enabled = false;
        coinsIcon.gameObject.SetActive(true);
        numberOfCoins.gameObject.SetActive(true);
        clickSource.Play();
        ShowSelectedJet(stats.slectedJetId);
        menuState = 4;
        back.gameObject.SetActive(true);
    }
    /// <summary>
    /// Closes any open panel first, then shows the nuke, missile and gun purchase controls and the
    /// markers for the owned upgrade levels.
    /// </summary>
    void ArtilleryButtonPressed()
    {
        LogScreenToGoogle("MainMenu Hangar ArtilleryButtonClicked");

        restartHangar();
        hangarState = 1;
        artilleryBackground.gameObject.SetActive(true);
        artilleryPrices.gameObject.SetActive(true);
        nukePurchaseButton.gameObject.SetActive(true);
        coin_Nuke.gameObject.SetActive(true);
        missilePurchaseButton.gameObject.SetActive(true);
        coin_Missile.gameObject.SetActive(true);
        gunPurchaseButton.gameObject.SetActive(true);
        coin_Gun.gameObject.SetActive(true);
        SetUpgradeLevels();
        clickSource.Play();
    }
    /// <summary>
    /// Closes any open panel and shows the three family tabs. No thumbnails appear until a tab is
    /// chosen.
    /// </summary>
    void SkinsButtonPressed()
    {
        LogScreenToGoogle("MainMenu Hangar SkinsButtonClicked");

        restartHangar();
        hangarState = 2;
        skinsPurchaseBackground.gameObject.SetActive(true);
        stockButton.gameObject.SetActive(true);
        camoflaugeButton.gameObject.SetActive(true);
        stylizedButton.gameObject.SetActive(true);
        clickSource.Play();
    }
    /// <summary>
    /// Closes any open panel and shows the three health items, each with a paid and a coin button.
    /// </summary>
    void HealthButtonPressed()
    {
        LogScreenToGoogle("MainMenu Hangar HealthButtonPressed");

        restartHangar();
        hangarState = 3;
        healthBackground.gameObject.SetActive(true);
        healthPackButton.gameObject.SetActive(true);
        coin_healthPack.gameObject.SetActive(true);
        healthBagButton.gameObject.SetActive(true);
        coin_healthBag.gameObject.SetActive(true);
        healthCartonButton.gameObject.SetActive(true);
        coin_healthCarton.gameObject.SetActive(true);
        healthPrices.gameObject.SetActive(true);
        clickSource.Play();

    }
    /// <summary>
    /// Stock skins need no purchase, so unlike the other families no buy buttons are shown.
    /// </summary>
    void StockButtonPressed()
    {
        restartSkins();
        skinState = 1;
        skinsThumbnailBackground.gameObject.SetActive(true);
        stock_original.gameObject.SetActive(true);
        stock_Red.gameObject.SetActive(true);
        stock_Green.gameObject.SetActive(true);
        stock_Blue.gameObject.SetActive(true);
        clickSource.Play();
    }
    /// <summary>
    /// The buy buttons and price appear only while stylized is not owned.
    /// </summary>
    void StylizedButtonPressed()
    {
        restartSkins();
        skinState = 3;
        skinsThumbnailBackground.gameObject.SetActive(true);
        style_Dark.gameObject.SetActive(true);
        style_Death.gameObject.SetActive(true);
        style_Scarlet.gameObject.SetActive(true);
        if (!stats.isStylizedPurchased)
        {
            purchaseButton.gameObject.SetActive(true);
            coin_skin.gameObject.SetActive(true);
            skinPrice.gameObject.SetActive(true);
        }
        clickSource.Play();

    }
    /// <summary>
    /// The buy buttons and price appear only while camouflage is not owned.
    /// </summary>
    void CamouflageButtonPressed()
    {
        restartSkins();
        skinState = 2;
        skinsThumbnailBackground.gameObject.SetActive(true);
        camo_Desert.gameObject.SetActive(true);
        camo_Forest.gameObject.SetActive(true);
        camo_Sea.gameObject.SetActive(true);
        camo_Snow.gameObject.SetActive(true);
        if (!stats.isCamoflaugePurchased)
        {
            purchaseButton.gameObject.SetActive(true);
            coin_skin.gameObject.SetActive(true);
            skinPrice.gameObject.SetActive(true);
        }
        clickSource.Play();
    }


    /// <summary>
    /// Maps a selection id to a scene index: 1 to 10 load the same index, 0 and 11 load 11, and 13
    /// loads 12. Id 12 loads nothing and opens the campaign list instead, which is why it skips the
    /// loading screen. Ids without a case only show the loading screen.
    /// </summary>
    void LoadLevel(int id)
    {
        clickSource.Play();
        #region "Loading Screen set Up"
        // Random.Range with int arguments excludes its maximum, so this picks 1, 2 or 3.
        switch (UnityEngine.Random.Range(1, 4))
        {

            case 1:
                loadingScreen.texture = loadingTexture_1;
                break;
            case 2:
                loadingScreen.texture = loadingTexture_2;
                break;
            case 3:
                loadingScreen.texture = loadingTexture_3;
                break;
        }
        if (id != 12)
        {
            loadingScreen.gameObject.SetActive(true);
            loading.gameObject.SetActive(true);
        }
        #endregion
        switch (id)
        {
            case 1:
                LogScreenToGoogle("MainMenu LoadLevel_Level1");
                   
                Application.LoadLevel(1);
                break;
            case 2:
                LogScreenToGoogle("MainMenu LoadLevel_Level2");
                   
                Application.LoadLevel(2);
                break;
            case 3:
                LogScreenToGoogle("MainMenu LoadLevel_Level3");
                   
                Application.LoadLevel(3);
                break;
            case 4:
                LogScreenToGoogle("MainMenu LoadLevel_Level4");
                   
                Application.LoadLevel(4);
                break;
            case 5:
                LogScreenToGoogle("MainMenu LoadLevel_Level5");
                   
                Application.LoadLevel(5);
                break;
            case 6:
                LogScreenToGoogle("MainMenu LoadLevel_Level6");
                   
                Application.LoadLevel(6);
                break;
            case 7:
                LogScreenToGoogle("MainMenu LoadLevel_Level7");
                   
                Application.LoadLevel(7);
                break;
            case 8:
                LogScreenToGoogle("MainMenu LoadLevel_Level8");
                   
                Application.LoadLevel(8);
                break;
            case 9:
                LogScreenToGoogle("MainMenu LoadLevel_Level9");
                   
                Application.LoadLevel(9);
                break;
            case 10:
                LogScreenToGoogle("MainMenu LoadLevel_Level10");
                   
                Application.LoadLevel(10);
                break;
            case 0:
                LogScreenToGoogle("MainMenu LoadLevel_ChallengeMode");
                   
                Application.LoadLevel(11);
                break;
            case 11:
                LogScreenToGoogle("MainMenu LoadLevel_ChallengeMode");
                   
                Application.LoadLevel(11);
                break;
            case 12:
                LogScreenToGoogle("MainMenu CampaignButtonPressed");
                CampaignButtonPressed();
                break;
            case 13:
                LogScreenToGoogle("MainMenu LoadLevel_SurvivalMode");

                Application.LoadLevel(12);
                break;

        }

        levelSelected = true;
    }
    /// <summary>
    /// Opens the achievements UI when signed in. Otherwise it only starts sign-in, so a second tap
    /// is needed to see the list.
    /// </summary>
    void PressAchievementButton()
    {
        LogScreenToGoogle("MainMenu AchievementsButtonClicked");
        if (gameServicesManager.getInstance().isUserLoggedIn())
        {
            gameServicesManager.getInstance().showAchievementsUI();
        }
        else
        {

            gameServicesManager.getInstance().authenticateUser();
        }
    }
    /// <summary>
    /// Opens the leaderboard UI when signed in. Otherwise it only starts sign-in.
    /// </summary>
    void PressLeaderBoardButton()
    {
        LogScreenToGoogle("MainMenu LeaderBoardButtonClicked");
        if (gameServicesManager.getInstance().isUserLoggedIn())
        {
            gameServicesManager.getInstance().showLeaderBoardUI();
        }
        else
        {

            gameServicesManager.getInstance().authenticateUser();
      }
    }

    /// <summary>
    /// Pitches the camera arm by -1 degree on x while its angle is between 300 and 359, in the 0 to
    /// 360 range that eulerAngles reports. Example: 340 becomes 339, and at 300 it stops.
    /// </summary>
    void UpArrowPressed()
    {
        if (hangarCamRotation.x > 300 && hangarCamRotation.x < 359)
        {
            pivot.GetChild(0).transform.Rotate(new Vector3(-1f, 0f, 0f));
        }
    }

    /// <summary>
    /// Pitches the camera arm by +1 degree on x while its angle is below 350. Example: 349 becomes
    /// 350 and then stops.
    /// </summary>
    void DownArrowPressed()
    {
        if (hangarCamRotation.x < 350)
        {
            pivot.GetChild(0).transform.Rotate(new Vector3(1f, 0f, 0f));
        }
    }
    /// <summary>
    /// The one screen where the controller toggle is enabled. menuState -2 gates that toggle's
    /// touch check.
    /// </summary>
    void SettingsButtonPressed()
    {
        LogScreenToGoogle("MainMenu SettingsButtonPressed");

        mainMenuBackground.enabled = false;
        aboutUsButton.enabled = false;
        hangarButton.enabled = false;
        instructionsButton.enabled = false;
        mogaButton.enabled = true;
        newGameButton.enabled = false;
        googleServices.enabled = false;
        likeUs.gameObject.SetActive(false);
        settingsButton.enabled = false;
        leaderBoard.enabled = false;
        achievement.enabled = false;
        clickSource.Play();
        menuState = -2;
        back.gameObject.SetActive(true);
    }

    /// <summary>
    /// On sets 0.3 and off sets 0. CallLateUpdateFunction treats zero volume as off.
    /// </summary>
    void ToggleMusic(bool value)
    {
        if (value)
        {
            musicFileSource.volume = 0.3f;
        }
        else
        {
            musicFileSource.volume = 0;
        }
    }
    /// <summary>
    /// All three effect sources move together, so backSoundSource.volume alone tells whether
    /// effects are on.
    /// </summary>
    void ToggleSoundFx(bool value)
    {
        if (value)
        {
            backSoundSource.volume = 1f;
            clickSource.volume = 1f;
            purchaseSource.volume = 1f;
        }
        else
        {
            backSoundSource.volume = 0f;
            clickSource.volume = 0f;
            purchaseSource.volume = 0f;
        }
    }

    /// <summary>
    /// Marks liked on both paths, so the page opens at most once per scene after this finishes.
    /// </summary>
    IEnumerator OpenFacebookPage()
    {
        LogScreenToGoogle("MainMenu LikeUsOnFacebookClicked");

        Application.OpenURL("fb://page/000000000000000");
        yield return new WaitForSeconds(1f);
        if (leftApp)
        {
            //If Facebook app is installed and we can open the page using it the fb app will pause us. leftApp will then be set to true
            //This is not granted to happen immediately however, so we need to wait a bit before checking the variable.
            leftApp = false;
        }
        else
        {
            //The Facebook app is most likely NOT installed; Let's use Applications openURL method to "manually" open it in the device browser.
            Application.OpenURL("https://www.facebook.com/examplegamepage");
        }
        liked = true;
    }

    /// <summary>
    /// Each pause sets leftApp for messaging and the Facebook check, clears isRegister so the
    /// registration id is fetched again, and saves today's date under the keys that Awake reads.
    /// </summary>
    void OnApplicationPause()
    {
        LogScreenToGoogle("MainMenu ApplicationPausedForSomeReason");
        leftApp = true;
        isRegister = false;
        PlayerPrefs.SetInt("current_year", DateTime.Today.Year);
        PlayerPrefs.SetInt("current_month", DateTime.Today.Month);
        PlayerPrefs.SetInt("current_days", DateTime.Today.Day);
        PlayerPrefs.SetInt("current_hour", DateTime.Today.Hour);
        PlayerPrefs.SetInt("current_min", DateTime.Today.Minute);
        PlayerPrefs.SetInt("current_sec", DateTime.Today.Second);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Rebuilds lastLoginDate from the same keys that pause and quit save.
    /// </summary>
    void OnApplicationResume()
    {
        lastLoginDate = new DateTime(PlayerPrefs.GetInt("current_year", 0), PlayerPrefs.GetInt("current_month", 0), PlayerPrefs.GetInt("current_days", 0),
                                    PlayerPrefs.GetInt("current_hour", 12), PlayerPrefs.GetInt("current_min", 0), PlayerPrefs.GetInt("current_sec", 0));
    }

    /// <summary>
    /// Saves today's date under the keys Awake reads, so that checkRewardDate on the next launch
    /// compares against this day.
    /// </summary>
    void OnApplicationQuit()
    {
        PlayerPrefs.SetInt("current_year", DateTime.Today.Year);
        PlayerPrefs.SetInt("current_month", DateTime.Today.Month);
        PlayerPrefs.SetInt("current_days", DateTime.Today.Day);
        PlayerPrefs.SetInt("current_hour", DateTime.Today.Hour);
        PlayerPrefs.SetInt("current_min", DateTime.Today.Minute);
        PlayerPrefs.SetInt("current_sec", DateTime.Today.Second);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Screen changes, button taps and purchases all log through here using the strings passed in.
    /// </summary>
    public void LogScreenToGoogle(string message)
    {
        if(GoogleAnalytics.instance) //Checks if prefab exists in scene (can or should not be used on all scenes).
            GoogleAnalytics.instance.LogScreen(message);
    }

    public void ChangeTexturesToRussian()
    {
    }
    /// <summary>
    /// Swaps the mode models (children 10 to 12) for the ten campaign level models. menuState 5
    /// turns on dragging and tap selection for them.
    /// </summary>
    public void CampaignButtonPressed()
    {
        levelModels.transform.GetChild(10).gameObject.SetActive(false);
        levelModels.transform.GetChild(11).gameObject.SetActive(false);
        levelModels.transform.GetChild(12).gameObject.SetActive(false);
        for (int i = 0; i < 10; i++)
        {
            levelModels.transform.GetChild(i).gameObject.SetActive(true);
        }
        menuState = 5;
    }

    /// <summary>
    /// Closes any open panel, hides the four category buttons and shows the browse arrows, the
    /// stats image and the name of the saved jet.
    /// </summary>
    public void JetsButtonPressed()
    {
       LogScreenToGoogle("MainMenu_Jets_ButtonPressed");
       restartHangar();
       hangarState = 5;
       artilleryButton.gameObject.SetActive(false);
       healthButton.gameObject.SetActive(false);
       skinsButton.gameObject.SetActive(false);
       jets.gameObject.SetActive(false);
       rightNextJet.gameObject.SetActive(true);
       leftNextJet.gameObject.SetActive(true);
       statsScreen.gameObject.SetActive(true);
       SelectJetName(stats.slectedJetId);
       jetNames.gameObject.SetActive(true);
    }

    /// <summary>
    /// Deactivates every jet model and then activates one. id has to be within newJets.
    /// </summary>
    public void ShowSelectedJet(int id)
    {
        for (int i = 0; i < newJets.Length; i++)
        {
            newJets[i].gameObject.SetActive(false);
        }
        newJets[id].gameObject.SetActive(true);
        SelectJetName(id);
    }
    /// <summary>
    /// Sets the display name for jet ids 0 to 12. Any other id leaves the previous text.
    /// </summary>
    public void SelectJetName(int id)
    {
        switch (id)
        {
            case 0:
                jetNames.text = "JF-17 Thunder";
                break;
            case 1:
                jetNames.text = "Euro-Fighter";
                break;
            case 2:
                jetNames.text = "F22-Raptor";
                break;
            case 3:
                jetNames.text = "Su-47";
                break;
            case 4:
                jetNames.text = "Mig-27";
                break;
            case 5:
                jetNames.text = "Mig-29";
                break;
            case 6:
                jetNames.text = "Mig-31";
                break;
            case 7:
                jetNames.text = "Mig-21";
                break;
            case 8:
                jetNames.text = "Su-27";
                break;
            case 9:
                jetNames.text = "Su-34";
                break;
            case 10:
                jetNames.text = "Su-35";
                break;
            case 11:
                jetNames.text = "Su-39";
                break;
            case 12:
                jetNames.text = "F-16";
                break;
        }
    }

    /// <summary>
    /// Daily login reward, given only when the saved date is before today. A fresh streak pays day
    /// 1. A save from exactly yesterday advances the streak, with cDaysPlayed choosing the day's
    /// reward while consecutive has to match it. A longer gap restarts the streak with 10 coins.
    /// Every granted case shows the overlay and sets menuState to -250.
    /// </summary>
    public void checkRewardDate()
    {
        if (DateTime.Compare(lastLoginDate, DateTime.Today) == -1)
        {
            activateRewardClick = true;
               menuState = -250;
            // First reward: 10 coins, both counters become 1, and the marker goes on slot 0.
            if (PlayerPrefs.GetInt("cDaysPlayed", 0) == 0 && PlayerPrefs.GetInt("consecutive", 0) == 0)
            {
                PlayerPrefs.SetInt("cDaysPlayed", 1);
                PlayerPrefs.SetInt("consecutive", PlayerPrefs.GetInt("consecutive", 0) + 1);
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 10);
                PlayerPrefs.Save();
                dailyRewardGuiTexture.gameObject.SetActive(true);
                dailyRewardGuiTexture.texture = rewardsTextures[0];
                rewardGuiTextures.gameObject.SetActive(true);
                dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(0).transform.position;
            }
            else if (DateTime.Compare(lastLoginDate.AddDays(1), DateTime.Today) == 0)
            {
                // Day 2 pays 200 coins.
                if (PlayerPrefs.GetInt("cDaysPlayed") == 1 && PlayerPrefs.GetInt("consecutive", 0) == 1)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 2);
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[1];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(1).transform.position;
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") == 2 && PlayerPrefs.GetInt("consecutive", 0) == 2)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 3);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[2];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(2).transform.position;
                    if (stats.gunUpdgradeLevel < 3)
                    {
                        stats.gunUpdgradeLevel++;
                        stats.StoreUpgradeLevels();
                        stats.SaveDataToFile();
                    }
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") == 3 && PlayerPrefs.GetInt("consecutive", 0) == 3)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 4);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[3];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(3).transform.position;
                    if (!stats.isStylizedPurchased)
                    {
                        stats.isStylizedPurchased = true;
                        stats.StoreSkinPurchaseRecord();
                        stats.SaveDataToFile();
                    }
                    else if (!stats.isCamoflaugePurchased)
                    {
                        stats.isCamoflaugePurchased = true;
                        stats.StoreSkinPurchaseRecord();
                        stats.SaveDataToFile();
                    }
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") == 4 && PlayerPrefs.GetInt("consecutive", 0) == 4)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 5);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[4];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(4).transform.position;
                    if (stats.missileUpgradeLevel < 3)
                    {
                        stats.missileUpgradeLevel++;
                        stats.StoreUpgradeLevels();
                        stats.SaveDataToFile();
                    }
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") == 5 && PlayerPrefs.GetInt("consecutive", 0) == 5)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 6);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[5];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(5).transform.position;
                    if (!stats.isJetPack_3_Purchased)
                    {
                        stats.isJetPack_3_Purchased = true;
                        stats.SaveDataToObjectPartIII();
                        stats.SaveDataToFileSaveGamePartIII();
                    }
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") == 6 && PlayerPrefs.GetInt("consecutive", 0) == 6)
                {
                    PlayerPrefs.SetInt("cDaysPlayed", 7);
                    PlayerPrefs.Save();
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = rewardsTextures[6];
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(6).transform.position;
                    stats.NumberOfNukesAvailable++;
                    stats.StoreNumberOfNukesAvailable();
                    stats.SaveDataToFile();
                }
                else if (PlayerPrefs.GetInt("cDaysPlayed") > 6 && PlayerPrefs.GetInt("consecutive") > 0)
                {
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = day2Done;
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(PlayerPrefs.GetInt("consecutive", 0)).transform.position;
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt("consecutive", 0) > 0)
                {
                    dailyRewardGuiTexture.gameObject.SetActive(true);
                    dailyRewardGuiTexture.texture = day2Done;
                    rewardGuiTextures.gameObject.SetActive(true);
                    dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(PlayerPrefs.GetInt("consecutive", 0)).transform.position;
                    PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 200);
                    PlayerPrefs.Save();
                }
                // consecutive grows on every continued day and wraps from 7 back to 1. Example:
                // day 7 raises it from 6 to 7, which resets to 1, so the next day's marker goes on
                // slot 1.
                PlayerPrefs.SetInt("consecutive", PlayerPrefs.GetInt("consecutive", 0) + 1);
                PlayerPrefs.Save();
                if (PlayerPrefs.GetInt("consecutive") > 6)
                {
                    PlayerPrefs.SetInt("consecutive", 1);
                    PlayerPrefs.Save();
                }
            }
            else if(DateTime.Compare(lastLoginDate, DateTime.Today) == 0)
            {
                dailyRewardGuiTexture.gameObject.SetActive(false);
                menuState = 0;
            }
            else if (DateTime.Compare(lastLoginDate.AddDays(1), DateTime.Today) == -1)
            {
                dailyRewardGuiTexture.gameObject.SetActive(true);
                dailyRewardGuiTexture.texture = rewardsTextures[0];
                rewardGuiTextures.gameObject.SetActive(true);
                dailyRewardGuiTexture.transform.position = rewardGuiTextures.transform.GetChild(0).transform.position;
                PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + 10);
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("consecutive", 1);
                PlayerPrefs.Save();
            }
        }
    }

#region "CloudMessaging"
    /// <summary>
    /// Installs the five cloud messaging handlers. Each one logs, shows a toast and overwrites
    /// _text with a summary. LateUpdate calls this before Register so that the response has a
    /// handler.
    /// </summary>
    public void SetCallBacks()
	{
		GCM.SetErrorCallback((string errorId) => {
			Debug.Log("Error!!! " + errorId);
			GCM.ShowToast("Error!!!");
			_text = "Error: " + errorId;
		});
		
		// This is the method that is invoked by the plugin once it receives a message. It puts
		// all messages it receives into a dictionary and displays those.
		GCM.SetMessageCallback((Dictionary<string, object> table) => {
			Debug.Log("Message!!!");
			GCM.ShowToast("Message!!!");
			_text = "Message: " + System.Environment.NewLine;
			// Example: a table with key a and value 1 adds the line "a=1" after the heading.
			foreach (string key in table.Keys)
			{
				_text += key + "=" + table[key] + System.Environment.NewLine;
			}
		});
		
		// This method is used when a successful registration call is made to the Google servers. Returns back
		// the registration Id.
		GCM.SetRegisteredCallback((string registrationId) => {
			Debug.Log("Registered!!! " + registrationId);
			GCM.ShowToast("Registered!!!");
			_text = "Register: " + registrationId;
		});
		
		// This is the method that is called when you call unregister passing of your registration id.
		GCM.SetUnregisteredCallback((string registrationId) => {
			Debug.Log("Unregistered!!! " + registrationId);
			GCM.ShowToast("Unregistered!!!");
			_text = "Unregister: " + registrationId;
		});
		
		// This method is fired when the deleteMessages is called on the Google server.
		GCM.SetDeleteMessagesCallback((int total) => {
			Debug.Log("DeleteMessages!!! " + total);
			GCM.ShowToast("DeleteMessaged!!!");
			_text = "DeleteMessages: " + total;
		});
	}
#endregion
    /// <summary>
    /// Hides the jet buy buttons once the pack covering the shown jet is owned. It never shows
    /// them.
    /// </summary>
    public void ResetJetPurchaseButton()
    {
        if (jetId >= 4 && jetId <= 7)
        {
            if (stats.isJetPack_2_Purchased)
            {
                purchaseButtonJets.gameObject.SetActive(false);
                coin_jetPack.gameObject.SetActive(false);
            }
        }
        else if (jetId >= 8 && jetId <= 11)
        {
            if (stats.isJetPack_3_Purchased)
            {
                purchaseButtonJets.gameObject.SetActive(false);
                coin_jetPack.gameObject.SetActive(false);

            }
        }
    }

    /// <summary>
    /// Reads the balance from PlayerPrefs, so the label matches the stored value after a spend or a
    /// reward.
    /// </summary>
    public void UpdateCoins()
    {
        numberOfCoins.text = ": " + PlayerPrefs.GetInt("coins");
    }

}
