/*
 * Runs one mission's flow on top of a shared GameStatistics object. Start sets up the cameras, the
 * English or Russian HUD texts, the briefing audio source and the chosen jet. LateUpdate then does
 * the per-frame work. Each frame it copies flags from the statistics object (shake, nuke, pause,
 * controls visibility) into cameras, texts and audio, counts down the mission timer through
 * calculateTime, and watches the target counts. When all primary targets fall it may open a
 * secondary phase with its own briefing camera. When the mission ends it shows the result, saves
 * and freezes time, and SetCamera is the one place that picks the active play camera from
 * stats.cameraInUse.
 */
using UnityEngine;
using System;

public class Comunicator : MonoBehaviour
{

	/// <summary>
	/// Only the failure branch adds to this, and it starts at zero and only grows, so the check
	/// after the increment passes on the first failed frame.
	/// </summary>
	private float endCount;
	/// <summary>
	/// Remaining mission time as worked out by calculateTime and shown in the top-right text;
	/// minutes becomes negative once the budget has been used up.
	/// </summary>
	private int minutes; 
	private int seconds;
	/// <summary>
	/// Mission time budget in seconds, counted from level load. It grows by secondarySeconds when
	/// the secondary phase opens, e.g. 180 + 120 = 300.
	/// </summary>
	public int primarySeconds;
	public int secondarySeconds;
	/// <summary>
	/// Seconds the first intro camera stays on before LateUpdate switches to play, measured from
	/// timeKeeper with Time.time.
	/// </summary>
	public float primaryBreifingTime;
	public float secondaryBreifingTime;
	public Camera closeCam;
	public Camera farCam;
	public Camera fpsCam;
	public Camera introCam;
	public Camera introCam_2;
	public Camera endingCamScudLaunch;
	public int numberOfPrimaryTargets;
	public int numberOfSecondaryTargets;	
	public int level;
	private GameStatistics stats;
	public GUIText levelCompleteText;
	public bool SecondaryLevelExists;
	public bool IsPrimaryLevelComplete = false;
	public bool IsSecondaryLevelComplete = false;
	public GameObject tank; 
	public GameObject tank1;
	public GameObject tank2;
	public GameObject tank3;
	public GameObject tank4;
	public GameObject tank5;
	/// <summary>
	/// Time.time when the first briefing started, and SkipButtonPressed sets it to zero;
	/// timeKeeper_2 holds the same moment for the secondary briefing.
	/// </summary>
	public float timeKeeper;
	public float timeKeeper_2;
	public GUITexture skip;	
	public GUIText topLeftMessage;
	public string topLeftMessageText;
	public string topLeftMessageTextRussian;
	public string topLeftSecondMessageText;
	public string topLeftSecondMessageTextRussian;
	public GUIText topRightMessage;
	public string topRightMessageText;
	public string topRightMessageTextRussian;
	public string topRightSecondText;
	public string topRightSecondTextRussian;
	public GUIText bottomRightMessage;
	public string bottomRightMessageText;
	public string bottomRightMessageTextRussian;
	public string secondaryRightMessageText;
	public string secondaryRightMessageTextRussian;
	public AudioClip secondaryBreifingSound; 
	public AudioSource secondaryBreifingSource;
	/// <summary>
	/// Set when the Paused state pauses the briefing audio, so the Running state resumes only audio
	/// that this class paused.
	/// </summary>
	private bool isSoundPaused;
	/// <summary>
	/// Set after the ad roll and leaderboard post, so they happen at most once per mission; it also
	/// stops the Failed handling from repeating.
	/// </summary>
	private bool confirm = false;
	public Camera nukeCam;
	public GameObject nuke;
	/// <summary>
	/// Time.timeSinceLevelLoad when the nuke view opened; ten seconds later the target counts are
	/// forced to their totals.
	/// </summary>
	private float nukeStartTime;
	public GameObject enemyIndicatorsPrimary;
	public GameObject enemyIndicatorsSecondary;
	/// <summary>
	/// One object per selectable jet, indexed by stats.slectedJetId.
	/// </summary>
	public GameObject[] jets;
	

	void Start ()
	{
        // Caches an interstitial ad under the "Default" location, which the end-of-mission code
        // later shows.
        Chartboost.CBBinding.cacheInterstitial("Default");
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // The statistics object must be fetched first, because SelectJet and the rest of Start
        // read it.
        stats = GameStatistics.GetInstance("Comunicator");
		stats.level = level;

		// The selected jet id must be a valid index into jets.
		SelectJet();
	
	
		// The play cameras' objects are switched on but their Camera components are disabled, so
		// only introCam renders during the first briefing. Setting timeScale to zero halts scaled
		// time meanwhile.
		farCam.gameObject.SetActive(true);
		closeCam.gameObject.SetActive(true);
		fpsCam.gameObject.SetActive(true);
		Time.timeScale = 0.0f;
		farCam.enabled = false;
		// On level 9 each play camera's first child is switched along with the camera, here and in
		// every camera change below.
		if(stats.level == 9)
		{
			farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);		}
		fpsCam.enabled = false;
		closeCam.enabled = false;
		if(stats.level == 9)
		{
			closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);
		}
		introCam.enabled = true;
		introCam_2.enabled = false;
		timeKeeper = Time.time;
		
		
		// Level 4 lets the plane move even during the intro; every other level holds it until the
		// briefing ends.
		if(level == 4)
		{
			stats.movePlane = true;
		}
		else
		{
			stats.movePlane = false;

		}
		// closeCam starts as the current camera; the skip-button hit test and camera shake read
		// stats.currentCamera.
		stats.currentCamera = closeCam;
		stats.setNumberOfPrimaryTargets(numberOfPrimaryTargets);
		stats.setNumberOfSecondaryTargets(numberOfSecondaryTargets);
	
		// Only the ENG and RU language values set texts; any other value leaves the text as the
		// scene has it.
		if(stats.playerLanguage == (int)GameLangauges.ENG)
		{
			levelCompleteText.text = "Mission Complete";

		}
		else if(stats.playerLanguage == (int)GameLangauges.RU)
		{
			levelCompleteText.text = "Миссия выполнена";

		}
		// Integer division scales the font with the screen, e.g. 1280 / 48 = 26.
		levelCompleteText.fontSize = Screen.width/48;
		levelCompleteText.gameObject.SetActive(false);

		// Skip area sized to the screen, e.g. 1280x720 gives about 170.7 x 65.5 pixels;
		// LateUpdate's touch test uses the same width and height.
		skip.pixelInset = new Rect(0,0,Screen.width/7.5f,Screen.height/11f);

		
		stats.introCam = introCam;
		// Translate adds these offsets to the text's current position.
		topLeftMessage.transform.Translate(0.01f,0.99f,0);
		// Level 0 shows a tally of destroyed jets, level 7 shows only the label, and any other
		// level shows destroyed/total primary targets, e.g. "label : 2/5".
		if(level == 0)
		{
            if (stats.playerLanguage == (int)GameLangauges.ENG)
            {
                topLeftMessage.text = topLeftMessageText + " : " + stats.numberOfJetsDestroyed;
            }
            else if (stats.playerLanguage == (int)GameLangauges.RU)
            {
                topLeftMessage.text = topLeftMessageTextRussian + " : " + stats.numberOfJetsDestroyed;
            }
		}
        else if (level == 7)
        {
            if (stats.playerLanguage == (int)GameLangauges.ENG)
            {
                topLeftMessage.text = topLeftMessageText;
            }
            else if (stats.playerLanguage == (int)GameLangauges.RU)
            {
                topLeftMessage.text = topLeftMessageTextRussian;
            }
        }
		else if(level != 7 && level != 0)
		{
			if(stats.playerLanguage == (int)GameLangauges.ENG)
			{
				topLeftMessage.text = topLeftMessageText + " : " + stats.NumberOfPrimaryTargetsDestroyed + "/" + numberOfPrimaryTargets; 
			}
			else if(stats.playerLanguage == (int)GameLangauges.RU)
			{
				topLeftMessage.text = topLeftMessageTextRussian + " : " + stats.NumberOfPrimaryTargetsDestroyed + "/" + numberOfPrimaryTargets; 
			}

		}
		topLeftMessage.fontSize = Screen.width/48;

		
		topRightMessage.transform.Translate(0.62f,0.99f,0);
		if(stats.playerLanguage == (int)GameLangauges.ENG)
		{
			topRightMessage.text = topRightMessageText;
		}
		else if(stats.playerLanguage == (int)GameLangauges.RU)
		{
			topRightMessage.text = topRightMessageTextRussian;
		}
		topRightMessage.fontSize = Screen.width/48;

		
		bottomRightMessage.transform.Translate(0.02f,0.05f,0);
		if(stats.playerLanguage == (int)GameLangauges.ENG)
		{
			bottomRightMessage.text = bottomRightMessageText;
		}
		else if(stats.playerLanguage == (int)GameLangauges.RU)
		{
			bottomRightMessage.text = bottomRightMessageTextRussian;
		}
		bottomRightMessage.fontSize = Screen.width/48;
		
		
		// The briefing source is added at runtime, gets a clip only when one is assigned, and
		// plays once when started.
		secondaryBreifingSource = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		if(secondaryBreifingSound != null)
			secondaryBreifingSource.clip = secondaryBreifingSound;
		secondaryBreifingSource.loop = false;

		// Starting level 1 or level 3 stores the matching achievement if it is not already held.
		if(!stats.GetAchievementState(Achievement.TutorialLevelComplete) && level == 1)
		{
			stats.StoreUnlockedAchievementId(Achievement.TutorialLevelComplete, Achievement.TutorialAchievement);
		}
		if(!stats.GetAchievementState(Achievement.SecondLevelComplete) && level == 3)
		{
			stats.StoreUnlockedAchievementId(Achievement.SecondLevelComplete, Achievement.SecondLevelAchievement);
		}
	}
	void Update ()
	{

	}
	/// <summary>
	/// Unity calls this before Start, so stats is not set yet. It only passes the current Android
	/// activity to the Java helper's initGCM and logs the string it returns.
	/// </summary>
	void OnEnable()
    {
        Debug.Log("GCM Initializer start()");
        AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
        
        AndroidJavaClass gcmManagerClass = new AndroidJavaClass("com.example.unitynotification.GCMManager");
        string result = gcmManagerClass.CallStatic<string>("initGCM", new object[] {
            activity
        });
        Debug.Log(result + " - Accomplished");
    }

	/// <summary>
	/// The order of blocks matters. For example, the nuke timeout fills target counts that the
	/// completion checks at the end read in the same frame.
	/// </summary>
	void LateUpdate ()
	{

		// A nuke cuts the briefing audio and zeroes its volume, so later Play calls stay silent.
		if(stats.isNuked && secondaryBreifingSource.isPlaying)
		{
			secondaryBreifingSource.Stop();
			secondaryBreifingSource.volume = 0.0f;
		}

		// The shake targets whatever camera is current when it starts; switching camera mid-shake
		// does not retarget it.
		if(stats.shakeCamera && !gameObject.GetComponent<CameraShakeScript>().enabled)
		{
			gameObject.GetComponent<CameraShakeScript>().camTransform = stats.currentCamera.transform;
			gameObject.GetComponent<CameraShakeScript>().shake = 5.0f;
			gameObject.GetComponent<CameraShakeScript>().shakeAmount = 3;
			gameObject.GetComponent<CameraShakeScript>().enabled = true;
		}
		else if(!stats.shakeCamera && gameObject.GetComponent<CameraShakeScript>().enabled)
		{
			gameObject.GetComponent<CameraShakeScript>().enabled = false;
		}

		// The nuke object's active state marks this as the first frame of the nuke, so cameras
		// switch to nukeCam only once.
		if(stats.nukeUsed && !nuke.gameObject.activeSelf)
		{
			nuke.gameObject.SetActive(true);
			closeCam.enabled = false;
			if(stats.level == 9)
			{
				closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			}		
			farCam.enabled = false;
			if(stats.level == 9)
			{
				farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			}
			fpsCam.enabled = false;
			endingCamScudLaunch.gameObject.SetActive(false);
			nukeCam.gameObject.SetActive(true);
			nukeStartTime = Time.timeSinceLevelLoad;
			transform.GetComponent<HideEverything>().enabled = true;
		}
		// After ten seconds this runs every frame and sets both destroyed counts to their totals,
		// which drives the completion checks below.
		if(stats.nukeUsed && (nukeStartTime + 10.0f) < Time.timeSinceLevelLoad)
		{

			stats.NumberOfPrimaryTargetsDestroyed = numberOfPrimaryTargets;
			stats.NumberOfSecondaryTargetsDestroyed = numberOfSecondaryTargets;
		}
		// After a resume the chosen camera is applied again, and the flag is cleared so this
		// happens once.
		if(stats.resumed)
		{
			SetCamera();
			stats.resumed = false;
		}
		// HUD texts and enemy indicators follow showControls; secondary indicators appear only
		// once the primary phase is done.
		if(stats.showControls == true)
		{
			if(!topLeftMessage.enabled)
			{
				topLeftMessage.enabled = true;
			}
			if(!topRightMessage.enabled)
			{
				topRightMessage.enabled = true;
			}
			if(!bottomRightMessage.enabled)
			{
				bottomRightMessage.enabled = true;
			}

			enemyIndicatorsPrimary.SetActive(true);
			if(IsPrimaryLevelComplete == true)
			{
				enemyIndicatorsSecondary.SetActive(true);
			}

		}
		else if(stats.showControls == false)
		{
			if(topLeftMessage.enabled)
			{
				topLeftMessage.enabled = false;
			}
			if(topRightMessage.enabled)
			{
				topRightMessage.enabled = false;
			}
			if(bottomRightMessage.enabled)
			{
				bottomRightMessage.enabled = false;
			}
			enemyIndicatorsSecondary.SetActive(false);
			enemyIndicatorsPrimary.SetActive(false);

		}
		if(stats.gameState == (int)GameState.Running)
		{
			calculateTime();
            // Counter text is rebuilt every running frame and later assignments win. On levels 0
            // and 13 the jet tally replaces the primary count, and in the secondary phase the
            // secondary count replaces it.
            if (!stats.IsPrimaryLevelComplete && (stats.level != 7 && stats.level !=0))
			{
				if(stats.playerLanguage == (int)GameLangauges.ENG)
				{
						topLeftMessage.text = topLeftMessageText + "  :  " + stats.NumberOfPrimaryTargetsDestroyed + "/" + numberOfPrimaryTargets; 
				}
				else if(stats.playerLanguage == (int)GameLangauges.RU)
				{
					topLeftMessage.text = topLeftMessageTextRussian  + "  :  " + stats.NumberOfPrimaryTargetsDestroyed + "/" + numberOfPrimaryTargets; 
				}
			}
            if (IsPrimaryLevelComplete && SecondaryLevelExists && stats.level != 7)
			{
				if(stats.playerLanguage == (int)GameLangauges.ENG)
				{
					topLeftMessage.text = topLeftSecondMessageText  + "  :  " + stats.NumberOfSecondaryTargetsDestroyed + "/" + numberOfSecondaryTargets; 
				}
				else if(stats.playerLanguage == (int)GameLangauges.RU)
				{
					topLeftMessage.text = topLeftSecondMessageTextRussian  + "  :  " + stats.NumberOfSecondaryTargetsDestroyed + "/" + numberOfSecondaryTargets; 
				}
			}

            if (stats.level == 0 || stats.level == 13)
            {
                if (stats.playerLanguage == (int)GameLangauges.ENG)
                {
                    topLeftMessage.text = topLeftMessageText + " : " + (stats.numberOfJetsDestroyed);
                }
                else if (stats.playerLanguage == (int)GameLangauges.RU)
                {
                    topLeftMessage.text = topLeftMessageTextRussian + " : " + (stats.numberOfJetsDestroyed);
                }
            }


			// Seconds are not zero-padded, e.g. 3 minutes 5 seconds shows as "label  -  3:5".
			if(stats.level != 7 && stats.level != 8 && stats.level != 9 && stats.level != 10 && stats.level != 13)
			{
				if(stats.playerLanguage == (int)GameLangauges.ENG)
				{
					topRightMessage.text = topRightMessageText + "  -  " + minutes +":" +  seconds;
					
				}
				else if(stats.playerLanguage == (int)GameLangauges.RU)
				{
					topRightMessage.text = topRightMessageTextRussian + "  -  " + minutes + ":" + seconds;
					
				}
			}
			if(isSoundPaused && stats.isSoundFxOn)
			{
				secondaryBreifingSource.Play();
				isSoundPaused = false;
			}
			
			
		}	
		else if(stats.gameState == (int)GameState.Paused)
		{
			// This runs after the showControls block in the same frame, so the texts stay hidden
			// while paused even if showControls is true.
			topLeftMessage.enabled = false;
			topRightMessage.enabled = false;
			bottomRightMessage.enabled = false;
			if(secondaryBreifingSource.isPlaying)
			{
				secondaryBreifingSource.Pause();
				isSoundPaused = true;
			}
		}
		else if(stats.gameState == (int)GameState.Success)
		{
			// On success the text objects are deactivated, not just disabled, so the showControls
			// block cannot bring them back.
			topLeftMessage.gameObject.SetActive(false);
			topRightMessage.gameObject.SetActive(false);
			bottomRightMessage.gameObject.SetActive(false);
			secondaryBreifingSource.Stop();
		}
		else if(stats.gameState == (int)GameState.Failed && !confirm)
		{
			// This repeats every frame until confirm is set, which happens only in the Android
			// branch below. Each pass shows stats.missionFailMessage, saves and freezes time.
			topLeftMessage.gameObject.SetActive(false);
			topRightMessage.gameObject.SetActive(false);
			bottomRightMessage.gameObject.SetActive(false);
			stats.showControls = false;
			secondaryBreifingSource.Stop();
			levelCompleteText.text = stats.missionFailMessage;
			levelCompleteText.gameObject.SetActive(true);
			stats.SaveDataToFile();
			endCount += 0.001f;
			if(endCount > 0.0f)
			{
				stats.isMissionStateConfirmed = true;
				Time.timeScale = 0.0f;
			}
			if(!confirm && !stats.isInappDone && Application.platform == RuntimePlatform.Android)
			{
				// Range(0,3) gives 0, 1 or 2, and both 0 and 1 show the interstitial, so the
				// chance is two in three. The score posted is Time.time in whole seconds.
				int randomNumber = UnityEngine.Random.Range(0,3);
				if(randomNumber == 0)
				{
					Chartboost.CBBinding.showInterstitial("Default");
					Debug.Log("PlayHaven : `` " + randomNumber);
				}
				else if(randomNumber == 1)
				{
					Chartboost.CBBinding.showInterstitial("Default");
				}
				stats.PostAndStoreScoreToLeaderboard((int)Time.time);
				confirm = true;
			}
		}

		// While the first briefing shows, the "i" key, joystick button 12 or a touch on the skip
		// texture ends it.
		if(introCam.enabled)
		{
			if(Moga_Input.GetKeyUp("i") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button12))
			{
				SkipButtonPressed();
			}
			if(Moga_Input.touchCount > 0)
			{
				if((Moga_Input.GetTouch(0).phase == TouchPhase.Began))
				{
					// The skip texture's viewport position is turned into screen pixels with the
					// current camera. A new touch must fall strictly inside that point plus the
					// inset size, e.g. from (0,0) to about (170,65).
					if(Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(skip.transform.position).x)
					{
						if(Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(skip.transform.position).x + skip.pixelInset.width)
						{
							if(Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(skip.transform.position).y)
							{
								if(Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(skip.transform.position).y + skip.pixelInset.height)
								{
									
									SkipButtonPressed();													
								}
							}
						}
					}
				}			
			}
		}
		// When the briefing time runs out without a skip, play starts: the plane moves, controls
		// show and god mode ends.
		if(((timeKeeper + primaryBreifingTime) < Time.time) && introCam.enabled)
		{
			introCam.enabled = false;
			SetCamera();
			
			stats.movePlane = true;
			stats.showControls = true;
			stats.godMode = false;
			skip.gameObject.SetActive(false);
		}
		
		// GetKey is true on every frame the key is held, so SetCamera repeats while it is down;
		// "1" wins over "2", and "2" over "3".
		if(Moga_Input.GetKey("1"))
		{
			stats.cameraInUse = (int)CameraUse.closeCamera;
			SetCamera();
		}
		else if(Moga_Input.GetKey("2"))
		{
			stats.cameraInUse = (int)CameraUse.farCamera;
			SetCamera();
		}
		else if(Moga_Input.GetKey("3"))
		{
			stats.cameraInUse = (int)CameraUse.fpsCamera;
			SetCamera();
		}
		
		// IsPrimaryLevelComplete makes this run once. Without a secondary phase it only sets the
		// flag, and the completion block below ends the mission in the same frame.
		if(stats.NumberOfPrimaryTargetsDestroyed == stats.NumberOfPrimaryTargets  && IsPrimaryLevelComplete == false)
		{
			IsPrimaryLevelComplete = true;
			if(SecondaryLevelExists)
			{
				// Except on level 6, the secondary phase reveals the assigned tanks and plays a
				// second briefing on introCam_2 with the plane held and god mode on.
				if(stats.level != 6)
				{
					if(tank!=null)
						tank.SetActive(true);
					if(tank1!=null)
						tank1.SetActive(true);
					if(tank2!=null)
						tank2.SetActive(true);
					if(tank3!=null)
						tank3.SetActive(true);
					if(tank4!=null)
						tank4.SetActive(true);
					if(tank5!=null)
						tank5.SetActive(true);
					farCam.enabled = false;
					if(stats.level == 9)
					{
						farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);
					}					fpsCam.enabled = false;
					closeCam.enabled = false;
					if(stats.level == 9)
					{
						closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);
					}
					introCam.enabled = false;
					introCam_2.gameObject.SetActive(true);
					introCam_2.enabled = true;
					stats.showControls = false;
					timeKeeper_2 = Time.time;			
					stats.movePlane = false;
					stats.godMode = true;
					// The budget is extended, not restarted, because calculateTime still counts
					// from level load.
					primarySeconds = primarySeconds + secondarySeconds;
				
					if(stats.playerLanguage == (int)GameLangauges.ENG)
					{
						bottomRightMessage.text = secondaryRightMessageText;
					}
					else if(stats.playerLanguage == (int)GameLangauges.RU)
					{
						bottomRightMessage.text = secondaryRightMessageTextRussian;
					}
				
					// The secondary briefing audio plays only with sound effects on and no nuke
					// used.
					if(stats.isSoundFxOn && !stats.nukeUsed)
					{
						secondaryBreifingSource.Play();
					}
					enemyIndicatorsSecondary.SetActive(true);
					enemyIndicatorsPrimary.SetActive(false);
				}
				// Level 6 gets the extra time and the new bottom-right text but no second briefing
				// or tanks.
				if(stats.level == 6)
				{
					primarySeconds = primarySeconds + secondarySeconds;
					if(stats.playerLanguage == (int)GameLangauges.ENG)
					{
						bottomRightMessage.text = secondaryRightMessageText;
					}
					else if(stats.playerLanguage == (int)GameLangauges.RU)
					{
						bottomRightMessage.text = secondaryRightMessageTextRussian;
					}
					// The stored English secondary text is replaced by a single space once it has
					// been shown.
					secondaryRightMessageText = " ";
				}
			}
		}

		// This runs each frame after the primary phase until stats.isLevelConfirmed is set.
		if(!stats.isLevelConfirmed && IsPrimaryLevelComplete)
		{
			// The secondary briefing ends after secondaryBreifingTime seconds, and then play
			// resumes on the chosen camera.
			if(((timeKeeper_2 + secondaryBreifingTime) < Time.time) && introCam_2.enabled)
			{
				introCam_2.enabled = false;
				SetCamera();
				stats.showControls = true;
				stats.movePlane = true;
				stats.godMode = false;	
			}
			if(SecondaryLevelExists)
			{
				// Success comes only when the secondary destroyed count equals the total in stats.
				if(stats.NumberOfSecondaryTargetsDestroyed == stats.NumberOfSecondaryTargets)
				{
					IsSecondaryLevelComplete = true;
					levelCompleteText.gameObject.SetActive(true);
					stats.isLevelConfirmed = true;
					stats.gameState = (int)GameState.Success;
					stats.isMissionStateConfirmed = true;
					stats.showControls = false;

					if(!confirm && !stats.isInappDone && Application.platform == RuntimePlatform.Android)
					{
						int randomNumber = UnityEngine.Random.Range(0,3);
						if(randomNumber == 0)
						{
							Chartboost.CBBinding.showInterstitial("Default");
						}
						else if(randomNumber == 1)
						{
							Chartboost.CBBinding.showInterstitial("Default");
						}
						stats.PostAndStoreScoreToLeaderboard((int)Time.time);
						confirm = true;
					}
					if(level == 1 && !stats.GetAchievementState(Achievement.BasicMissionComplete))
					{
						stats.StoreUnlockedAchievementId(Achievement.BasicMissionComplete,Achievement.Basicachievement);
					}
					else if(level == 2 && !stats.GetAchievementState(Achievement.AdvancedMissionComplete))
					{
						stats.StoreUnlockedAchievementId(Achievement.AdvancedMissionComplete, Achievement.AdvancedMissionAchievement);
					}
					// The no-damage achievement counts only on levels 1, 2, 4, 5 and 10, and only
					// if stats.isDamaged is false.
					if((level == 1 || level == 2 || level == 4	|| level == 5 || level == 10) && !stats.GetAchievementState(Achievement.NoDamageWonAchievement))
					{
						if(!stats.isDamaged)
						{
							stats.StoreUnlockedAchievementId(Achievement.NoDamageWonAchievement, Achievement.NoDamageAchievement);
						}
					}
					stats.SaveDataToFile();
					// Data is saved before time is frozen for the result screen.
					Time.timeScale = 0.0f;				
				}
			}
			else if(!SecondaryLevelExists)
			{
				// With no secondary phase, finishing the primary targets ends the mission at once.
				levelCompleteText.gameObject.SetActive(true);
				stats.showControls = false;
				stats.gameState = (int)GameState.Success;
				stats.isMissionStateConfirmed = true;
				if(!confirm && !stats.isInappDone &&  Application.platform == RuntimePlatform.Android)
				{
					int randomNumber = UnityEngine.Random.Range(0,3);
					if(randomNumber == 0)
					{
						Chartboost.CBBinding.showInterstitial("Default");
					}
					else if(randomNumber == 1)
					{
						Chartboost.CBBinding.showInterstitial("Default");
					}
					stats.PostAndStoreScoreToLeaderboard((int)Time.time);
					confirm = true;
				}
				if(level == 3 && !stats.GetAchievementState(Achievement.AdvancedLevelComplete))
				{
					stats.StoreUnlockedAchievementId(Achievement.AdvancedLevelComplete, Achievement.AdvancedLevelAchievement);
				}
				stats.SaveDataToFile();
				Time.timeScale = 0.0f;
				stats.isLevelConfirmed = true; 
			}

		}
	}
	
	/// <summary>
	/// Switches to one of the three play cameras by stats.cameraInUse and records it as
	/// stats.currentCamera. Any other value leaves the cameras unchanged.
	/// </summary>
	public void SetCamera()
	{
		if(stats.cameraInUse == (int)CameraUse.closeCamera)
		{
			closeCam.enabled = true;
			if(stats.level == 9)
			{
				closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			}
			farCam.enabled = false;
			if(stats.level == 9)
			{
				farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			}
			fpsCam.enabled = false;
			stats.currentCamera = closeCam;
		}
		else if(stats.cameraInUse == (int)CameraUse.farCamera)
		{
			closeCam.enabled = false;
			if(stats.level == 9)
			{
				closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			}
			farCam.enabled = true;
			if(stats.level == 9)
			{
				farCam.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			}
			fpsCam.enabled = false;
			stats.currentCamera = farCam;
		}
		else if(stats.cameraInUse == (int)CameraUse.fpsCamera)
		{
			closeCam.enabled = false;
			if(stats.level == 9)
			{
				closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			}
			farCam.enabled = false;
			if(stats.level == 9)
			{
				farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			}
			fpsCam.enabled = true;
			stats.currentCamera = fpsCam;
		}
	}

	/// <summary>
	/// Time remaining = budget minus elapsed. The float is cast to int before dividing, e.g. 75.4 s
	/// elapsed gives 1 min 15 s, and a budget of 300 gives 5 min 0 s.
	/// </summary>
	public void calculateTime()
	{
		minutes = (int)Time.timeSinceLevelLoad / 60;
		seconds = (int)Time.timeSinceLevelLoad % 60;
		
		int tempMin = primarySeconds/ 60;
		int tempSeconds = primarySeconds % 60;

		// Subtracting part by part can leave seconds negative, so one minute is borrowed: 5-1 = 4
		// and 0-15 = -15 become 3 min 45 s.
		minutes = tempMin - minutes;
		seconds = tempSeconds - seconds;
		if(seconds < 0)
		{
			minutes = minutes - 1;
			seconds = seconds + 60;
		}

		stats.minutesRemaining = minutes;
		stats.secondsRemaining = seconds;

		// On levels 6 and 0, with five seconds or less left before the primary phase ends, one
		// primary target is marked destroyed.
		if(stats.level == 6 || stats.level == 0)
		{
			if(seconds <= 5 && minutes <= 0 && !IsPrimaryLevelComplete)
			{
				stats.NumberOfPrimaryTargetsDestroyed = 1;
			}			
		}
		// On level 0, with a second or less left, all primary targets are marked destroyed, which
		// completes the phase in LateUpdate.
		if(stats.level == 0)
		{
			if(((minutes * 60) + seconds) <= 1 && !IsPrimaryLevelComplete)
			{
				stats.NumberOfPrimaryTargetsDestroyed = stats.NumberOfPrimaryTargets;
			}
		}
		// At 0:01 or 0:00 the scud launch is flagged and the view moves to the ending camera.
		if(seconds <= 1 && minutes <= 0)
		{
			stats.launchScud = true;
		
			closeCam.enabled = false;
			if(stats.level == 9)
			{
				closeCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			}		
			farCam.enabled = false;
			if(stats.level == 9)
			{
				farCam.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			}
			fpsCam.enabled = false;
			endingCamScudLaunch.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Ends the first briefing early: it mutes the primary briefing audio on GUIManager and hides
	/// the skip button.
	/// </summary>
	private void SkipButtonPressed()
	{
		stats.godMode = false;
		enemyIndicatorsPrimary.SetActive(true);
		introCam.enabled = false;
		SetCamera();
		
		stats.movePlane = true;
		stats.showControls = true;
		// A zero start time means the briefing timeout check can no longer delay play.
		timeKeeper = 0.0f;
		GetComponent<GUIManager>().primaryBreifingSource.volume = 0.0f;
		skip.gameObject.SetActive(false);
		// On levels 0 and 13 skipping also sets destroyEverything on JetsFormationMovement.
		if(stats.level == 0 || stats.level == 13)
		{
			GetComponent<JetsFormationMovement>().destroyEverything = true;
		}
	}

    /// <summary>
    /// Shows only the jet picked in the statistics; the other jets keep their scene state.
    /// </summary>
    public void SelectJet()
    {
        jets[stats.slectedJetId].SetActive(true);
    }
}
