/*
 * Drives the in-level HUD and pause menu. Start sizes the HUD GUITextures from the screen size,
 * restores the saved camera, control, sound and music choices by swapping button textures, creates
 * the briefing and music audio sources, and freezes time. LateUpdate then runs each frame over the
 * shared GameStatistics instance: it reads flags such as paused, gameState, showControls and
 * launchScud, and turns touch, keyboard and Moga input into calls to the private handlers. Each
 * toggle button shows one texture in its GUITexture and keeps the other in its paired Texture
 * field, so one SwapTextures call flips the button and a second call restores it. The game stays
 * frozen until the calibrate handler or a resume sets the time scale back to one.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {

	/// <summary>
	/// Shared game state fetched in Start. Nearly every branch below reads or writes it, and Unity
	/// runs Start before the first LateUpdate, so it is set by the time LateUpdate uses it.
	/// </summary>
	private GameStatistics stats;
	/// <summary>
	/// Highlight for the Moga pause-menu selection. LateUpdate copies the selected item's position
	/// and pixel inset onto it each frame while paused.
	/// </summary>
	public GUITexture pointer;
	/// <summary>
	/// Set once by CalibratePressedOnLevelStart. While it is false, LateUpdate listens for the
	/// calibrate key and calibrate touch.
	/// </summary>
	private bool calibrated;
	
	// Keys
	public GUITexture calibrateScreen;
	public GUITexture calibrateButton;
	public GUITexture pauseButton;
	public GUITexture pauseBackground;
	public GUITexture resumeButton;
	/// <summary>
	/// Each xxxOn GUITexture is paired with an xxxOff Texture. After SwapTextures, the Off field
	/// holds whichever texture the button is not showing, so the names describe the pair and not
	/// the current state.
	/// </summary>
	public GUITexture joystickOn;
	public Texture joystickOff;
	public GUITexture tiltOn;
	public Texture tiltOff;
	public GUITexture soundFxOn;
	public Texture soundFxOff;
	public GUITexture musicOn;
	public Texture musicOff;
	
	public GUITexture birdsEyeOn;
	public Texture birdsEyeOff;
	public GUITexture orthogonalOn;
	public Texture orthogonalOff;
	public GUITexture firstPersonOn;
	public Texture firstPersonOff;
	public GUITexture simulatorOn;
	public Texture simulatorOff;
	
	// Scud Variables
	public GameObject scud;
	public GameObject scudSmoke;
	/// <summary>
	/// Not a speed. It is a counter raised by 0.001 on each frame of the launch: above 3.5 the
	/// missile starts to curve, and above 5.0 the mission ends.
	/// </summary>
	public float scudSpeed = 0.001f; // Distance
	public bool isScudSequence = true;
	public float speed = 10.0f;     //The speed of the Scud in mph.
	/// <summary>
	/// Distance the Scud moves along its local z axis this frame, computed as speed times
	/// Time.deltaTime.
	/// </summary>
	private float transAmount;
	
	//staring briefing
	public AudioClip primaryBreifingSound;
	public AudioSource primaryBreifingSource;
	/// <summary>
	/// Set when the pause menu pauses a briefing that was playing, so resume restarts only a
	/// briefing that was interrupted.
	/// </summary>
	private bool isSoundPaused;
	
	//MusicFile
	public AudioClip musicFile;
	/// <summary>
	/// Created in Start. It is played and paused by the showControls block in LateUpdate and muted
	/// through its volume.
	/// </summary>
	private AudioSource musicFileSource;
	public AudioClip musicFileLastLevel;
	
	//Moga
	public GUITexture mogaButton;
	public Texture mogaTextureOn;
	public Texture mogaTextureOff;

	//sfx
	public GUITexture targetDestroyed;
	/// <summary>
	/// Time at which the target-destroyed banner was last shown; LateUpdate hides the banner 0.5
	/// seconds later.
	/// </summary>
	private float destroyTime;
	
	//Delay music
	private int currentTrack;
	/// <summary>
	/// currentTrack 0 means musicFileLastLevel is playing on level 0, and 1 means musicFile.
	/// trackChangeTime is when Start ran or the last switch happened.
	/// </summary>
	private float trackChangeTime;
	
	//Calibration Screen
	public GUITexture calibrationText;
	/// <summary>
	/// Must hold at least 15 textures, in the index order used by CalibrationTextSelector; index 2
	/// is the English fallback.
	/// </summary>
	public Texture[] CalibrationLanguages;
	
	// Use this for initialization
	void Start () 
	{
		stats = GameStatistics.GetInstance("GUIManager");
		// Starting the clock at load means the first level-0 track switch comes 123 seconds in.
		trackChangeTime = Time.timeSinceLevelLoad;
		
		// If player language is RUSSIAN, use these art assets.
		if (stats.playerLanguage == GameStatistics.language.Russian)
		{
			ChangeTexturesToRussian();
		}
		
		// Instantiate CalibrationLanguage
		CalibrationTextSelector(GetApplicationSystemLanguage());

		
		// With timeScale 0, deltaTime-based motion and physics stop, so the level stays frozen
		// behind the calibrate screen until calibration sets the scale back to 1.
		Time.timeScale = 0;
		
		//Calibrate Stuff
		calibrateButton.pixelInset = new Rect(0,0,Screen.width/3,Screen.width/7);
		
		// Pause stuff
		pauseButton.pixelInset = new Rect(0,0,Screen.width/30,Screen.width/30);
		// The pause background covers the whole screen, so it sits behind every pause-menu button.
		pauseBackground.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		resumeButton.pixelInset = new Rect(0,0,Screen.width/3.75f,Screen.width/7.5f);
		
		
		//Camera
		birdsEyeOn.pixelInset = new Rect(0,0,(int)(Screen.width/3.75f),(int)(Screen.width/3.75f));
		orthogonalOn.pixelInset = new Rect(0,0,(int)(Screen.width/3.75f),(int)(Screen.width/3.75f));
		firstPersonOn.pixelInset = new Rect(0,0,(int)(Screen.width/3.75f),(int)(Screen.width/3.75f));
		
		// Controls
		joystickOn.pixelInset = new Rect(0,0,Screen.width/5,(int)(Screen.width/15f));
		musicOn.pixelInset = new Rect(0,0,Screen.width/5,(int)(Screen.width/15f));
		tiltOn.pixelInset = new Rect(0,0,Screen.width/7,(int)(Screen.width/18.4f));
		soundFxOn.pixelInset = new Rect(0,0,(int)(Screen.width/4.13f),(int)(Screen.width/21.8f));
		simulatorOn.pixelInset = new Rect(0,0,(int)(Screen.width/4.8f),(int)(Screen.width/17.142f));
		
		// Buttons
		mogaButton.pixelInset = new Rect(0,0,Screen.width/5.853f,Screen.height/12.549f);

		//SFX
		targetDestroyed.pixelInset = new Rect(0,0,Screen.width/3.75f,Screen.height/6.8817f);
		
		// Calibration Screen language
		calibrationText.pixelInset = new Rect(0,0,Screen.width,Screen.height/4.183f);
		// Set up Camera settings
		if (stats.currentCamSettings == 1)
		{
			// Only the selected camera's button keeps its texture; the other two are swapped to
			// their alternate. Values other than 1 to 3 swap nothing and leave cameraInUse
			// unchanged.
			stats.cameraInUse = 1;
			SwapTextures(ref orthogonalOn,ref orthogonalOff);
			SwapTextures(ref firstPersonOn,ref firstPersonOff);
		}
		else if (stats.currentCamSettings == 2)
		{
			stats.cameraInUse = 2;
			SwapTextures(ref birdsEyeOn,ref birdsEyeOff);
			SwapTextures(ref firstPersonOn,ref firstPersonOff);
		}
		else if (stats.currentCamSettings == 3)
		{
			stats.cameraInUse = 3;
			SwapTextures(ref birdsEyeOn,ref birdsEyeOff);
			SwapTextures(ref orthogonalOn,ref orthogonalOff);
		}
		
		// Set up controller - new
		if (stats.currentControlSettings == 1)
		{
			// Setting 1 is the simulator (newTiltJoystick), 2 the old tilt and 3 the old joystick.
			// The two unselected buttons are swapped, and exactly one of the three flags is left
			// true.
			SwapTextures(ref tiltOn,ref tiltOff);
			SwapTextures(ref joystickOn,ref joystickOff);
			
			stats.newTiltJoystick = true;
			stats.oldJoystick = false;
			stats.oldTilt = false;
		}
		else if (stats.currentControlSettings == 2)
		{
			SwapTextures(ref simulatorOn,ref simulatorOff);
			SwapTextures(ref joystickOn,ref joystickOff);
			
			stats.oldTilt = true;
			stats.newTiltJoystick =false;
			stats.oldJoystick = false;
		}
		else if (stats.currentControlSettings == 3)
		{
			SwapTextures(ref simulatorOn,ref simulatorOff);
			SwapTextures(ref tiltOn,ref tiltOff);
			
			stats.oldJoystick = true;
			stats.oldTilt = false;
			stats.newTiltJoystick = false;
		}
		
		// Set sfx and music
		if (stats.isSoundFxOn == false)
		{
			// With sound effects off, the button starts on its alternate texture, so the pair
			// stays in step with isSoundFxOn for SoundFxButtonPressed.
			SwapTextures(ref soundFxOn,ref soundFxOff);
		}
		if (stats.isMusicOn == false)
		{
			SwapTextures(ref musicOn,ref musicOff);
		}
	
		//Setup primaryBriefing
		primaryBreifingSource = gameObject.AddComponent<AudioSource>();
		// The clip is assigned only when one is set in the Inspector. The source is created either
		// way, because later code calls Stop, Pause and isPlaying on it without checking.
		if(primaryBreifingSound != null)
		{
			primaryBreifingSource.clip = primaryBreifingSound;
		}
		primaryBreifingSource.loop = false;
		primaryBreifingSource.volume = 1.0f;

		// Toggle Moga
		if (stats.GetMogaStatus())
		{
			// Only the on state is applied here. Otherwise the button keeps the texture it has in
			// the scene.
			mogaButton.texture = mogaTextureOn;
		}
		
		// Music
		musicFileSource = gameObject.AddComponent<AudioSource>();
		// Level 0 starts with musicFileLastLevel, and LateUpdate then alternates it with
		// musicFile. Other levels loop musicFile only.
		if(stats.level == 0)
		{
			musicFileSource.clip = musicFileLastLevel;
		}
		else
		{
			musicFileSource.clip = musicFile;
		}
		musicFileSource.loop = true;
		musicFileSource.volume = 1.0f;

		// Check to see if sound is muted upon user preference
		if (stats.isMusicOn == false)
		{
			// Muted music is silenced through its volume rather than stopped. The showControls
			// logic can still play and pause it, and MusicButtonPressed only needs to change the
			// volume.
			musicFileSource.volume = 0.0f;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{}
	
	/// <summary>
	/// Runs the HUD in a fixed order each frame: banner and music timers, stopping the briefing on
	/// a nuke, Moga pause navigation, death and game-state gating of the pause button, calibration
	/// input, pause and resume input, the pause-menu toggles, and finally the Scud launch. Later
	/// blocks see state written by earlier ones in the same frame, so reordering them changes
	/// behaviour.
	/// </summary>
	void LateUpdate()
	{
		// Turn off tname
		if(stats.isLevelConfirmed)
		{
			// Hides the banner once the level is confirmed. A request raised later in this frame
			// can still show it again below.
			targetDestroyed.gameObject.SetActive(false);
		}
		
		// Switch Music while playing level 0.
		if (stats.level == 0)
		{
			// Worked timing: from load with currentTrack 0, the switch to musicFile happens on the
			// first frame after 123 seconds, and the switch back comes on the first frame more
			// than 193 seconds after that. The comparison is strict, so the frame exactly on the
			// mark does not switch.
			if (currentTrack == 0 && trackChangeTime + 123 < Time.timeSinceLevelLoad)
			{
				musicFileSource.Stop();
				musicFileSource.clip = musicFile;
				musicFileSource.Play();
				trackChangeTime = Time.timeSinceLevelLoad;
				currentTrack = 1;
			}
			if (currentTrack == 1 && trackChangeTime + 193 < Time.timeSinceLevelLoad)
			{
				musicFileSource.Stop();
				musicFileSource.clip = musicFileLastLevel;
				musicFileSource.Play();
				trackChangeTime = Time.timeSinceLevelLoad;
				currentTrack = 0;
			}
		}

		// Turn off breifing if nuked
		if (stats.isNuked == true)
		{
			if (primaryBreifingSource.isPlaying)
			{
				primaryBreifingSource.Stop();
				// The volume is zeroed as well as the source stopped, so any later Play call in
				// this file stays silent, because nothing here restores the briefing volume.
				primaryBreifingSource.volume = 0.0f;
			}
		}
		
		//SFX Target Destroyed
		if (stats.showTargetDestroyed == true)
		{
			// The request flag is consumed here, so one request shows the banner once; destroyTime
			// starts its 0.5-second display.
			destroyTime = Time.timeSinceLevelLoad;
			stats.showTargetDestroyed = false;
			targetDestroyed.gameObject.SetActive(true);
		}
		if (targetDestroyed.gameObject.activeSelf && destroyTime + 0.5f < Time.timeSinceLevelLoad )
		{
			targetDestroyed.gameObject.SetActive(false);
		}
		
		// Enable Moga pointer selection
		if (stats.paused == true)
		{
			// Item ids 0 to 7 map to resume, play again, main menu, the three camera buttons,
			// sound effects and music. Ids outside that range, such as the -1 set by
			// ResumeButtonPressed, match no case and leave the pointer where it is.
			switch (stats.mogaPauseMenuItemId)
			{
			case 0:
				pointer.transform.position = resumeButton.transform.position;
				pointer.pixelInset = resumeButton.pixelInset;
				break;
			case 1:
				// The play-again and main-menu positions and insets are read from stats, because
				// those buttons are not fields of this class.
				pointer.transform.position = stats.playAgainPosition;
				pointer.pixelInset = stats.playAgainPixelInset;
				break;
			case 2:
				pointer.transform.position = stats.mainMenuPosition;
				pointer.pixelInset = stats.mainMenuPixelInset;
				break;
			case 3:
				// The camera items use fixed viewport positions and a half-size copy of the
				// button's inset. For example, a 512-pixel camera button gives a 256 by 256
				// pointer.
				pointer.transform.position = new Vector3(0.462f,0.110f,0.01f);
				pointer.pixelInset = birdsEyeOn.pixelInset;
				pointer.pixelInset = new Rect(0, 0, pointer.pixelInset.width / 2f, pointer.pixelInset.height / 2f);
				break;
			case 4:
				pointer.transform.position = new Vector3(0.625f,0.110f,0.01f);
				pointer.pixelInset = orthogonalOn.pixelInset;
				pointer.pixelInset = new Rect(0, 0, pointer.pixelInset.width / 2f, pointer.pixelInset.height / 2f);
				break;
			case 5:
				pointer.transform.position = new Vector3(0.79f,0.110f,0.01f);
				pointer.pixelInset = firstPersonOn.pixelInset;
				pointer.pixelInset = new Rect(0, 0, pointer.pixelInset.width / 2f, pointer.pixelInset.height / 2f);
				break;
			case 6:
				pointer.transform.position = soundFxOn.transform.position;
				pointer.pixelInset = soundFxOn.pixelInset;
				break;
			case 7:
				pointer.transform.position = musicOn.transform.position;
				pointer.pixelInset = musicOn.pixelInset;
				break;
			}
			// Navigation wraps. Pressing right on 7 raises the id to 8, which the second check
			// turns into 0. Pressing left on 0 gives -1, which becomes 7. From -1, pressing right
			// gives 0.
			if (Moga_Input.GetKeyUp("right") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button5))
			{
				Debug.Log(stats.mogaPauseMenuItemId);
				if (stats.mogaPauseMenuItemId <= 7)
				{
					stats.mogaPauseMenuItemId++;
				}
				if (stats.mogaPauseMenuItemId > 7)
				{
					stats.mogaPauseMenuItemId = 0;
				}
			}
			if (Moga_Input.GetKeyUp("left") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button4))
			{
				Debug.Log(stats.mogaPauseMenuItemId);
				if (stats.mogaPauseMenuItemId >= 0)
				{
					stats.mogaPauseMenuItemId--;
				}
				if (stats.mogaPauseMenuItemId < 0)
				{
					stats.mogaPauseMenuItemId = 7;
				}
			}
			if (Moga_Input.GetKeyUp("b") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button14))
			{
				// Confirm acts on the highlighted item. Items 1 and 2 only record the choice in
				// mogaPauseMenuItemSelectedId for other code to act on.
				switch (stats.mogaPauseMenuItemId)
				{
				case 0:
					ResumeButtonPressed();
					break;
				case 1:
					stats.mogaPauseMenuItemSelectedId = 1;
					break;
				case 2:
					stats.mogaPauseMenuItemSelectedId = 2;
					break;
				case 3:
					BirdsEyeOnPressed ();
					break;
				case 4:
					OrthogonalPressed ();
					break;
				case 5:
					FirstPersonPressed ();
					break;
				case 6:
					SoundFxButtonPressed();
					break;
				case 7:
					MusicButtonPressed();
					break;
				}
			}
		}
		// Disable player control upon DEATH!
		if (stats.IsPlayerAlive == false)
		{
			// Death forces gameState to Dead here, so the Dead block below hides the pause button
			// and stops the briefing in the same frame.
			stats.showControls = false;
			pauseButton.gameObject.SetActive(false);
			stats.gameState = GameStatistics.GameState.Dead;
		}
		
		// Disable pause button during certain game states
		if (stats.gameState == GameStatistics.GameState.Running)
		{
			pauseButton.gameObject.SetActive(true);
		}
		if (stats.gameState == GameStatistics.GameState.DifficultyChoice)
		{
			pauseButton.gameObject.SetActive(false);
			targetDestroyed.gameObject.SetActive(false);
			primaryBreifingSource.Stop();
		}
		if (stats.gameState == GameStatistics.GameState.Dead)
		{
			pauseButton.gameObject.SetActive(false);
			primaryBreifingSource.Stop();
		}
		
		// Disable pause button while the control card is up
		if (stats.showControls == true)
		{
			// showControls drives both the pause button's enabled state and the music. Music plays
			// while controls are shown and is paused otherwise, which is how pausing, death and
			// the Scud launch silence it.
			pauseButton.enabled = true;
			if (musicFileSource.isPlaying == false)
			{
				musicFileSource.Play();
			}
		}
		else if (stats.showControls == false)
		{
			pauseButton.enabled = false;
			if (musicFileSource.isPlaying == true)
			{
				musicFileSource.Pause();
			}
		}
		
		//MainMenu
		if (calibrated == false)
		{
			// Hijacking the code for determining if the player pressed the resumeButton on the pause menu.
			
			//Calibrate input - Moga controller or touch controls
			if (Moga_Input.GetKeyDown("q") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button14))
			{
				// Key q (checked with GetKeyDown) or Moga button 14 (checked with GetKeyUp)
				// calibrates, but only while gameState is GameMenu.
				if (stats.gameState == GameStatistics.GameState.GameMenu)
				{
					CalibratePressedOnLevelStart();
				}
			}
			// Check to see if the player used touch input too.  If not, then don't worry about it.
			if (stats.isCalibrated == false && Moga_Input.touchCount > 0)
			{
				// A touch counts only when the first touch ends and lands strictly inside the
				// calibrate button. The button's viewport position is converted to screen pixels,
				// and its inset width and height give the far edges. Every manual hit test below
				// uses the same pattern.
				if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
				{
					// Check to see if the player pressed the calibrate button.
					if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).x)
					{
						if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).x + calibrateButton.pixelInset.width)
						{	
							if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).y)
							{
								if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(calibrateButton.transform.position).y + calibrateButton.pixelInset.height)
								{
									if (stats.gameState == GameStatistics.GameState.GameMenu)
									{
										CalibratePressedOnLevelStart();
									}
								}
							}
						}
					}
				}		
			}
		}
		
		if (Moga_Input.GetKeyUp("l"))
		{
			// Keyboard l opens the pause menu directly instead of through PauseButtonPressed. It
			// skips the analytics log, the save, the music and briefing pause, the Moga button and
			// the item reset, and it works in any game state.
			stats.gameState = GameStatistics.GameState.Paused;
			stats.showControls = false;
			Time.timeScale = 0;
			pauseButton.gameObject.SetActive(false);
			pauseBackground.gameObject.SetActive(true);
			resumeButton.gameObject.SetActive(true);
			joystickOn.gameObject.SetActive(true);
			tiltOn.gameObject.SetActive(true);
			soundFxOn.gameObject.SetActive(true);
			musicOn.gameObject.SetActive(true);
			birdsEyeOn.gameObject.SetActive(true);
			orthogonalOn.gameObject.SetActive(true);
			firstPersonOn.gameObject.SetActive(true);
			simulatorOn.gameObject.SetActive(true);
			stats.paused = true;
			//enable pause handler on the pause menu.
			(gameObject.GetComponent("GameEndingManager") as GameEndingManager).enablePauseMenuButtons();
		}
		
		// Pause input
		if (Moga_Input.touchCount > 0)
		{
			if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// Check to see if the player pressed the puse button.
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).x)
				{
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).x + pauseButton.pixelInset.width)
					{	
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).y)
						{
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(pauseButton.transform.position).y + pauseButton.pixelInset.height)
							{
								// Touch pause works only in the Running state, so the button
								// cannot open the menu while paused, dead, in the menu or choosing
								// difficulty.
								if (stats.gameState == GameStatistics.GameState.Running)
								{
									PauseButtonPressed();
								}
							}
						}
					}
				}
			}		
		}
		
		if (Moga_Input.GetKeyUp("0") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button0))
		{
			// Key 0 or Moga button 0 toggles between pause and resume, but only after calibration.
			if (stats.paused == false && stats.isCalibrated == true)
			{
				PauseButtonPressed();
			}
			else if (stats.paused == true && stats.isCalibrated == true)
			{
				ResumeButtonPressed();
			}
		}
		
		// This block runs after the pause block in the same frame. The touch that just paused is
		// therefore also tested against the resume button, and it resumes only if it also lands
		// inside that button.
		if (stats.paused == true && Moga_Input.touchCount > 0)
		{
			if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// Check to see if the player pressed the resume button.
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).x)
				{
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).x + resumeButton.pixelInset.width)
					{	
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).y)
						{
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(resumeButton.transform.position).y + resumeButton.pixelInset.height)
							{
								if (stats.gameState == GameStatistics.GameState.Paused)
								{
									ResumeButtonPressed();
								}
							}
						}
					}
				}
			}		
		}
		
		// Moga Toggle
		if (stats.paused == true && Moga_Input.touchCount > 0)
		{
			if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				//Check to see if the player pressed the moga button
				if ( mogaButton.HitTest(Moga_Input.GetTouch(0).position))		
				{
					if (stats.GetMogaStatus())
					{
						mogaButton.texture = mogaTextureOff;
						stats.SetMogaStatus(false);
						pointer.enabled = false;
						stats.SaveDataToFile();
					}
					else if (stats.GetMogaStatus() == false)
					{
						mogaButton.texture = mogaTextureOn;
						stats.SetMogaStatus(true);
						pointer.enabled = true;
						stats.SaveDataToFile();
					}
				}	
			}
		}
		// Camera Toggle
		if (stats.paused == true && Moga_Input.touchCount > 0)
		{
			if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// Check to see if the player pressed the birds eye button.
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).x)
				{
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).x + birdsEyeOn.pixelInset.width)
					{	
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).y)
						{
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(birdsEyeOn.transform.position).y + birdsEyeOn.pixelInset.height)
							{
								// Each camera button is tested separately against the same ended
								// touch. Pressing the camera already in use only logs the press.
								BirdsEyeOnPressed();
							}
						}
					}
				}
			}		
		}
		if (stats.paused == true && Moga_Input.touchCount > 0)
		{
			if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// Check to see if the player pressed the orthogonal button.
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).x)
				{
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).x + orthogonalOn.pixelInset.width)
					{	
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).y)
						{
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(orthogonalOn.transform.position).y + orthogonalOn.pixelInset.height)
							{
								OrthogonalPressed();
							}
						}
					}
				}
			}		
		}
		if (stats.paused == true && Moga_Input.touchCount > 0)
		{
			if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// Check to see if the player pressed the first person button.
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).x)
				{
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).x + firstPersonOn.pixelInset.width)
					{	
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).y)
						{
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(firstPersonOn.transform.position).y + firstPersonOn.pixelInset.height)
							{
								FirstPersonPressed();
							}
						}
					}
				}
			}		
		}
		
		//Control Toggle
		if (stats.paused == true && Moga_Input.touchCount > 0)
		{
			if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				//Check to see if the player pressed the tilt button.
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).x)
				{
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).x + tiltOn.pixelInset.width)
					{	
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).y)
						{
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(tiltOn.transform.position).y + tiltOn.pixelInset.height)
							{
								// Pressing the control already in use only logs and clears the
								// other two flags. Otherwise resetControlsGUI first swaps the
								// current button back and then the new one is swapped, so exactly
								// one control button shows its selected state.
								LogScreenToGoogle("PauseMenu TiltOnClicked " + Application.loadedLevelName);
								//Check to see what option was already selected, so it doesn't redo it's control settings.
								if (stats.currentControlSettings == 2)	//oldTilt
								{
									//Do nothing.
								}
								else
								{
									resetControlsGUI(stats.currentControlSettings);
									SwapTextures(ref tiltOn,ref tiltOff);
									stats.oldTilt = true;
									stats.SetTiltControlsOn();
								}
								// Toggle off both controllers
								stats.oldJoystick = false;
								stats.newTiltJoystick = false;
								
							}
						}
					}
				}
			}		
		}
		// Control Toggle
		if (stats.paused == true && Moga_Input.touchCount > 0)
		{
			if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				//Check to see if the player pressed the joystick button.
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).x)
				{
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).x + joystickOn.pixelInset.width)
					{	
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).y)
						{
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(joystickOn.transform.position).y + joystickOn.pixelInset.height)
							{
								// Same pattern as the tilt button, with 3 as the joystick setting.
								LogScreenToGoogle("PauseMenu JoystickClicked " + Application.loadedLevelName);
								//Check to see what option was already selected, so it doesn't redo it's control settings.
								if (stats.currentControlSettings == 3)	//joystick
								{
									//Do nothing.
								}
								else
								{
									resetControlsGUI(stats.currentControlSettings);
									SwapTextures(ref joystickOn,ref joystickOff);
									stats.oldJoystick = true;
									stats.SetJoystickControlsOn();
								}
								
								// Toggle off both newJoystick and oldTilt
								stats.oldTilt = false;
								stats.newTiltJoystick = false;
								
							}
						}
					}
				}
			}		
		}
		// Control Toggle
		if (stats.paused == true && Moga_Input.touchCount > 0)
		{
			if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				//Check to see if the player pressed the simulator button.
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).x)
				{
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).x + simulatorOn.pixelInset.width)
					{	
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).y)
						{
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(simulatorOn.transform.position).y + simulatorOn.pixelInset.height)
							{
								// Same pattern again, with 1 as the simulator setting, which sets
								// newTiltJoystick.
								LogScreenToGoogle("PauseMenu SimulatorClicked " + Application.loadedLevelName);
								//Check to see what option was already selected, so it doesn't redo it's control settings.
								if (stats.currentControlSettings == 1)	//simulator
								{
									//Do nothing.
								}
								else
								{
									resetControlsGUI(stats.currentControlSettings);
									SwapTextures(ref simulatorOn,ref simulatorOff);
									stats.newTiltJoystick = true;
									stats.SetSimulatorControlsOn();
								}
								
								// Toggle off both control settings
								stats.oldTilt = false;
								stats.oldJoystick = false;
							}
						}
					}
				}
			}		
		}
		
		// Sound Fx Toggle
		if (stats.paused == true && Moga_Input.touchCount > 0)
		{
			if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// Check to see if the player pressed the sound fx button.
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).x)
				{
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).x + soundFxOn.pixelInset.width)
					{	
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).y)
						{
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(soundFxOn.transform.position).y + soundFxOn.pixelInset.height)
							{
								// Sound-effect and music presses are handled by the same methods
								// the Moga confirm path uses, so both input routes keep texture
								// and flag in step.
								SoundFxButtonPressed();
							}
						}
					}
				}
			}		
		}
		
		// Music Toggle
		if (stats.paused == true && Moga_Input.touchCount > 0)
		{
			if ( Moga_Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				// Check to see if the player pressed the music button.
				if (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).x)
				{
					if (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).x + musicOn.pixelInset.width)
					{	
						if (Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).y)
						{
							if (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(musicOn.transform.position).y + musicOn.pixelInset.height)
							{
								MusicButtonPressed();
							}
						}
					}
				}
			}		
		}
		
		// Trigger the Scud
		if (stats.launchScud == true && isScudSequence == true)
		{
			//Level-Specific Scud Cinematic
			if(stats.level == 1 || stats.level == 2 || stats.level == 5)	// Because these levels have slightly curvey silos
			{	
				// Only levels 1, 2 and 5 play the Scud cinematic. On other levels with
				// isScudSequence true, the launch flag has no effect in this method.
				transAmount = speed * Time.deltaTime;
				scudSmoke.SetActive(true);
				// The Scud moves along its own z axis, so once it starts rotating, its climb
				// follows the new heading.
				scud.transform.Translate(0,0,transAmount);
				
				// control static launch with increasing of smoke
				scudSpeed = scudSpeed + 0.001f;
				// Keeping the controls hidden also pauses the music through the showControls block
				// on the next frame.
				stats.showControls = false;
				// If Scud passes the pause point
				if (scudSpeed > 3.5f)
				{
					// Curve upwards
					scud.transform.Rotate(0.1f,0,0);
					// The counter rises per frame, not per second. From the default of 0.001 it
					// passes 3.5 after about 3,500 frames and 5.0 after about 5,000, roughly 58
					// and 83 seconds at 60 frames per second. Past 3.5 the missile pitches 0.1
					// degree per frame.
					if (scudSpeed > 5.0f)
					{
						stats.missionFailMessage = "Mission Failed : Time's Up";
						stats.gameState = GameStatistics.GameState.Dead;
					}
				}
			}	
		}
		else if(stats.launchScud == true && isScudSequence == false)
		{
			// Without the cinematic, the launch ends the mission on the same frame.
			stats.missionFailMessage = "Mission Failed : Time's Up";
			// Kill the player
			stats.gameState = GameStatistics.GameState.Dead;
		}
	}
	
	// Function to swapStates in the pause menu
	private void SwapTextures(ref GUITexture gTexture, ref Texture sTexture)
	{
			// Exchanges the button's shown texture with the one in the field passed by ref, so the
			// caller's field is updated. Two calls with the same pair restore the original state.
			Texture dummyTexture = gTexture.texture;
			gTexture.texture = sTexture;
			sTexture = dummyTexture;
	}
	
	// Reset button art options for camera
	private void resetCamGUI(int i)
	{
		// Swaps the button for camera i back to its alternate texture before another camera is
		// marked. A value of i outside 1 to 3 does nothing.
		if (i == 1)
		{
			SwapTextures(ref birdsEyeOn,ref birdsEyeOff);
		}
		else if (i == 2)
		{
			SwapTextures(ref orthogonalOn,ref orthogonalOff);
		}
		else if (i == 3)
		{
			SwapTextures(ref firstPersonOn,ref firstPersonOff);
		}
	}
	
	// Reset button art options for controls
	private void resetControlsGUI(int i)
	{
		// Uses the numbering from Start: 1 is the simulator, 2 the tilt and 3 the joystick.
		if (i == 1)
		{
			SwapTextures(ref simulatorOn,ref simulatorOff);
		}
		else if (i == 2)
		{
			SwapTextures(ref tiltOn,ref tiltOff);
		}
		else if (i == 3)
		{
			SwapTextures(ref joystickOn,ref joystickOff);
		}
	}
	
	// Player is swiping the pause button
	private void PauseButtonPressed()
	{
		// Freezes time, saves, shows all pause-menu buttons and the Moga button, pauses the music,
		// and records whether the briefing was interrupted. Selection starts at item 0 (resume),
		// and the pointer appears only when Moga is on. The GameEndingManager call requires that
		// component on this object.
		LogScreenToGoogle("PauseMenu GamePausedByPauseButton "+Application.loadedLevelName);
		stats.gameState = GameStatistics.GameState.Paused;
		stats.showControls = false;
		Time.timeScale = 0;
		stats.SaveDataToFile();
		pauseButton.gameObject.SetActive(false);
		pauseBackground.gameObject.SetActive(true);
		resumeButton.gameObject.SetActive(true);
		joystickOn.gameObject.SetActive(true);
		tiltOn.gameObject.SetActive(true);
		soundFxOn.gameObject.SetActive(true);
		musicOn.gameObject.SetActive(true);
		birdsEyeOn.gameObject.SetActive(true);
		orthogonalOn.gameObject.SetActive(true);
		firstPersonOn.gameObject.SetActive(true);
		simulatorOn.gameObject.SetActive(true);
		stats.paused = true;
		
		mogaButton.gameObject.SetActive(true);
		//sound handling
		musicFileSource.Pause();
		if (primaryBreifingSource.isPlaying)
		{
			primaryBreifingSource.Pause();
			isSoundPaused = true;
		}
		
		stats.mogaPauseMenuItemId = 0;
		if (stats.GetMogaStatus())
		{
			pointer.gameObject.SetActive(true);
		}
		
		
		//enable pause handler on the pause menu.
		(gameObject.GetComponent("GameEndingManager") as GameEndingManager).enablePauseMenuButtons();
	}

	//Resume Button Pressed from pause menu
	public void ResumeButtonPressed()
	{
		// Reverses the pause: time runs again, the menu is hidden, controls are shown, and
		// settings are stored and saved. Music is played whatever the setting, because muted music
		// already has zero volume. The tilt neutral value is re-read from the current device tilt,
		// but calibrationDegree is left as it was.
		Time.timeScale = 1;
		stats.gameState = GameStatistics.GameState.Running;
		stats.showControls = true;
		pauseButton.gameObject.SetActive(true);
		pauseBackground.gameObject.SetActive(false);
		resumeButton.gameObject.SetActive(false);
		joystickOn.gameObject.SetActive(false);
		tiltOn.gameObject.SetActive(false);
		soundFxOn.gameObject.SetActive(false);
		musicOn.gameObject.SetActive(false);
		birdsEyeOn.gameObject.SetActive(false);
		orthogonalOn.gameObject.SetActive(false);
		firstPersonOn.gameObject.SetActive(false);
		simulatorOn.gameObject.SetActive(false);
		stats.resumed = true;
		stats.paused = false;
		
		mogaButton.gameObject.SetActive(false);
		// Sound resume
		if (isSoundPaused && stats.isSoundFxOn)
		{
			primaryBreifingSource.Play();
			isSoundPaused = false;
		}
		musicFileSource.Play();
		(gameObject.GetComponent("GameEndingManager") as GameEndingManager).disablePauseMenuButtons();
		
		stats.StorePauseMenuSettings();
		stats.SaveDataToFile();
		
		// -1 selects no item, so the pointer is not moved until the next PauseButtonPressed resets
		// the selection to 0.
		stats.mogaPauseMenuItemId = -1;
		pointer.gameObject.SetActive(false);
		
		// Turn player jetsound back on
		GameObject child = GameObject.FindGameObjectWithTag("PlayerPlane");
		if (stats.isSoundFxOn)
		{
			child.GetComponent<Controls>().jetSoundSource.volume = 1.0f;
		}
		else if (stats.isSoundFxOn == false)
		{
			child.GetComponent<Controls>().jetSoundSource.volume = 0.0f;
		}
		
		//reset the z acceleration on resume
		stats.calibrationValue = -Moga_Input.acceleration.y;
	}
	
	// Player clicked calibrate button in start menu
	private void CalibratePressedOnLevelStart()
	{
		// Starts the level. Time resumes, the device's current -acceleration.y becomes the tilt
		// neutral value, the calibrate screen and text are hidden, and the briefing plays if sound
		// effects are on. Both calibration flags are set, so the calibrate input checks stop.
		Time.timeScale = 1;
		
		stats.calibrationValue = -Moga_Input.acceleration.y;
					
		stats.gameState = GameStatistics.GameState.Running;
		calibrateButton.gameObject.SetActive(false);
		calibrateScreen.gameObject.SetActive(false);
		// Start intro sound
		if (stats.isSoundFxOn)
		{
			primaryBreifingSource.Play();
		}
		stats.isCalibrated = true;
		calibrated = true;
		calibrationText.gameObject.SetActive(false);
		
		
		
		// Calibrate pitch
		float roll = Mathf.Atan2(Mathf.Sqrt(Moga_Input.acceleration.y*Moga_Input.acceleration.y + Moga_Input.acceleration.x*Moga_Input.acceleration.x),
			Moga_Input.acceleration.z) * (180/Mathf.PI);
		
		// roll is the angle between the x/y part of the acceleration and z, from 0 to 180 degrees
		// because the first atan2 argument is never negative. When acceleration.y is positive,
		// roll is mirrored to 360 minus roll, giving a full 0 to 360 range. Example: x 0, y 0.5, z
		// -0.866 gives 150 degrees, mirrored to 210.
		if (-Moga_Input.acceleration.y >= 0)
		{
		}
		else if (-Moga_Input.acceleration.y < 0)
		{
			roll = 180 - roll + 180;
		}

		stats.calibrationDegree = roll;
	}
	
	// Player is pressing the birds eye button
	private void BirdsEyeOnPressed()
	{
		// Each camera handler logs the press. If a different camera is active, it swaps the old
		// button back, swaps the new one on, and records the choice in cameraInUse (1 birds eye, 2
		// orthogonal, 3 first person).
		LogScreenToGoogle("PauseMenu BirdsEyeClicked "+Application.loadedLevelName);
		if (stats.cameraInUse == 1)
		{
			// do nothing
		}
		else
		{
			resetCamGUI(stats.cameraInUse);
			SwapTextures(ref birdsEyeOn,ref birdsEyeOff);
			stats.cameraInUse = 1;
		}
	}
	
	//Player is pressing the orthog eye button
	private void OrthogonalPressed()
	{
		LogScreenToGoogle("PauseMenu OrthogonalClicked "+Application.loadedLevelName);
		// Same pattern as BirdsEyeOnPressed, for camera 2.
		if (stats.cameraInUse == 2)
		{
			//do nothing
		}
		else
		{
			resetCamGUI(stats.cameraInUse);
			SwapTextures(ref orthogonalOn,ref orthogonalOff);
			stats.cameraInUse = 2;
		}
	}
	
	// Player is pressing the First Person camera button
	private void FirstPersonPressed()
	{
		LogScreenToGoogle("PauseMenu FirstPersonClicked "+Application.loadedLevelName);
		// Same pattern, for camera 3.
		if(stats.cameraInUse == 3)
		{
			//do nothing
		}
		else
		{
			resetCamGUI(stats.cameraInUse);
			SwapTextures(ref firstPersonOn,ref firstPersonOff);
			stats.cameraInUse = 3;
		}
	}

	//player selected to turn sound fx off
	private void SoundFxButtonPressed()
	{
		// Each press flips the texture and the flag together, so they stay in step. The jet engine
		// volume picks up the new flag only when ResumeButtonPressed runs.
		if (stats.isSoundFxOn)
		{
			SwapTextures(ref soundFxOn,ref soundFxOff);
			stats.isSoundFxOn = false;
		}
		else if(stats.isSoundFxOn == false)
		{
			SwapTextures(ref soundFxOn,ref soundFxOff);
			stats.isSoundFxOn = true;
		}
	}
	
	//player selected to turn music fx off
	private void MusicButtonPressed()
	{
		// Unlike sound effects, the music volume changes at once, so the change is heard while the
		// menu is still open.
		if (stats.isMusicOn)
		{
			SwapTextures(ref musicOn,ref musicOff);
			stats.isMusicOn = false;
			musicFileSource.volume = 0.0f;
		}
		else if(stats.isMusicOn == false)
		{
			SwapTextures(ref musicOn,ref musicOff);
			stats.isMusicOn = true;
			musicFileSource.volume = 1.0f;
		}
	}

	// Function to replace texture for Calibration screen
	public void CalibrationTextSelector(SystemLanguage lang)
	{
		// Maps the system language to an index in CalibrationLanguages. Languages not listed use
		// index 2, the same texture as English.
		switch(lang){
		case SystemLanguage.Arabic:
			calibrationText.texture = CalibrationLanguages[0];
				break;
		case SystemLanguage.Chinese:
			calibrationText.texture = CalibrationLanguages[1];
				break;
		case SystemLanguage.English:
			calibrationText.texture = CalibrationLanguages[2];
				break;
		case SystemLanguage.Finnish:
			calibrationText.texture = CalibrationLanguages[3];
				break;
		case SystemLanguage.French:
			calibrationText.texture = CalibrationLanguages[4];
				break;
		case SystemLanguage.German:
			calibrationText.texture = CalibrationLanguages[5];
				break;
		case SystemLanguage.Japanese:
			calibrationText.texture = CalibrationLanguages[6];
				break;
		case SystemLanguage.Korean:
			calibrationText.texture = CalibrationLanguages[7];
				break;
		case SystemLanguage.Polish:
			calibrationText.texture = CalibrationLanguages[8];
				break;
		case SystemLanguage.Romanian:
			calibrationText.texture = CalibrationLanguages[9];
				break;
		case SystemLanguage.Russian:
			calibrationText.texture = CalibrationLanguages[10];
				break;
		case SystemLanguage.Spanish:
			calibrationText.texture = CalibrationLanguages[11];
				break;
		case SystemLanguage.Swedish:
			calibrationText.texture = CalibrationLanguages[12];
				break;
		case SystemLanguage.Turkish:
			calibrationText.texture = CalibrationLanguages[13];
				break;
		case SystemLanguage.Ukrainian:
			calibrationText.texture = CalibrationLanguages[14];
				break;
		default:
			calibrationText.texture = CalibrationLanguages[2];
				break;
			}
	}
	
	public void LogScreenToGoogle(string message)
	{
		// Logs only when a GoogleAnalytics instance exists, so calls are ignored in scenes without
		// one.
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen(message);
		}
	}
	//**************************************************************************
	//with Russian language setting, use these functions
	public void ChangeTexturesToRussian()
	{
	}
	
	// Android language programming hack
	private static SystemLanguage GetApplicationSystemLanguage()
	{
		// Asks Android's java.util.Locale for the default locale's language name, displayed in
		// Locale.US so it comes out in English, for example French. Enum.Parse can then match it
		// against the SystemLanguage names. Parse is case-sensitive, and a name with no matching
		// member goes to the catch below.
		AndroidJavaClass localeClass = new AndroidJavaClass("java/util/Locale");
		AndroidJavaObject localeObj = localeClass.CallStatic<AndroidJavaObject>("getDefault");
		AndroidJavaObject displayLanguage = localeClass.GetStatic<AndroidJavaObject>("US");
		string language = localeObj.Call<string>("getDisplayLanguage",displayLanguage);
		
		SystemLanguage outLang;
		try
		{
			outLang = (SystemLanguage)System.Enum.Parse(typeof(SystemLanguage), language);
		}
		catch
		{
			// An unknown or unparsable device language is reported as English, the calibration
			// text's default. Any failure during the parse is swallowed.
			outLang = SystemLanguage.English;
		}
		
		return outLang;
	}
}
