/*
 * Runs the end-of-mission screen. Once the shared GameStatistics object reports a confirmed
 * mission state, LateUpdate shows the failure screen or the success screen, and on levels 4 and 10
 * it first shows a comic book. It then routes touches, keys and Moga controller buttons to retry,
 * play again, next level or main menu. showStats fills the statistic texts, computes a
 * level-dependent score, posts it and adds coins, and LateUpdate then counts the score text
 * upward. OnGUI scrolls and pages the comic, and closing the comic calls MissionAccomplished;
 * every navigation destroys the GameStatistics instance before loading a scene.
 */
using UnityEngine;

public class GameEndingManager : MonoBehaviour {
	
	private GameStatistics stats;
	public GUITexture missionFailedScreen;
	public GUITexture missionAccomplishedScreen;
	public GUITexture mainMenu;
	public GUITexture nextLevel;
	public GUITexture retry;
	public GUITexture playAgain;
	
	public GUIText missileFiredText;
	public GUIText healthpackUsedText;
	public GUIText remainingHealthText;
	public GUIText targetsDestroyedText;
	public GUIText totalScore;

	public GUITexture comicBook;
	public Texture comicTexture_4_1;
	public Texture comicTexture_4_2;
	public Texture comicTexture_4_3;
	public Texture comicTexture_4_4;
	public Texture comicTexture_10;
	
	public GUITexture next;
	
	/// <summary>
	/// Comic page index: on level 4, 0 to 3 select pages and 4 closes the comic, while level 10
	/// jumps straight to 4. It stays -1 until ShowComicBook sets 0, and the navigation methods
	/// check it so levels 4 and 10 cannot be left partway through the comic.
	/// </summary>
	private int nextId=-1;
	/// <summary>
	/// Local latch so the ending screen is set up once; stats.isMissionStateConfirmed stays true on
	/// later frames, so it cannot serve as the guard itself.
	/// </summary>
	private bool isStateConfirmed;
	public GUISkin skin;
	/// <summary>
	/// Comic scroll offset from 0 to 1.5, applied as the negative y of comicBook; each new page
	/// resets it to 1.5.
	/// </summary>
	private float sliderValue=1.5f;
	
	/// <summary>
	/// Time of the last page turn, used to allow one turn per second by tap or button, or per half
	/// second by the z key.
	/// </summary>
	private float lastNextTime;
	
	public GUITexture pointer;
	private bool activateMogaEnd;
	/// <summary>
	/// Controller pointer selection: 0 next level (or retry after failure), 1 play again, 2 main
	/// menu. At -1 nothing is highlighted until the first left or right press.
	/// </summary>
	private int mogaEndGameItemId=-1;
	
	/// <summary>
	/// True after success and false after failure; on failure the pointer skips item 1 and item 0
	/// acts as retry.
	/// </summary>
	private bool missionState;
	
	/// <summary>
	/// tempScore is the value shown while counting up toward score, and count starts that
	/// animation.
	/// </summary>
	public int tempScore=0;
	public float score=0;
	public bool count=false;
	
	public GUITexture facebookButton;
	private GameObject facebookObject;
	
	public GUIText scorePostedMessage;
	
	
	// Use this for initialization
	void Start () 
	{
		// The instance is shared, so the counters read below come from the level just played.
		stats = GameStatistics.GetInstance("GameEndingManager");

		if(stats.playerLanguage == (int)GameLangauges.RU)
		{
			ChangeTexturesToRussian();
		}


		
		// Buttons scale with screen width alone, e.g. 1280 pixels wide gives (int)(1280/3.01) =
		// 425 by 1280/6.906 ≈ 185.3.
		missionFailedScreen.pixelInset = new Rect(0, 0,  Screen.width, Screen.height);
		missionAccomplishedScreen.pixelInset = new Rect(0, 0,  Screen.width, Screen.height);
		mainMenu.pixelInset = new Rect(0, 0,  (int)(Screen.width/3.01f), (Screen.width/6.906f));
		nextLevel.pixelInset = new Rect(0, 0, (int)(Screen.width/3.01f), (Screen.width/6.906f));
		retry.pixelInset = new Rect(0, 0, (int)(Screen.width/3.01f), (Screen.width/6.906f));
		playAgain.pixelInset = new Rect(0, 0, (int)(Screen.width/3.01f), (Screen.width/6.906f));
		
		// Translate shifts each text by these viewport offsets from its placed position, so the
		// offsets add up if Start were run again. Font size 1280/43.63 ≈ 29.3 becomes 29.
		missileFiredText.transform.Translate(.68f,.554f,0f);
		missileFiredText.text = stats.NumberOfMissilesFired+"";
		missileFiredText.fontSize = (int)(Screen.width/43.63f);
		
		healthpackUsedText.transform.Translate(.76f,.5f,0f);
		healthpackUsedText.text = stats.NumberOfHealthPacksUsed+"";
		healthpackUsedText.fontSize = (int)(Screen.width/43.63f);
		
		remainingHealthText.transform.Translate(.72f,.445f,0f);
		// Placeholder until showStats writes the real health.
		remainingHealthText.text = "Health Here";
		remainingHealthText.fontSize = (int)(Screen.width/43.63f);
		
		targetsDestroyedText.transform.Translate(.76f,.39f,0f);
		targetsDestroyedText.text = (stats.NumberOfPrimaryTargetsDestroyed+stats.NumberOfSecondaryTargetsDestroyed)+"";
		targetsDestroyedText.fontSize = (int)(Screen.width/43.63f);
		
		totalScore.transform.Translate(.67f,.278f,0f);
		// Left empty so the count-up in LateUpdate is the first thing shown.
		totalScore.text = "";
		totalScore.fontSize = (int)(Screen.width/43.63f);
		
		if(comicBook != null)
		{
			// 2.5 screen heights tall so the slider can scroll through a long page.
			comicBook.pixelInset = new Rect(0,-1.5f, Screen.width, Screen.height*2.5f);
		}
	
		if(next != null)
		{
			next.pixelInset = new Rect(0,0,Screen.width/15f,Screen.height/20f);
		}
		
		// Must follow the inset assignments above, since it copies these sizes into stats for the
		// controller pointer.
		GetPositionsAndSizes();
		
		facebookButton.pixelInset = new Rect (0,0,Screen.width/3.934f,Screen.height/18.823f);
		facebookObject = GameObject.Find("FacebookObject");
		
		if(Application.platform==RuntimePlatform.Android)
		{
			facebookObject.GetComponent<FacebookIntegration>().CallFBInit();
		}
		
		// Screen.width/48 is integer division before rounding, e.g. 1280 gives 26.
		scorePostedMessage.fontSize = Mathf.RoundToInt(Screen.width/48);
		
		
	}
	// Update is called once per frame
	void Update () 
	{
	}
	
	void LateUpdate()
	{
		// Sharing is offered only once the mission outcome is known; a touch must end on the
		// button to count.
		if(stats.isMissionStateConfirmed)
		{
			if(Moga_Input.touchCount>0)
			{
				if(Moga_Input.GetTouch(0).phase==TouchPhase.Ended)
				{
					if(facebookButton.HitTest(Moga_Input.GetTouch(0).position))
					{
						if(facebookObject!=null)
						{
							facebookObject.GetComponent<FacebookIntegration>().TakeScreenShotFunction();
						}
						else if(facebookObject==null)
						{
							Debug.Log ("facebookObject is null");
						
						}
					
					}
				
				}
			}
			
			// 1 and 2 pick the success or failure message; any other value leaves the message as
			// it is.
			if(stats.isShared==1)
			{
				scorePostedMessage.text = "Score posted to facebook";
				
				scorePostedMessage.gameObject.SetActive(true);
			}
			else if(stats.isShared==2)
			{
				scorePostedMessage.text = "Failed to Post Score";
				
				scorePostedMessage.gameObject.SetActive(true);
			
			}
		}
		
		// Runs every frame once count is set, so the text climbs from 0 towards score (a zero score
		// shows 0); it never counts down, so a lower score after a raise is not shown.
		if(count && tempScore<=score){
			// Lerp by 0.1 moves the shown score a tenth of the remaining gap per frame; within 10
			// of the score it takes the rest at once, so it ends at the rounded score posted.
			tempScore=Mathf.RoundToInt(Mathf.Lerp(tempScore, score, tempScore < score - 10 ? 0.1f : 1f));
			totalScore.text=""+tempScore;
		}
		
		// Controller choices in the pause menu act on every frame while paused: 1 plays again and
		// 2 goes to the main menu.
		if(stats.paused)
		{
					if(stats.mogaPauseMenuItemSelectedId==1)
					{
						PlayAgainButtonPressed();
					}
					else if(stats.mogaPauseMenuItemSelectedId==2)
					{
						MainMenuButtonPressed();
					}
		}
		//If the mission state flag is set to true and 
		//the mission failed screen or mission accomplished screen is not displayed yet
		if(stats.isMissionStateConfirmed && !isStateConfirmed)
		{ 
			// Only Failed shows the failure screen; every other confirmed state counts as success.
			if(stats.gameState==(int)GameState.Failed)
			{
				isStateConfirmed = true;
				MissionFailed();
			}
			else
			{
				isStateConfirmed = true;
				// Levels 4 and 10 show the comic first; MissionAccomplished runs when the comic
				// closes.
				if(stats.level!=4&&stats.level!=10)
				{
					MissionAccomplished();
				}
				else
				{
					ShowComicBook();
				}
			}
		}
		
		// Failure screen input: the r key or a tap on the retry button reloads the current scene.
		if(isStateConfirmed && stats.gameState==(int)GameState.Failed)
		{
			if(Moga_Input.GetKeyUp("r"))
			{
				//Destroy and Retry logic Comes Here
				GameStatistics.DestroyInstance();
				Application.LoadLevel(Application.loadedLevelName);
			}
			
			if(Moga_Input.touchCount>0)
			{
				if(Moga_Input.GetTouch(0).phase==TouchPhase.Ended)
				{
					// The button's transform position is in viewport units and is converted to
					// pixels, then the box spans the pixelInset size. For example, viewport (0.1,
					// 0.2) on 1280x720 gives (128, 144), so with width 425 a tap counts for x
					// strictly between 128 and 553.
					if(Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(retry.transform.position).x
						&& (Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(retry.transform.position).x + retry.pixelInset.width))
					{
						if(Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(retry.transform.position).y
							&& (Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(retry.transform.position).y + retry.pixelInset.height))
						{
							//Destroy and Retry logic Comes Here
							GameStatistics.DestroyInstance();
							LogScreenToGoogle("RetryButton on "+Application.loadedLevelName);
							Application.LoadLevel(Application.loadedLevelName);
						}
					}
				}
				
			}
		}
		
		//Now checking for the MouseClicks on NextLevelButton.
		if(isStateConfirmed && stats.gameState==(int)GameState.Success && stats.level!=10)
		{
			if(Moga_Input.GetKeyUp("n"))
			{
				NextLevelButtonPressed();
							
			}
			if(Moga_Input.touchCount>0)
			{
				if(Moga_Input.GetTouch(0).phase==TouchPhase.Ended)
				{
					if( (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(nextLevel.transform.position).x) &&
						(Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(nextLevel.transform.position).x + nextLevel.pixelInset.width)
						)
					{
						if((Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(nextLevel.transform.position).y) &&
							(Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(nextLevel.transform.position).y + nextLevel.pixelInset.height)
							)
						{
							NextLevelButtonPressed();
						}
					}
				}
			}
				
		}
		//Now checking for the MouseClicks on PlayAgainButton inshallah.
		
		if((isStateConfirmed && stats.gameState==(int)GameState.Success) || stats.paused)
		{
			if(Moga_Input.GetKeyUp("p"))
			{
				PlayAgainButtonPressed();
			}
			if(Moga_Input.touchCount>0)
			{
				if(Moga_Input.GetTouch(0).phase==TouchPhase.Ended)
				{
					if( (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(playAgain.transform.position).x) &&
						(Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(playAgain.transform.position).x + playAgain.pixelInset.width)
						)
					{
						if((Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(playAgain.transform.position).y) &&
							(Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(playAgain.transform.position).y + playAgain.pixelInset.height)
							)
						{
							PlayAgainButtonPressed();
						}
					}
				}
			}
		}
		
		//Now checking for the MouseClicks on MainMenuButton inshallah.
		if(isStateConfirmed || stats.paused)
		{
			if(Moga_Input.GetKeyUp("m"))
			{
				MainMenuButtonPressed();
			}
			if(Moga_Input.touchCount>0)
			{
				if(Moga_Input.GetTouch(0).phase==TouchPhase.Ended)
				{
					if( (Moga_Input.GetTouch(0).position.x > stats.currentCamera.ViewportToScreenPoint(mainMenu.transform.position).x) &&
						(Moga_Input.GetTouch(0).position.x < stats.currentCamera.ViewportToScreenPoint(mainMenu.transform.position).x + mainMenu.pixelInset.width)
						)
					{
						if((Moga_Input.GetTouch(0).position.y > stats.currentCamera.ViewportToScreenPoint(mainMenu.transform.position).y) &&
							(Moga_Input.GetTouch(0).position.y < stats.currentCamera.ViewportToScreenPoint(mainMenu.transform.position).y + mainMenu.pixelInset.height)
							)
						{
							MainMenuButtonPressed();
						}
					}
				}
			}
		}
		
		// The pointer copies the selected button's position and size each frame. Item 0 reads the
		// live nextLevel values, while items 1 and 2 use the copies stored by
		// GetPositionsAndSizes.
		if(activateMogaEnd)
		{
			switch(mogaEndGameItemId)
			{
			case 0:
				pointer.transform.position = nextLevel.transform.position;
				pointer.pixelInset = nextLevel.pixelInset;
				break;
			case 1:
				pointer.transform.position = stats.playAgainPosition;
				pointer.pixelInset = stats.playAgainPixelInset;
				break;
			case 2:
				pointer.transform.position = stats.mainMenuPosition;
				pointer.pixelInset = stats.mainMenuPixelInset;
				break;
			default:
				break;
			}
			// Right cycles 0→1→2→0. After failure, 1 is skipped, so the pointer alternates between
			// 0 and 2.
			if( Moga_Input.GetKeyUp("right") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button5))
			{
				if(mogaEndGameItemId <= 2)
				{
					mogaEndGameItemId++;
					if(!missionState && mogaEndGameItemId == 1)
					{
						mogaEndGameItemId=2;
					}
				}
				if(mogaEndGameItemId > 2)
				{
					mogaEndGameItemId=0;
				}
				
			}
			// Left cycles 2→1→0→2, and from -1 it wraps to 2. After failure, stepping from 2 lands
			// on 1 and is pushed on to 0.
			if( Moga_Input.GetKeyUp("left") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button4))
			{
				if(mogaEndGameItemId >= 0)
				{
					mogaEndGameItemId--;
					if(!missionState && mogaEndGameItemId == 1)
					{
						mogaEndGameItemId=0;
					}
				}
				if(mogaEndGameItemId < 0)
				{
					mogaEndGameItemId=2;
				}
				
			}
			
			// After failure, item 0 sits on the retry slot, so it calls PlayAgainButtonPressed,
			// which reloads the current scene.
			if(Moga_Input.GetKeyUp("b") || Moga_Input.GetKeyUp(KeyCode.Joystick1Button14))
			{
				switch(mogaEndGameItemId)
				{
					case 0:
						if(!missionState)
						{
							PlayAgainButtonPressed();
						}
						else
						{
							NextLevelButtonPressed();
						}
						break;
					case 1:
						PlayAgainButtonPressed();
						break;
					case 2:
						MainMenuButtonPressed();
						break;
					default:
						break;
				}
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Shows the failure screen with retry and main menu and scores with no bonus points.
	/// </summary>
	private void MissionFailed()
	{
		stats.mogaPauseMenuItemId=0;
		stats.isMogaGameOver = true;
		missionFailedScreen.gameObject.SetActive(true);
		mainMenu.gameObject.SetActive(true);
		retry.gameObject.SetActive(true);
		missionState = false;
		showStats(0);
	}
	
	/// <summary>
	/// Same as MissionFailed but with the success screen, the next-level button except on level 10,
	/// and a 1000-point bonus.
	/// </summary>
	private void MissionAccomplished()
	{
		stats.mogaPauseMenuItemId=0;
		stats.isMogaGameOver = true;
		missionAccomplishedScreen.gameObject.SetActive(true);
		mainMenu.gameObject.SetActive(true);
		playAgain.gameObject.SetActive(true);
		if(stats.level!=10)
		{
			nextLevel.gameObject.SetActive(true);
		}
		missionState = true;
		showStats(1000);
	}
	
	/// <summary>
	/// Does nothing unless the game is actually paused, so a stray call cannot show the buttons
	/// mid-play.
	/// </summary>
	public void enablePauseMenuButtons()
	{
		if(stats.paused)
		{
			mainMenu.gameObject.SetActive(true);
			playAgain.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// The mirror of enablePauseMenuButtons: it acts only when not paused.
	/// </summary>
	public void disablePauseMenuButtons()
	{
		if(!stats.paused)
		{
			mainMenu.gameObject.SetActive(false);
			playAgain.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Fills the statistic texts, computes score, stores it, posts it and pays coins. Setting count
	/// and activateMogaEnd here starts the count-up and the controller pointer on the next
	/// LateUpdate.
	/// </summary>
	public void showStats(int points)
	{
		count = true;
		activateMogaEnd = true;
		if(Application.platform==RuntimePlatform.Android)
		{
			// The share button appears only on Android with a logged-in session.
			if(facebookObject.GetComponent<FacebookIntegration>().CheckIfFacebookLoggedIn())
			{
				facebookButton.gameObject.SetActive(true);
			}
		}
		if(stats.GetMogaStatus())
		{
			pointer.gameObject.SetActive(true);
		}
		// Level 0 reads its own missile counter; every other level shows half of
		// NumberOfMissilesFired.
		if(stats.level!=0)
		{
			missileFiredText.text = stats.NumberOfMissilesFired/2+"";
		}
		else
		{
			missileFiredText.text = stats.numberOfMissilesFired_+"";
		}
		missileFiredText.gameObject.SetActive(true);
		healthpackUsedText.text = stats.NumberOfHealthPacksUsed+"";
		healthpackUsedText.gameObject.SetActive(true);

		// Negative health is shown as 0.
		if(stats.hp < 0)
		{
			remainingHealthText.text = 0+"";
		}
		else
		{
			remainingHealthText.text = stats.hp+"";
		}
		remainingHealthText.gameObject.SetActive(true);
		
		// Levels 3 and 4 always show 0 targets, level 0 counts jets, level 6 counts secondary
		// targets only, and others show the primary and secondary sum.
		if(stats.level==3||stats.level==4)
		{
			targetsDestroyedText.text = 0+"";	
		}
		else if(stats.level==0)
		{
			targetsDestroyedText.text = stats.numberOfJetsDestroyed+"";
		}
		else if(stats.level==6)
		{
			targetsDestroyedText.text = stats.NumberOfSecondaryTargetsDestroyed+"";
		}
		else
		{
			targetsDestroyedText.text = (stats.NumberOfPrimaryTargetsDestroyed+stats.NumberOfSecondaryTargetsDestroyed)+"";
		}
		targetsDestroyedText.gameObject.SetActive(true);
		
		if(stats.level==0)
		{
			// Time trial score, for example 3 jets, 50% bullet accuracy, 40% missile accuracy,
			// Damage 20, points 1000 and 600 seconds remaining gives 3000+5000+4000+51+1000+2400 =
			// 15451; the damage counts as at least 1, so a flight without damage gives 1001.
			score = 1000*stats.numberOfJetsDestroyed +100*GetPercentage(stats.numberOfBulletHit, stats.numberOfBulletsFired)+100*GetPercentage(stats.numberOfMissilesHit_, stats.numberOfMissilesFired_)+((1000/Mathf.Max(stats.Damage, 1)) +1) + points+ ((840)-(((stats.minutesRemaining*60)+(stats.secondsRemaining))))*10;
		}
		else if(stats.level == 13)
		{
			// Level 13 follows the level 0 formula but adds ten points per second since the level
			// loaded instead of a remaining-time term.
			score = 1000*stats.numberOfJetsDestroyed +100*GetPercentage(stats.numberOfBulletHit, stats.numberOfBulletsFired)+100*GetPercentage(stats.numberOfMissilesHit_, stats.numberOfMissilesFired_)+((1000/Mathf.Max(stats.Damage, 1)) +1) + points+ Time.timeSinceLevelLoad*10;
		}else{
			// For example, 3 targets, 10 missiles fired, 6 hit, damage 20 and 1000 bonus give
			// 3000-20+12-40+1000 = 3952.
			score = 1000*(stats.NumberOfPrimaryTargetsDestroyed+stats.NumberOfSecondaryTargetsDestroyed)-stats.NumberOfMissilesFired*2 + stats.NumberOfMissilesHit*2 - stats.Damage*2 + points;
		}
		// A negative score is clamped to 0 and written at once, since the count-up needs
		// tempScore<=score and starts from 0.
		if(score < 0) 
		{
			score =0;
			totalScore.text = score+"";
		}
		totalScore.gameObject.SetActive(true);
		// Stored rounded, matching the value the count-up ends on.
		stats.endingScore = Mathf.RoundToInt(score);
		//We should Post there if the player has made a new highscore
		if( score > stats.GetHighScore() && stats.level!=0)
		{
			stats.SetHighScore((int)score);
			stats.PostAndStoreScoreToLeaderboard((int)score);
			count = true;
		}
		
		if(stats.level==0)
		{
			count = true;
			//Posting TimeTrial and WarDate
			//Posting Kills on the NumberOfKillsLeaderBoard
			stats.PostNumberOfKillsToChallengeLeadBoard(stats.numberOfJetsDestroyed);
			//Posting Score on the TimeTrailWarDateLeaderBoard
			stats.PostScoreToChallengeLeaderBoard(Mathf.RoundToInt(score));
				
		}else if(stats.level == 13)
		{
			count = true;
			// Level 13 posts kills and score to two leaderboards through gameServicesManager.
			gameServicesManager.getInstance().postScoreToLeaderboard("YOUR_KILLS_LEADERBOARD_ID", stats.numberOfJetsDestroyed);
			gameServicesManager.getInstance().postScoreToLeaderboard("YOUR_SCORE_LEADERBOARD_ID", Mathf.RoundToInt(score));
		}
		
		
		// One coin per 100 points, rounded, e.g. 3952 adds 40 coins; a score of 0 leaves the
		// stored count unchanged.
		if(score<=0)
		{
			PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins", 0));
			PlayerPrefs.Save ();
		}else{		
		PlayerPrefs.SetInt("coins",PlayerPrefs.GetInt("coins", 0)+Mathf.RoundToInt(score/100));
		PlayerPrefs.Save ();
		}
		
		Debug.Log("Number of Coins Are :::  "+PlayerPrefs.GetInt("coins") +"      :|   "+score );
	}
	
	/// <summary>
	/// Restores normal time, stops the plane and starts at page 0; the comic is only activated
	/// after its texture is set.
	/// </summary>
	public void ShowComicBook()
	{
		Time.timeScale = 1;
		stats.movePlane = false;
		nextId = 0;
		
		if(stats.level==4)
		{
			ChangeComicPage();
		}else if(stats.level==10){
			Level10ComicPage();
		}
		comicBook.gameObject.SetActive(true);
		next.gameObject.SetActive(true);
	}
	
	void OnGUI()
	{
		// 20 marks the comic as finished: from then on no stick, tap, button or key turns a page.
		if(stats.gameState==(int)GameState.Success && (stats.level==4 || stats.level==10 ) && sliderValue!=20f)
		{
			// The right stick scrolls by 0.01 per OnGUI call and stays inside 0 to 1.5.
			if(Moga_Input.GetAxis("LookVertical")!=0)
			{
				if(Moga_Input.GetAxis("LookVertical")>0 && sliderValue<1.5f)
				{
					sliderValue+=0.01f;
				}
				else if(Moga_Input.GetAxis("LookVertical")<0 && sliderValue>0)
				{
					sliderValue-=0.01f;
				}
			}
			
			// The slider lets touch drag the page too; its returned value, kept within 0 to 1.5,
			// replaces sliderValue.
			if(sliderValue!=20f)
			{sliderValue = GUI.VerticalSlider(new Rect(Screen.width*0.92f, Screen.height*0.7f , Screen.width/10f, Screen.height/5f), sliderValue, 0f , 1.5f,skin.GetStyle("verticalslider") , skin.GetStyle("verticalsliderthumb"));}
			comicBook.transform.position = new Vector3(0,-sliderValue,0);
	
			// One-second cooldown so a single tap or press turns only one page.
			if(lastNextTime+1<Time.time)
			{
				if((Moga_Input.touchCount>0 && next.HitTest(Moga_Input.GetTouch(0).position) && Moga_Input.GetTouch(0).phase==TouchPhase.Ended) || Moga_Input.GetKeyUp(KeyCode.Joystick1Button14))
				{
					if(stats.level==4)
					{
						// Level 4 steps through the pages; reaching index 4 closes the comic in
						// ChangeComicPage.
						nextId++;
						lastNextTime = Time.time;
						ChangeComicPage();
					}
					else if(stats.level==10)
					{
						// Level 10 has a single page, so it closes the comic directly with the
						// same steps as case 4 of ChangeComicPage.
						nextId = 4;
						lastNextTime = Time.time;
						next.gameObject.SetActive(false);
						sliderValue=20f;
						comicBook.gameObject.SetActive(false);
						MissionAccomplished();
					}
				}
			}
			if(Moga_Input.GetKeyUp("z") && lastNextTime+0.5f<Time.time)
			{
				// Level 10's single page closes at once, as its next button does.
				nextId = stats.level==10 ? 4 : nextId+1;
				lastNextTime = Time.time;
				ChangeComicPage();
			}
		}
	}
	
	private void Level10ComicPage()
	{
		// Level 10 uses one texture and starts at the same 1.5 offset as the level 4 pages.
		comicBook.texture = comicTexture_10;
		sliderValue=1.5f;
	}
	
	private void ChangeComicPage()
	{
		switch(nextId)
		{
		case 0:
			comicBook.texture = comicTexture_4_1;
			sliderValue=1.5f;
			break;
		case 1:
			comicBook.texture = comicTexture_4_2;
			sliderValue=1.5f;
			break;
		case 2:
			comicBook.texture = comicTexture_4_3;
			sliderValue=1.5f;
			break;
		case 3:
			comicBook.texture = comicTexture_4_4;
			sliderValue=1.5f;
			break;
		// Hides the comic, sets the finished marker so OnGUI stops, and shows the success screen.
		// Indexes above 4 match no case and change nothing.
		case 4:
			next.gameObject.SetActive(false);
			sliderValue=20f;
			comicBook.gameObject.SetActive(false);
			MissionAccomplished();
			break;
		}
	}
	private void PlayAgainButtonPressed()
	{
		// Other levels always reload. Levels 4 and 10 reload only before the outcome is confirmed
		// (level 4), after the comic has closed, or while paused.
		if(stats.level!=4 && stats.level!=10)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
			Application.LoadLevel(Application.loadedLevelName);
		}
		else if(stats.level==4 && !stats.isMissionStateConfirmed)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
			Application.LoadLevel(Application.loadedLevelName);
		}
		else if(stats.level==4 && nextId>3)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
			Application.LoadLevel(Application.loadedLevelName);
		}
		else if(stats.level==10 && nextId==4)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
			Application.LoadLevel(Application.loadedLevelName);
		}
		else if(stats.level==4 && stats.paused)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
			Application.LoadLevel(Application.loadedLevelName);
		}
		else if(stats.level==10 && stats.paused)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("PlayAgainClicked on "+Application.loadedLevelName);
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
	private void MainMenuButtonPressed()
	{
		Debug.Log(stats.level+"       "+stats.isMissionStateConfirmed+"    "+stats.paused);
		// Time.timeScale carries across scene loads, so it is reset before leaving.
		Time.timeScale = 1;
		// The same rule as PlayAgainButtonPressed decides whether to leave, except that level 10
		// may also leave before the outcome is confirmed.
		if(stats.level!=4 && stats.level!=10)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
			Application.LoadLevel("MainMenu");
		}
		else if(stats.level==4 && !stats.isMissionStateConfirmed)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
			Application.LoadLevel("MainMenu");
		}
		else if(stats.level==10 && !stats.isMissionStateConfirmed)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
			Application.LoadLevel("MainMenu");
		}
		else if(stats.level==4 && nextId>3)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
			Application.LoadLevel("MainMenu");
		}
		else if(stats.level==10 && nextId==4)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
			Application.LoadLevel("MainMenu");
		}
		else if(stats.level==4 && stats.paused)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
			Application.LoadLevel("MainMenu");
		}
		else if(stats.level==10 && stats.paused)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("MainMenuClicked on "+Application.loadedLevelName);
			Application.LoadLevel("MainMenu");
		}
	}
	private void NextLevelButtonPressed()
	{
		if(stats.level!=4 && stats.level!=10)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("NextLevelClicked on "+Application.loadedLevelName);
			// Loads the next scene by build index, so the order of scenes in the build must follow
			// stats.level. Level 4 advances only after the comic closes, and level 10 has no
			// branch.
			Application.LoadLevel(stats.level+1);
		}
		else if(stats.level==4 && nextId>3)
		{
			GameStatistics.DestroyInstance();
			LogScreenToGoogle("NextLevelClicked on "+Application.loadedLevelName);
			Application.LoadLevel(stats.level+1);
		}
	}
	
	/// <summary>
	/// Copies the button layout into stats for the controller pointer and other users of these
	/// values; call it after the insets are set.
	/// </summary>
	private void GetPositionsAndSizes()
	{
		stats.mainMenuPixelInset = mainMenu.pixelInset;
		stats.nextLevelPixelInset = nextLevel.pixelInset;
		stats.playAgainPixelInset = playAgain.pixelInset;
		
		stats.mainMenuPosition = mainMenu.transform.position;
		stats.nextLevelPosition = nextLevel.transform.position;
		stats.playAgainPosition = playAgain.transform.position;
	}
	
	private void MogaMissionFailed()
	{
	}
	
	
	/// <summary>
	/// Returns 0 when nothing was fired, so no division by zero; for example, 5 hits of 20 gives
	/// 25.
	/// </summary>
	private float GetPercentage(float hit, float fired){
		if(fired!=0){
			return (hit/fired)*100;
		}
		return 0;
	}
	
	/// <summary>
	/// Logs only when a GoogleAnalytics instance exists; otherwise the message is dropped.
	/// </summary>
	public void LogScreenToGoogle(string message)
	{
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen(message);
		}
	}
	
	public void ChangeTexturesToRussian()
	{
		
	}
}
