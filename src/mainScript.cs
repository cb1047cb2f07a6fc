/*
 * Runs a 3D ten-pin bowling game from one Unity component on the ball: it turns touch or mouse
 * drags into ball placement, throws and steering, counts knocked pins through trigger callbacks,
 * scores frames for up to four players, and drives an animated screen-switching menu. A throw ends
 * when the ball enters the end trigger. That shows the scorecard and schedules resetBall, which
 * records the throw, lets calculateFrameScores total any frame that can now be totalled, and
 * advances the turn through switchTurn. When every player has ten totalled frames,
 * calculateFrameScores calls gameCompleteEvent. Screen changes are deferred: switchScreen and
 * doThisAfterAnim only set targets, and updateMenuSystem swaps the screen objects and invokes a
 * named method once the animation finishes. Settings, player names, ball choices, stats and the
 * high score table persist in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Expects to sit on the ball object alongside a Rigidbody and an AudioSource, and finds every
/// other scene and UI object by path with GameObject.Find, so renaming or moving those objects
/// breaks the lookups.
/// </summary>
public class mainScript : MonoBehaviour {

	public static int THIS_GAME_ID = 29;
	public static string gameNameString = "Bowling Game 3D";
	public static bool HD_VERSION = true;
	public static bool ANDROID_HD_VERSION = false;
	/// <summary>
	/// Read, incremented and written back by loadSavedData on each Start, so it counts launches
	/// across sessions.
	/// </summary>
	public static int startupCounter = 0;

	public static string URL_FREE_GAME = "market://details?id=com.example.BowlingGame3DFree";
	public static string URL_PAID_GAME = "market://details?id=com.example.BowlingGame3D";
	public static string URL_FREE_HD_GAME = "market://details?id=com.example.BowlingGame3DHDFree";
	public static int adDisplacement = 0;

	/// <summary>
	/// These counters are shared fields, so a loop over i must not call a method that also loops
	/// over i inside its body; calculateFrameScores calls setScoreTextsOnScorecard before starting
	/// its own loop for this reason.
	/// </summary>
	private int i,j;	//used for loops

	public const string version = "v1.6";

	/// <summary>
	/// Static, so the player count and names outlive this component instance; names are reloaded
	/// from PlayerPrefs in loadSavedData.
	/// </summary>
	private static int playerCount = 1;
	private static string[] playerNames = new string[] {"Player 1","Player 2","Player 3","Player 4"};

	private int screenWidth;
	/// <summary>
	/// Screen.width divided by the 320 reference; on a 640 px wide screen this is 2, so the 40-unit
	/// swipe step in ballSelectionUpdate becomes 80 px.
	/// </summary>
	private float screenMul;
	private const float screenRefWidth = 320f;		//use width as reference for scale
	/// <summary>
	/// Height in pixels of the bottom tap zone, read once when the component is constructed; on a
	/// 1280 px tall screen it is 400 px. A throw must start inside this zone, and the zone height
	/// is also the divisor that normalises swipe length in throwTheBall.
	/// </summary>
	private float TAP_RECT_HEIGHT = (Screen.height/3.2f);
	private enum GAME_MODES{
		NORMAL,
		VS_CPU
	}
	/// <summary>
	/// Set from a UI int through setGameMode: 0 is NORMAL and 1 is VS_CPU, where player index 1 is
	/// the CPU.
	/// </summary>
	private GAME_MODES gameMode;

	public LayerMask layerMaskGround;
	private RaycastHit rayHit;
	/// <summary>
	/// SmoothDamp velocity refs and targets for the chase camera; the camera sits 10 units behind
	/// the ball in Z and its X is clamped to ±camTargetPosLimitX.
	/// </summary>
	private float camVelocityX,
	camVelocityZ,
	camTargetPosZ;
	private float camTargetPosX;
	private const int camTargetPosLimitX = 2;
	/// <summary>
	/// Past this Z the camera stops following, so it parks at Z 75 while the ball reaches the pins.
	/// </summary>
	private const int camTargetPosLimitZ = 85;

	/// <summary>
	/// Shared by pre-throw sliding, post-throw steering and the ball-selection swipe; each resets
	/// prevX on press so deltas don't carry over between them.
	/// </summary>
	private float curX, prevX;  //used to find the drag distance in update function

	private bool tapStarted;
	private Vector2 tapStartPos,tapEndPos;
	private float tapStartTime, tapEndTime, tapEndDuration;
	/// <summary>
	/// Updated on every release, so a double tap is two releases less than 0.3 s apart.
	/// </summary>
	private float doubleTapFirstTapTime;
	private const int minForce = 30;
	private const int maxForce = 70;
	/// <summary>
	/// Used three ways: the shortest upward swipe in pixels that counts as a throw, the largest
	/// movement that still counts as a tap, and the base added to the normalised force.
	/// </summary>
	private const int forceCancel = 20;
	private float shootForce;
	private float shootAngle;
	private const int MAX_SHOOT_ANGLE = 25;
	private const int SHOOT_FORCE = 70;

	private bool bGamePaused = false;
	private bool bGameComplete = false;
	private bool shotStarted = false;
	private bool hitStarted = false;
	private bool ballReachedEnd = false;
	private bool enteredGutterballTrigger = false;

	/// <summary>
	/// Per-player count of throws written into eachShotScoreArray; in the score methods it is the
	/// index of the next throw, so index −1 is the previous throw.
	/// </summary>
	private int[] throwNumber = new int[4];
	/// <summary>
	/// Per-player index into the 21 scorecard text slots; a strike in frames 1–9 also writes a "-"
	/// placeholder, so every such frame uses two slots and the tenth frame gets slots 18–20.
	/// </summary>
	private int[] throwNumForString = new int[4];
	private int curShot = 0;
	private int curFrame = 0;
	/// <summary>
	/// Per player, the first frame whose running total is not yet final; a value above 9 means all
	/// ten frames are totalled and that player is done.
	/// </summary>
	private int[] nextFrameToCalculate = new int[4];
	/// <summary>
	/// Per player, the index in eachShotScoreArray of the first throw of the frame in
	/// nextFrameToCalculate, used to find a strike's or spare's bonus throws.
	/// </summary>
	private int[] nextFrameToCalculateShotNum = new int[4];
	/// <summary>
	/// Throw count recorded just after the last turkey; decideTerm compares against it so the
	/// strike, double, turkey sequence restarts after each turkey.
	/// </summary>
	private int[] lastTurkeyHappened = new int[4];
	private int currentTurn = 0;
	private int passNPlayWinner = 0;

	/// <summary>
	/// Rows are players 0–3. Running totals per frame and per-throw pin counts use −1 for not yet
	/// known; strikeSpareArray uses −1 unset, 0 open, 1 strike, 2 spare. resetScoreArrays allocates
	/// the rows.
	/// </summary>
	private int[][] runningTotalScoreArray = new int[4][];
	private int[][] eachShotScoreArray = new int[4][];
	private string[][] eachShotScoreString = new string[4][];
	private int[][] strikeSpareArray = new int[4][];

	private Vector3 ballStartPos = new Vector3();
	private Vector3[] pinPosArray = new Vector3[10];
	private int totalFallenPins = 0;
	/// <summary>
	/// A pin's entry becomes 1 the first time its fall trigger fires in the current rack, so a pin
	/// is counted once; resetPins clears it.
	/// </summary>
	private int[] fallenArray = new int[10];		//to check the pins having fallen

	private bool scorecardActive = false;
	/// <summary>
	/// 1 means hidden and 0 fully shown; the Y offset is target − value × target, so 1 places the
	/// card at anchored Y 0 and 0 at its designed Y.
	/// </summary>
	private float scorecardAnimValue = 1f;
	private float scorecardAnimTarget = 1f;
	private float scorecardAnimVel;
	private string playerNameString;
	private int scorecardCurrentPlayer;
	private bool scorecardShowingFromArrow;

	private float curTurnAnimValue = 1f;
	private float curTurnAnimTarget = 1f;
	private float curTurnAnimVel;

	/// <summary>
	/// Side of the bottom-left square, in pixels, where presses do not start a throw; a press
	/// starts one only if its X or its Y exceeds this size.
	/// </summary>
	private float pauseBtnSize = Screen.width/6.4f;

	private bool showHelpScreen = true;

	private bool aiPlaying = false;

	private bool bBallSelectionActive = false;
	private GameObject ballSelectionParentObj;
	private GameObject ballSelectionObj, ballSelectedObj;
	private GameObject[,] ballSelInnerBallsArray;
	/// <summary>
	/// Per-player ball choice: curSelectedBall is 0–7 within a set and ballSelectionGroup is set 0
	/// or 1, giving texture index set × 8 + ball.
	/// </summary>
	private int[] curSelectedBall = new int[4];
	private int[] ballSelectionGroup = new int[4];
	private bool showBallSelectHelp = true;
	private Transform[] ballSelBallsTransArray;
	private float ballSelRotationVel;
	private float ballSelRotationTarget;
	private Vector3 ballSelBallRotateSpeed;
	private Texture[] ballsTextures;
	private Toggle randomBallToggleComponent;
	/// <summary>
	/// Per-player flag stored as 1 or 0 (random ball or chosen ball) so it can be written with
	/// PlayerPrefs.SetInt.
	/// </summary>
	private int[] randomBallEnabled = new int[4];

	private int[] highscoresArray = new int[5];
	private string[] highscoresNamesArray = new string[5];
	public static int totalStrikesVal = 0;
	public static int totalSparesVal = 0;
	public static int totalThrowsVal = 0;
	public static int totalGamesPlayed = 0;
	public static int totalScore = 0, bestScore = 0;
	public static string averageScore = "";

	private bool strikeSoundPlayed = false;
	private AudioSource musicAudioSource, thisAudioSource, ballRollingAudioSource;
	public AudioClip buttonClickSound;
	public AudioClip onePinFallSound;
	public AudioClip[] strikeSounds;
	public AudioClip[] strikeCheersSounds;
	public AudioClip[] spareCheersSounds;
	public AudioClip[] gutterballSounds;
	public AudioClip gameCompleteSound, gameCompleteMusic;
	public static bool soundEnabled, soundCheersEnabled;
	public static float musicVol;
	private float musicVolMultiplierMenu = 1f;
	/// <summary>
	/// Music volume is musicVol times one of these multipliers, so with the default 0.55 it plays
	/// at 0.55 in menus and about 0.41 in game.
	/// </summary>
	private float musicVolMultiplierInGame = 0.75f;

	/// <summary>
	/// True steers the rolling ball by dragging after release; false derives a constant sideways
	/// curve from the shape of the throwing swipe.
	/// </summary>
	private bool spinAfterThrow = true;
	private float spinValue;
	private float spinTouchStartX;
	private float spinTouchMinX, spinTouchMaxX, spinTouchEndX;

	private Rigidbody thisRigidbody;
	private Transform thisTransform;
	private Transform cameraObjTransform;
	private Camera cameraObjCamera;
	private GameObject innerMeshObj;
	private Transform innerMeshTransform;
	private Transform ballShadowObjTransform;
	private GameObject ballGutterShadowObj;
	private GameObject[] pinsArray;
	private Rigidbody[] pinsRigidbodyArray;
	private GameObject levelParentObj;
	private Transform touchTrailObjTransform;
	private GameObject bannerAdPlaceObj;
	private GameObject menuBgObj;
	private GameObject menuParticleObj;
	private GameObject[] uiPinsDisplayObjArray;
	private GameObject scorecardObj;
	private RectTransform scorecardParentRectTransform;
	private float scorecardTargetPosY;
	private Transform scorecardArrowTransform;
	private GameObject bottomBlinkingTextObj;
	private Text bottomBlinkingTextText;
	private GameObject termDisplayObj;
	private RectTransform curTurnDisplayRectTransform;
	private float curTurnDisplayTargetPosX;
	private Text curTurnDisplayText;
	private GameObject ballSelectLeftArrow,ballSelectRightArrow;
	private Text ballSelectOkBtnText;
	private Text ballSelectSetTitleText;
	private GameObject ballsLockedObj;
	private GameObject gameOverPanelDraw,gameOverPanelSinglePlayer,gameOverPanelVsCPU,gameOverPanelPassNPlay;
	private Text gameOverSinglePlayerScoreText;
	private GameObject gameOverSPNewBestScore,gameOverSPPerfectScore;
	private Text gameOverVsCPUP1NameText,gameOverVsCPUScoreP1Text,gameOverVsCPUScoreP2Text,gameOverVsCPUWinnerNameText;
	private Text gameOverPassNPlayAllScoresText,gameOverPassNPlayNameText;
	private GameObject gameOverButtonsParent,gameOverLoadingRound,gameOverParticlesParent;
	private RectTransform[] scorecardNamesBtnsRectTransform = new RectTransform[4];
	private Text[] scorecardScoreTexts = new Text[21];
	private Text[] scorecardTotalTexts = new Text[10];
	private Text highScoreText;
	private Text[] scorecardNamesTexts = new Text[4];
	private InputField[] enterNamePlayerTexts = new InputField[4];
	private Toggle spinToggleComponent1,spinToggleComponent2;
	private rateGameMsgScript rateGameMsgScriptComp;
	
	/// <summary>
	/// The ball's X is clamped to ±4.5 while it is slid before a throw.
	/// </summary>
	private float ballOffsetLimit = 4.5f;

	//menu stuff
	public static bool bAnimateGui = true;
	/// <summary>
	/// Shared screen transition progress: 0 means the current screen is in place and 1 means it has
	/// animated out.
	/// </summary>
	public static float btnAnimValue = 1f;
	public static float gameNamePos = 1f;
	private Hashtable screensNameArray;
	private GameObject[] screensObjArray;
	public static string curScreen;
	private string prevScreen;
	/// <summary>
	/// "null" is the no-pending-screen marker and an empty string means no pending action; both are
	/// reset after each transition completes.
	/// </summary>
	private string screenToGoAfterMenuAnim= "null";
	private string whatToDoAfterMenuAnim = "";
	private string[] screensNameStringsArray = new string[] {
		"MainMenu", "ModeSelect", "EnterName", "About", "BallSelect", "Stats", "InGame", "Pause", "GameOver", "MessageBox", "Help", "Settings", "HighScores"
	};
	private float btnAnimVel;
	private float btnAnimTarget;
	private float btnAnimCompleteCheckVal;
	private float gameNameTargetPos;
	private float gameNameVel;
	/// <summary>
	/// When set, a player counts as finished after their first totalled frame, so games end early;
	/// it is enabled by ten taps in onClickCheatBtn and lasts only for this instance.
	/// </summary>
	private bool CHEAT_ENABLED = false;
	private int cheatTapCount = 0;

	//deltaTime (realtime) stuff
	public static float dtTimeAtLastFrame = 0f;
	public static float dtTimeAtCurrentFrame = 0f;
	public static float deltaTimeCustom = 0f;
	
	
	
	
	void Awake () {
		// Awake runs before Start, so the turn display's designed X is captured before any
		// animation overwrites it.
		curTurnDisplayRectTransform = GameObject.Find("Canvas/InGame/CurTurnDisplay").GetComponent<RectTransform>();
		curTurnDisplayTargetPosX = curTurnDisplayRectTransform.anchoredPosition.x;
		// With curTurnAnimValue at 1 the anchored X becomes target − target = 0, the hidden spot;
		// animating the value to 0 slides it to its designed X.
		curTurnDisplayRectTransform.SetAnchoredPositionX(curTurnDisplayTargetPosX - (curTurnAnimValue * curTurnDisplayTargetPosX));
		curTurnDisplayText = GameObject.Find("Canvas/InGame/CurTurnDisplay/Name").GetComponent<Text>();
	}
	
	
	
	// Use this for initialization
	void Start () {
		// Pause sets the global time scale to 0, so it is restored here before anything depends on
		// physics time.
		Time.timeScale = 1;
		useGUILayout = false;

		screenWidth = Screen.width;
		screenMul = screenWidth/screenRefWidth;
		
		GameObject.Find("Canvas/About/BuyAdFreeGame").SetActive(false);
		GameObject.Find("Canvas/MainMenu/CloseGameBtn").SetActive(false);

		gameCenterInit();
		
		// Must precede the UI lookups, which copy loaded names into the input fields, build the
		// high score text from the loaded table and set the spin toggles from the loaded option.
		loadSavedData();

		findGameObjectsAndComponents();
		findUIObjectsAndComponents();

		// Height over width as a floored percentage; a 1024 × 768 portrait screen gives 133, and
		// on that ratio the scorecard is shrunk to 80% and its slide distance scaled to match.
		float heightToWidthPercent = Mathf.Floor(((float)Screen.height/screenWidth)*100);
		if(heightToWidthPercent == 133f){
			scorecardParentRectTransform.localScale = new Vector3(0.8f,0.8f,scorecardParentRectTransform.localScale.z);
			scorecardTargetPosY *= 0.8f;
			scorecardParentRectTransform.SetAnchoredPositionY(scorecardTargetPosY - (scorecardAnimValue*scorecardTargetPosY));
		}

		// Captured before anything moves the ball; every reset returns the ball here.
		ballStartPos = thisTransform.position;

		// Needs innerMeshObj from findGameObjectsAndComponents, because it ends by texturing the
		// ball through setBallForPlayer.
		ballSelectionInit();


		musicAudioSource = GameObject.Find("music").GetComponent<AudioSource>();
		thisAudioSource = GetComponent<AudioSource>();
		ballRollingAudioSource = GameObject.Find("ballRollingSoundObj").GetComponent<AudioSource>();
		GameObject.Find("Canvas/Settings/MusicSlider").GetComponent<Slider>().value = musicVol;
		setMenuMusicVol(musicVolMultiplierMenu);

		//set up menu system
		setupMenuSystem();

		bannerAdPlaceObj.SetActive(false);
		adDisplacement = 0;
	}


	
	void findGameObjectsAndComponents(){
		thisRigidbody = GetComponent<Rigidbody>();
		thisTransform = transform;
		cameraObjTransform = GameObject.Find("camera").transform;
		cameraObjCamera = GameObject.Find("camera").GetComponent<Camera>();
		innerMeshObj = GameObject.Find("ball/ballMesh");
		innerMeshTransform = innerMeshObj.transform;
		ballShadowObjTransform = GameObject.Find("ballShadow").transform;
		ballGutterShadowObj = GameObject.Find("ballShadow/ballShadowGutter");
		// Hidden until the ball enters the gutter trigger.
		ballGutterShadowObj.SetActive(false);
		levelParentObj = GameObject.Find("levelParent");
		levelParentObj.SetActive(false);
		touchTrailObjTransform = GameObject.Find("touchTrail").transform;
		pinsArray = new GameObject[10];
		pinsRigidbodyArray = new Rigidbody[10];
		// The pins' scene positions are stored here and resetPins puts each pin back at them.
		pinPosArray = new Vector3[10];
		uiPinsDisplayObjArray = new GameObject[10];
		for(i=0;i<10;i++){
			pinsArray[i] = GameObject.Find("pin"+i);
			pinsRigidbodyArray[i] = pinsArray[i].GetComponent<Rigidbody>();
			pinPosArray[i] = pinsArray[i].transform.position;
			uiPinsDisplayObjArray[i] = GameObject.Find("PinsDisplay/Front"+i);
		}
	}

	void findUIObjectsAndComponents(){
		bannerAdPlaceObj = GameObject.Find("Canvas/BannerAdPlace");
		menuBgObj = GameObject.Find("Canvas/BG");
		menuParticleObj = GameObject.Find("cameraUI/menuParticle");
		scorecardObj = GameObject.Find("Canvas/InGame/ScorecardParent/Scorecard");
		scorecardParentRectTransform = GameObject.Find("Canvas/InGame/ScorecardParent").GetComponent<RectTransform>();
		scorecardTargetPosY = scorecardParentRectTransform.anchoredPosition.y;
		scorecardParentRectTransform.SetAnchoredPositionY(scorecardTargetPosY - (scorecardAnimValue*scorecardTargetPosY));
		scorecardArrowTransform = GameObject.Find("Canvas/InGame/ScorecardParent/Arrow").transform;
		// One pass over 21 score slots also fills the 10 frame totals and the 4 name buttons from
		// its first indices.
		for(i=0;i<21;i++){
			scorecardScoreTexts[i] = GameObject.Find("Canvas/InGame/ScorecardParent/Scorecard/Score"+i).GetComponent<Text>();
			if(i < 10){
				scorecardTotalTexts[i] = GameObject.Find("Canvas/InGame/ScorecardParent/Scorecard/Total"+i).GetComponent<Text>();
			}
			if(i < 4){
				scorecardNamesBtnsRectTransform[i] = GameObject.Find("Canvas/InGame/ScorecardParent/NamesGroup/NameBtn"+i).GetComponent<RectTransform>();
				scorecardNamesTexts[i] = GameObject.Find("Canvas/InGame/ScorecardParent/NamesGroup/NameBtn"+i+"/Text").GetComponent<Text>();
			}
		}
		// Deactivated only after its child texts were found, since Find skips inactive objects.
		scorecardObj.SetActive(false);
		bottomBlinkingTextObj = GameObject.Find("Canvas/InGame/BottomBlinkingText");
		bottomBlinkingTextText = bottomBlinkingTextObj.GetComponent<Text>();
		termDisplayObj = GameObject.Find("Canvas/InGame/TermDisplay");
		termDisplayObj.SetActive(false);

		enterNamePlayerTexts[0] = GameObject.Find("Canvas/EnterName/NamePlayer1").GetComponent<InputField>();
		enterNamePlayerTexts[1] = GameObject.Find("Canvas/EnterName/NamePlayer2").GetComponent<InputField>();
		enterNamePlayerTexts[2] = GameObject.Find("Canvas/EnterName/NamePlayer3").GetComponent<InputField>();
		enterNamePlayerTexts[3] = GameObject.Find("Canvas/EnterName/NamePlayer4").GetComponent<InputField>();
		enterNamePlayerTexts[0].text = playerNames[0];
		enterNamePlayerTexts[1].text = playerNames[1];
		enterNamePlayerTexts[2].text = playerNames[2];
		enterNamePlayerTexts[3].text = playerNames[3];

		ballSelectLeftArrow = GameObject.Find("Canvas/BallSelect/ArrowsParent/LeftArrow");
		ballSelectRightArrow = GameObject.Find("Canvas/BallSelect/ArrowsParent/RightArrow");
		ballSelectOkBtnText = GameObject.Find("Canvas/BallSelect/OkBtn/Text").GetComponent<Text>();
		ballSelectSetTitleText = GameObject.Find("Canvas/BallSelect/SetTitle").GetComponent<Text>();
		ballsLockedObj = GameObject.Find("ballSelectionParent/ballsLocked");

		gameOverPanelDraw = GameObject.Find("Canvas/GameOver/Panels/Draw");
		gameOverPanelSinglePlayer = GameObject.Find("Canvas/GameOver/Panels/SinglePlayer");
		gameOverPanelVsCPU = GameObject.Find("Canvas/GameOver/Panels/VsCPU");
		gameOverPanelPassNPlay = GameObject.Find("Canvas/GameOver/Panels/PassNPlay");
		gameOverSinglePlayerScoreText = GameObject.Find("Canvas/GameOver/Panels/SinglePlayer/ScoreText").GetComponent<Text>();
		gameOverSPNewBestScore = GameObject.Find("Canvas/GameOver/Panels/SinglePlayer/NewBestScore");
		gameOverSPPerfectScore = GameObject.Find("Canvas/GameOver/Panels/SinglePlayer/PerfectScore");
		gameOverVsCPUP1NameText = GameObject.Find("Canvas/GameOver/Panels/VsCPU/NamePlayer1Text").GetComponent<Text>();
		gameOverVsCPUScoreP1Text = GameObject.Find("Canvas/GameOver/Panels/VsCPU/ScorePlayer1Text").GetComponent<Text>();
		gameOverVsCPUScoreP2Text = GameObject.Find("Canvas/GameOver/Panels/VsCPU/ScorePlayer2Text").GetComponent<Text>();
		gameOverVsCPUWinnerNameText = GameObject.Find("Canvas/GameOver/Panels/VsCPU/WinnerNameText").GetComponent<Text>();
		gameOverPassNPlayAllScoresText = GameObject.Find("Canvas/GameOver/Panels/PassNPlay/AllScoresText").GetComponent<Text>();
		gameOverPassNPlayNameText = GameObject.Find("Canvas/GameOver/Panels/PassNPlay/NameText").GetComponent<Text>();
		gameOverButtonsParent = GameObject.Find("Canvas/GameOver/ButtonsPlace/Buttons");
		gameOverLoadingRound = GameObject.Find("Canvas/GameOver/ButtonsPlace/LoadingRound");
		gameOverParticlesParent = GameObject.Find("Canvas/GameOver/ParticlesParent");

		highScoreText = GameObject.Find("Canvas/HighScores/Texts").GetComponent<Text>();
		setHighScoresText();

		spinToggleComponent1 = GameObject.Find("Canvas/Settings/SpinToggle1").GetComponent<Toggle>();
		spinToggleComponent2 = GameObject.Find("Canvas/Settings/SpinToggle2").GetComponent<Toggle>();
		// Sets both settings toggles from the loaded option.
		setSpinToggleOption(spinAfterThrow);

		rateGameMsgScriptComp = GameObject.Find("Canvas/RateGameMsg").GetComponent<rateGameMsgScript>();
		rateGameMsgScriptComp.disableMessage();
	}


	
	
	/// <summary>
	/// Trims and saves all four names, including names of slots not in play.
	/// </summary>
	void savePlayersData(){
		playerNames[0] = enterNamePlayerTexts[0].text.Trim();
		playerNames[1] = enterNamePlayerTexts[1].text.Trim();
		playerNames[2] = enterNamePlayerTexts[2].text.Trim();
		playerNames[3] = enterNamePlayerTexts[3].text.Trim();
		PlayerPrefs.SetString("playerName0", playerNames[0]);
		PlayerPrefs.SetString("playerName1", playerNames[1]);
		PlayerPrefs.SetString("playerName2", playerNames[2]);
		PlayerPrefs.SetString("playerName3", playerNames[3]);
	}
	
	void loadSavedData(){
		
		startupCounter = PlayerPrefs.GetInt("startupCounter",0);
		// Launch counter is persisted immediately so it survives a crash in later startup code.
		startupCounter++;
		PlayerPrefs.SetInt("startupCounter",startupCounter);
		
		playerNames[0] = PlayerPrefs.GetString("playerName0","Player 1");
		playerNames[1] = PlayerPrefs.GetString("playerName1","Player 2");
		playerNames[2] = PlayerPrefs.GetString("playerName2","Player 3");
		playerNames[3] = PlayerPrefs.GetString("playerName3","Player 4");
		// Booleans are stored as 1 or 0 ints, defaulting to enabled.
		soundEnabled = PlayerPrefs.GetInt("soundEnabled",1) == 1 ? true : false;
		soundCheersEnabled = PlayerPrefs.GetInt("soundCheersEnabled",1) == 1 ? true : false;
		musicVol = PlayerPrefs.GetFloat("musicVol",0.55f);
		spinAfterThrow = PlayerPrefs.GetInt("spinAfterThrow",1) == 1 ? true : false;
	
		
		totalSparesVal = PlayerPrefs.GetInt("totalSparesVal",0);
		totalStrikesVal = PlayerPrefs.GetInt("totalStrikesVal",0);
		totalThrowsVal = PlayerPrefs.GetInt("totalThrowsVal",0);
		totalGamesPlayed = PlayerPrefs.GetInt("totalGamesPlayed",0);
		totalScore = PlayerPrefs.GetInt("totalScore",0);
		bestScore = PlayerPrefs.GetInt("bestScore",0);
		// Integer average; 1530 total over 10 games gives "153", and "- -" is shown while the
		// total is 0.
		averageScore = totalScore > 0 ? ""+(totalScore/totalGamesPlayed) : "- -";
		
		curSelectedBall[0] = PlayerPrefs.GetInt("curSelectedBall0",0);
		// Player 1 defaults to ball 0, the others to a random ball 0–7 because the integer
		// Random.Range excludes its upper bound.
		curSelectedBall[1] = PlayerPrefs.GetInt("curSelectedBall1",Random.Range(0	,8));
		curSelectedBall[2] = PlayerPrefs.GetInt("curSelectedBall2",Random.Range(0	,8));
		curSelectedBall[3] = PlayerPrefs.GetInt("curSelectedBall3",Random.Range(0	,8));

		ballSelectionGroup[0] = PlayerPrefs.GetInt("ballSelectionGroup0",0);
		ballSelectionGroup[1] = PlayerPrefs.GetInt("ballSelectionGroup1",0);
		ballSelectionGroup[2] = PlayerPrefs.GetInt("ballSelectionGroup2",0);
		ballSelectionGroup[3] = PlayerPrefs.GetInt("ballSelectionGroup3",0);
		
		randomBallEnabled[0] = PlayerPrefs.GetInt("randomBallEnabled0",1);
		randomBallEnabled[1] = PlayerPrefs.GetInt("randomBallEnabled1",1);
		randomBallEnabled[2] = PlayerPrefs.GetInt("randomBallEnabled2",1);
		randomBallEnabled[3] = PlayerPrefs.GetInt("randomBallEnabled3",1);
		
		
		//load high scores
		for(i=0;i<5;i++){
			// Missing slots read as name "Player" with score 0, which setHighScoresText shows as
			// "--".
			highscoresNamesArray[i] = PlayerPrefs.GetString("highscoresName"+i,"Player");
			highscoresArray[i] = PlayerPrefs.GetInt("highscoresVal"+i,0);
		}
	}
	
	
	
	void gameCenterInit(){
		GameObject.Find("Canvas/HighScores/GameCenterBtn").SetActive(false);
	}
	
	void gcSubmitScore(long score,string boardId){	
		return;
	}
	
	void gcSubmitAchievement(string achievementID,double progressVal){
		return;
	}
	
	
	
	//this function is called when back button is pressed
	public void backButtonFunctions(){
		// An open promo panel takes the back press and closes itself before any screen logic runs.
		if(newGamePromo.promoActive){
			GameObject.Find("Canvas/MoreGames").GetComponent<newGamePromo>().onClickMoreGamesClose();
			return;
		}
		// Maps the back key to the screen-specific route; screen changes go through switchScreen
		// so they animate.
		switch(curScreen){
		case "MainMenu":	askCloseGame();	break;
		case "ModeSelect":	switchScreen("MainMenu"); gameNameIn();	break;
		case "About":		switchScreen("MainMenu");	break;
		case "Stats":		
			if(!bGameComplete){
				switchScreen("MainMenu"); gameNameIn();
			}else{
				switchScreen("GameOver");
			}
			break;
		case "EnterName":	
			if(gameMode == GAME_MODES.VS_CPU || playerCount == 1){					
				switchScreen("MainMenu"); gameNameIn();
			}else{
				switchScreen("ModeSelect"); gameNameIn();
			}
			break;
		// Settings are saved on leaving, and the screen returns to Pause when a game is paused
		// rather than to the main menu.
		case "Settings":
			saveSettings();
			if(bGamePaused){
				switchScreen("Pause");
			}else{
				switchScreen("MainMenu"); gameNameIn();
			}
			GameObject.Find("Canvas/Settings/SpinTooltip1").GetComponent<tooltipScript>().hideTooltip();
			GameObject.Find("Canvas/Settings/SpinTooltip2").GetComponent<tooltipScript>().hideTooltip();
			break;
		case "InGame":		pauseGameFunction();	break;
		// resumeGameFunction runs only after the transition ends, so time stays frozen until the
		// in-game screen is back.
		case "Pause":		switchScreen("InGame"); doThisAfterAnim("resumeGameFunction");	break;
		case "GameOver":	quitToMainMenu();	break;
		case "MessageBox":	messageBoxOnCancel();	break;
		// Leaving help also stops it from appearing at the start of later games in this session.
		case "Help":
			showHelpScreen = false;
			switchScreen("InGame");
		break;
		case "HighScores":
			switchScreen("MainMenu");
		break;
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {
		//animation code stuff
		updateMenuSystem();
		
		//android back button
		if(Input.GetKeyUp(KeyCode.Escape) == true){ 
			// The escape key is used as the hardware back button.
			backButtonFunctions();
		}

		//check if ball selection is active
		if(bBallSelectionActive){
			ballSelectionUpdate();
			return;
		}

		
		//scorecard stuff
		if(scorecardActive){
			// Eases the card toward its target in about 0.2 s and turns the arrow through 180° in
			// step with it.
			scorecardAnimValue = Mathf.SmoothDamp(scorecardAnimValue,scorecardAnimTarget,ref scorecardAnimVel,0.2f);
			scorecardParentRectTransform.SetAnchoredPositionY(scorecardTargetPosY - (scorecardAnimValue*scorecardTargetPosY));
			scorecardArrowTransform.SetEulerAnglesZ((1f - scorecardAnimValue) * -180f);
			// Above 0.998 the card is treated as hidden and deactivated.
			if(scorecardAnimValue > 0.998f){
				scorecardActive = false;
				scorecardObj.SetActive(false);
			}
			// A tap hides the card only once it is fully shown (value under 0.02), after the 3.5 s
			// end-of-throw wait has ended, while the game is running, and only on the lower 60% of
			// the screen.
			if(Input.GetMouseButtonDown(0) && !ballReachedEnd && scorecardAnimValue < 0.02f && !bGameComplete){
					if(Input.mousePosition.y < Screen.height*0.6f){
						hideScorecard();
					}
			}
		}

		//current turn display animation
		if(playerCount != 1){
			// The turn banner only animates when more than one player is in the game.
			curTurnAnimValue = Mathf.SmoothDamp(curTurnAnimValue,curTurnAnimTarget,ref curTurnAnimVel,0.15f);
			curTurnDisplayRectTransform.SetAnchoredPositionX(curTurnDisplayTargetPosX - (curTurnAnimValue*curTurnDisplayTargetPosX));
		}
		
		
		// Any release on the help screen acts as back, which starts play.
		if(curScreen == "Help"){
			if(Input.GetMouseButtonUp(0)){
				backButtonFunctions();
			}
		}else if(curScreen == "InGame"){
			// No throw input is read while paused, after the game ends, or while the CPU is
			// bowling.
			if(!bGamePaused && !bGameComplete && !aiPlaying){
				
				if(Input.GetMouseButtonDown(0)){	//check for pause btn
					// Input.mousePosition has its origin at the bottom-left, so this excludes the
					// pause-button square in that corner.
					if(Input.mousePosition.x > pauseBtnSize || Input.mousePosition.y > pauseBtnSize){
						if(Input.mousePosition.y < TAP_RECT_HEIGHT){
							tapStarted = true;
							prevX = Input.mousePosition.x;
							tapStartPos = Input.mousePosition;
							tapStartTime = Time.timeSinceLevelLoad;
						}
					}
					// In curve mode the swipe's start, leftmost and rightmost X are tracked from
					// the press.
					if(!spinAfterThrow){
						spinTouchStartX = spinTouchMinX = spinTouchMaxX = Input.mousePosition.x;
					}
				}
				
				if(Input.GetMouseButtonUp(0)){	//check for double tap
					if(tapStarted){
						// Compared before doubleTapFirstTapTime is overwritten below, so this
						// measures against the previous release.
						if(Time.timeSinceLevelLoad - doubleTapFirstTapTime < 0.3f){	//check for double tap
							// A double tap on the ball that moved less than 20 px opens ball
							// selection; clearing tapStarted keeps the shoot check below from also
							// handling this release.
							if(Vector2.Distance(tapStartPos,Input.mousePosition) < forceCancel){	//make sure its actually tap
								if(Physics.Raycast(cameraObjCamera.ScreenPointToRay(Input.mousePosition), out rayHit, 100)){
									if(rayHit.collider.name == "ball"){	//open ball selection scene
										switchScreen("BallSelect");	doThisAfterAnim("showBallSelection");	bBallSelectionActive = true;
										tapStarted = false;
									}
								}
							}
						}
					}
					doubleTapFirstTapTime = Time.timeSinceLevelLoad;
				}
			
				//touch trail
				if(!shotStarted && tapStarted && !spinAfterThrow){
					if(Input.GetMouseButton(0)){
						touchTrailObjTransform.position = cameraObjCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,5f));
						if(Input.mousePosition.x < spinTouchMinX){
							spinTouchMinX = Input.mousePosition.x;
						}
						if(Input.mousePosition.x > spinTouchMaxX){
							spinTouchMaxX = Input.mousePosition.x;
						}
					}
				}
				
				//shoot
				if(Input.GetMouseButtonUp(0)){
					if(tapStarted){
						if(Input.mousePosition.y > TAP_RECT_HEIGHT){
							tapEndPos = Input.mousePosition;
							tapEndTime = Time.timeSinceLevelLoad;
							if(!spinAfterThrow){
								spinTouchEndX = Input.mousePosition.x;
								// A hook swipe curves the ball. With start X 500, leftmost 300 and
								// end 420 on a 1000 px screen, spin is (420 − 300) / 1000 × 20 =
								// 2.4, and aim uses the turning point 300 instead of the end.
								if(spinTouchMinX < spinTouchStartX && spinTouchMinX < spinTouchEndX){
									spinValue = ((spinTouchEndX - spinTouchMinX)/screenWidth)*20;
									tapEndPos.x = spinTouchMinX;
								}else if(spinTouchMaxX > spinTouchStartX && spinTouchMaxX > spinTouchEndX){
									spinValue = ((spinTouchEndX - spinTouchMaxX)/screenWidth)*20;
									tapEndPos.x = spinTouchMaxX;
								}else if(spinTouchMinX == spinTouchStartX){
									spinValue = 0;
								}else if(spinTouchMaxX == spinTouchStartX){
									spinValue = 0;
								}
							}
							throwTheBall();
						}
					}
					tapStarted = false;
				}
				
				// Before a throw, horizontal drags inside the tap zone slide the ball sideways.
				if(!shotStarted && tapStarted){
					if(Input.mousePosition.y < TAP_RECT_HEIGHT){
						if(Input.GetMouseButton(0)){
							curX = Input.mousePosition.x;
							if(curX > prevX || curX < prevX){		//position left-right control
								// The X step is clamp(dx, ±50) × 500 / screenWidth × deltaTime; a
								// 20 px drag on a 1000 px screen at 60 fps moves the ball about
								// 0.17 units.
								thisTransform.AddPosition(	((Mathf.Clamp(curX - prevX,-50f,50f)*500)/screenWidth)*Time.deltaTime,
								                          		0,
								                          		0);
								//rotate left-right
								if(thisTransform.position.x < ballOffsetLimit){
									if(thisTransform.position.x > -ballOffsetLimit){										
										innerMeshTransform.Rotate(0,
										                      	0,
										                      	-((Mathf.Clamp(curX - prevX,-50,50)*25000)/screenWidth)*Time.deltaTime);
									}
								}
								prevX = curX;
							}
						                  
							// Clamped after moving, so the ball stays within ±4.5 on X.
							if(thisTransform.position.x > ballOffsetLimit){
								thisTransform.SetPositionX(ballOffsetLimit);
							}else if(thisTransform.position.x < -ballOffsetLimit){
								thisTransform.SetPositionX(-ballOffsetLimit);
							}
						}
					}
					
					// In steer mode the throw fires as soon as the finger has risen one tap-zone
					// height above its start, without waiting for release.
					if(spinAfterThrow){
						if(Input.mousePosition.y - tapStartPos.y > TAP_RECT_HEIGHT){
							tapEndPos = Input.mousePosition;
							tapEndTime = Time.timeSinceLevelLoad;
							throwTheBall();
						}
					}

				}
			
				// After release the throw keeps being influenced: steer mode adds sideways
				// velocity from live drags, and curve mode adds the fixed spin each frame.
				if(shotStarted){
					if(spinAfterThrow){
						if(Input.GetMouseButtonDown(0)){
							prevX = Input.mousePosition.x;
						}
						if(Input.GetMouseButton(0)){
							curX = Input.mousePosition.x;
							if(curX > prevX || curX < prevX){		//position left-right control
								// Gain is clamp(dx, ±50) × 800 / screenWidth × deltaTime added to
								// X velocity, so dragging keeps pushing the ball while the finger
								// moves.
								thisRigidbody.velocity += new Vector3(((Mathf.Clamp(curX - prevX,-50f,50f)*800)/screenWidth)*Time.deltaTime,
								                      					0,
				                      								0);
								prevX = curX;
							}
						}
					}else{
						// A spin of 2.4 adds 2.4 units/s of sideways velocity per second of roll.
						thisRigidbody.velocity += new Vector3(spinValue*Time.deltaTime,
						                          				0,
						                          				0);
					}
				}
			}
		}
		
		
		
		
		//camera stuff
		if(thisTransform.position.z < camTargetPosLimitZ){
			camTargetPosZ = thisTransform.position.z - 10;
		}else{
			camTargetPosZ = camTargetPosLimitZ - 10;
		}
		
		// The camera follows the ball's X within ±2 and recentres once the ball reaches the end.
		if(!ballReachedEnd){
			if(thisTransform.position.x > -camTargetPosLimitX && thisTransform.position.x < camTargetPosLimitX){
				camTargetPosX = thisTransform.position.x;
			}else if(thisTransform.position.x < -camTargetPosLimitX){
				camTargetPosX = -camTargetPosLimitX;
			}else{
				camTargetPosX = camTargetPosLimitX;
			}
		}else{
			camTargetPosX = 0;
		}
		
		Vector3 camPosTemp = cameraObjTransform.position;
		camPosTemp.z = Mathf.SmoothDamp(cameraObjTransform.position.z,camTargetPosZ,ref camVelocityZ,0.5f);
		camPosTemp.x = Mathf.SmoothDamp(cameraObjTransform.position.x,camTargetPosX,ref camVelocityX,0.3f);
		cameraObjTransform.position = camPosTemp;
		
		
		//place shadow
		if(Physics.Raycast(thisRigidbody.position,-thisTransform.up, out rayHit, 100,layerMaskGround.value)){
			ballShadowObjTransform.position = rayHit.point;
		}
		
		
		if(shotStarted){
			// Field of view widens with the camera's lag behind its target, by a third of a degree
			// per unit, giving a speed effect.
			cameraObjCamera.fieldOfView = 60 + (Mathf.Abs(cameraObjTransform.position.z - camTargetPosZ)/3);
		}
	}

	void FixedUpdate () {
		// The mesh is spun around world axes in proportion to velocity so it looks like it rolls,
		// but only above 0.2 units/s.
		if(thisRigidbody.velocity.magnitude > 0.2f){
			innerMeshTransform.Rotate(	thisRigidbody.velocity.z*1.5f,
										0,
										-thisRigidbody.velocity.x*1.5f,
										Space.World);
		}

		// Holds the ball at or below Y 1 until it reaches the end trigger.
		if(!ballReachedEnd){
			if(thisTransform.position.y > 1){
				thisTransform.SetPositionY(1);
			}
		}
		
		if(soundEnabled){
			if(thisRigidbody.velocity.magnitude > 0.001f){
				// Rolling volume scales with speed, reaching full at 20 units/s; at 10 units/s it
				// is 0.5.
				ballRollingAudioSource.volume = Mathf.Clamp01(thisRigidbody.velocity.magnitude/20f);
			}
		}
	}
	
	
	
	
	
	
	
	public void startGame(){
		
		// Names are saved and checked only when starting from the name screen; a restart reuses
		// the current names.
		if(curScreen == "EnterName"){
			savePlayersData();
			// All four fields must be non-blank, including slots not in play; setPlayerCount fills
			// blank slots with defaults before this screen.
			if(playerNames[0].Trim() == "" || playerNames[1].Trim() == "" || playerNames[2].Trim() == "" || playerNames[3].Trim() == ""){
				messageBoxOk("PLEASE ENTER THE PLAYER NAMES.","");
				return;
			}
			for(i=0;i<4;i++){	//assign player names to scorecard
				scorecardNamesTexts[i].text = playerNames[i];
				if(gameMode == GAME_MODES.VS_CPU){
					scorecardNamesTexts[1].text = "CPU";
				}
				if(i < playerCount){
					scorecardNamesBtnsRectTransform[i].gameObject.SetActive(true);
					// Name buttons split 600 units evenly with integer division; 3 players get
					// width 200 at X 0, 200 and 400.
					scorecardNamesBtnsRectTransform[i].SetSizeDeltaX(600/playerCount);
					scorecardNamesBtnsRectTransform[i].SetAnchoredPositionX(i*(600/playerCount));
				}else{
					scorecardNamesBtnsRectTransform[i].gameObject.SetActive(false);
				}
			}
		}

		
		// This stops a pending end-of-throw reset, or the CPU's throw, from playing into the new game.
		CancelInvoke("resetBall");
		// StopAllCoroutines also ends a running aiStart coroutine.
		StopAllCoroutines();
		if(bGameComplete){
			musicAudioSource.Stop();
			musicPlayer.playNextTrack = true;
		}
		setMenuMusicVol(musicVolMultiplierInGame);
		totalFallenPins = 0;
		tapStarted =false;
		aiPlaying = false;
		bGamePaused = false;
		bGameComplete = false;
		shotStarted = false;
		hitStarted =false;
		ballReachedEnd = false;
		enteredGutterballTrigger = false;
		// Fresh per-player arrays return every player to frame 1 with no throws.
		throwNumber = new int[4];
		throwNumForString = new int[4];
		curShot = 0;
		curFrame = 0;
		nextFrameToCalculate = new int[4];
		nextFrameToCalculateShotNum = new int[4]; 
		lastTurkeyHappened = new int[4];
		currentTurn = 0;
		passNPlayWinner = 0;
		scorecardActive = false;
		scorecardAnimValue = 1f;
		// Setting the target equal to the value leaves the card hidden without a slide.
		scorecardAnimTarget = scorecardAnimValue;
		scorecardObj.SetActive(false);
		scorecardParentRectTransform.SetAnchoredPositionY(scorecardTargetPosY - (scorecardAnimValue*scorecardTargetPosY));
		scorecardArrowTransform.SetEulerAnglesZ((1f - scorecardAnimValue) * -180f);
		thisRigidbody.velocity = Vector3.zero;
		thisTransform.position = ballStartPos;
		// Runs after currentTurn and throwNumber are reset, so player 1's first-throw texture rule
		// applies.
		setBallForPlayer();
		
		cameraObjTransform.SetPositionZ(45f);
		cameraObjTransform.SetPositionX(0f);
		innerMeshTransform.localEulerAngles = new Vector3(0,296,0);
		ballGutterShadowObj.SetActive(false);
		termDisplayObj.SetActive(false);
		// resetPins calls calculateFrameScores, which reads these arrays, so they are rebuilt
		// first; with every frame marked −1 that call totals nothing.
		resetScoreArrays();
		resetPins();
		levelParentObj.SetActive(true);
		menuBgObj.SetActive(false);
		menuParticleObj.SetActive(false);
		hideBottomBlinkingText();
		
		playerNameString = playerNames[0];
		if(playerCount != 1){
			showCurrentTurnDisplay();
		}
		
		if(gameMode == GAME_MODES.VS_CPU){
			// In VS_CPU the CPU gets a new random ball each game; otherwise player 2's saved
			// choice is reloaded, since the CPU game may have replaced it.
			curSelectedBall[1] = Random.Range(0,8);
		}else{
			curSelectedBall[1] = PlayerPrefs.GetInt("curSelectedBall1",Random.Range(0	,8));
		}
		
		// Help is shown before the first game until the player leaves it with back or a tap.
		if(showHelpScreen){
			switchScreen("Help");
		}else{
			switchScreen("InGame");
		}
	}
	
	
	
	
	
	/// <summary>
	/// Returns from a game to the main menu, restoring time, music volume and the ball position.
	/// </summary>
	void quitToMainMenu(){
		if(bGameComplete){
			musicAudioSource.Stop();
			musicPlayer.playNextTrack = true;
		}
		setMenuMusicVol(musicVolMultiplierMenu);
		bGamePaused = false;
		bGameComplete = false;
		Time.timeScale = 1;
		thisRigidbody.velocity = Vector3.zero;
		thisTransform.position = ballStartPos;
		hideCurrentTurnDisplay();
		
		// Stops a pending end-of-throw reset and any CPU coroutine so nothing plays on in the
		// menu.
		CancelInvoke("resetBall");
		StopAllCoroutines();
		
		menuBgObj.SetActive(true);
		menuParticleObj.SetActive(true);
		levelParentObj.SetActive(false);
		switchScreen("MainMenu"); gameNameIn();

		//rate game msg
		rateGameMsgScriptComp.askToRate();
	}
	
	
	
	
	public void setGameMode(int val){
		gameMode = (GAME_MODES)val;
	}
	
	/// <summary>
	/// Call after setGameMode: it refills blank names with "Player N", hides all four name fields,
	/// then shows one field for VS_CPU or one per player otherwise.
	/// </summary>
	public void setPlayerCount(int val){
		playerCount = val;
		for(i=0;i<4;i++){
			if(playerNames[i].Trim() == ""){
				playerNames[i] = "Player "+(i+1);
				enterNamePlayerTexts[i].text = playerNames[i];
			}
			enterNamePlayerTexts[i].gameObject.SetActive(false);
		}
		if(gameMode == GAME_MODES.VS_CPU){
			enterNamePlayerTexts[0].gameObject.SetActive(true);
		}else{
			for(i=0;i<playerCount;i++){
				enterNamePlayerTexts[i].gameObject.SetActive(true);
			}
		}
	}
	


	public void onSoundEnabledToggle(bool val){
		soundEnabled = val;
	}
	
	public void onSoundCheersEnabledToggle(bool val){
		soundCheersEnabled = val;
	}
	
	/// <summary>
	/// While paused the in-game multiplier is used, so the preview matches what will play on
	/// resume.
	/// </summary>
	public void onMusicSliderValueChange(float val){
		musicVol = val;
		if(bGamePaused){
			setMenuMusicVol(musicVolMultiplierInGame);
		}else{
			setMenuMusicVol(musicVolMultiplierMenu);
		}
	}
	
	/// <summary>
	/// Volume is musicVol × multiplier; a non-zero volume with no music playing asks musicPlayer to
	/// start the next track.
	/// </summary>
	void setMenuMusicVol(float val){
		musicAudioSource.volume = (musicVol * val);
		if(musicVol > 0){
			if(!musicAudioSource.isPlaying){
				musicPlayer.playNextTrack = true;
			}
		}
	}
	
	
	
	/// <summary>
	/// The two toggles are mutually exclusive views of one option, so each is set to the opposite
	/// of the other.
	/// </summary>
	public void setSpinToggleOption(bool val){
		spinAfterThrow = val;
		spinToggleComponent1.isOn = spinAfterThrow;
		spinToggleComponent2.isOn = !spinAfterThrow;
	}
	
	/// <summary>
	/// Booleans are stored as 1 or 0.
	/// </summary>
	void saveSettings(){
		PlayerPrefs.SetInt("soundEnabled",soundEnabled ? 1 : 0);
		PlayerPrefs.SetInt("soundCheersEnabled",soundCheersEnabled ? 1 : 0);
		PlayerPrefs.SetFloat("musicVol",musicVol);
		PlayerPrefs.SetInt("spinAfterThrow",spinAfterThrow ? 1 : 0);
	}
	
	
	
	
	
	/// <summary>
	/// Marks the card as opened by the arrow, so hiding it later does not start the next turn.
	/// </summary>
	public void onClickScorecardArrow(){
		if(!scorecardActive){
			showScorecard();
			scorecardShowingFromArrow = true;
		}
	}
	
	
	void showScorecard(){
		scorecardObj.SetActive(true);
		scorecardActive = true;
		scorecardAnimTarget = 0f;
		// Shows the current thrower's row first; name buttons can switch rows.
		scorecardCurrentPlayer = currentTurn;
		playButtonClickSound();
		setScoreTextsOnScorecard();
	}
	
	/// <summary>
	/// onScorecardHide runs only when the card was opened at the end of a throw, because that is
	/// where the next turn and CPU play start. The pending 3 s auto-hide is cancelled so it cannot
	/// fire after a manual hide.
	/// </summary>
	void hideScorecard(){
		scorecardAnimTarget = 1f;
		if(!scorecardShowingFromArrow){
			onScorecardHide();
		}
		scorecardShowingFromArrow = false;
		CancelInvoke("scorecardHideInvoke");
	}

	void scorecardHideInvoke(){
		hideScorecard();
	}
	
	/// <summary>
	/// Rewrites all 21 marks and 10 totals for the selected player, leaving unset entries blank.
	/// </summary>
	void setScoreTextsOnScorecard(){
		for(i=0;i<21;i++){
			scorecardScoreTexts[i].text = "";
			if(eachShotScoreString[scorecardCurrentPlayer][i] != ""){
				scorecardScoreTexts[i].text = eachShotScoreString[scorecardCurrentPlayer][i];
			}
			if(i < 10){
				scorecardTotalTexts[i].text = "";
				if(runningTotalScoreArray[scorecardCurrentPlayer][i] != -1){
					scorecardTotalTexts[i].text = ""+runningTotalScoreArray[scorecardCurrentPlayer][i];
				}
			}
		}
		for(i=0;i<playerCount;i++){
			scorecardNamesBtnsRectTransform[i].gameObject.GetComponent<Button>().interactable = true;
		}
		// The selected player's button is made non-interactive to show whose row is displayed.
		scorecardNamesBtnsRectTransform[scorecardCurrentPlayer].gameObject.GetComponent<Button>().interactable = false;
	}
	
	public void scorecardNamesBtnsOnClick(int val){
		scorecardCurrentPlayer = val;
		setScoreTextsOnScorecard();
		if(playerCount > 1){
			playButtonClickSound();
		}
	}
	
	
	void onScorecardHide(){
		// curShot 0 means a new frame is starting, so the name is updated and, in VS_CPU, the CPU
		// starts when the turn is index 1; mid-frame the CPU continues only if it was already
		// playing.
		if(curShot == 0){	//set the player name only when a frame begins, dont do it on every throw, unless ai playing is true
			playerNameString = playerNames[currentTurn];
			if(gameMode == GAME_MODES.VS_CPU){
				if(currentTurn == 1){
					StartCoroutine(aiStart());
				}else{
					aiPlaying = false;
				}
			}
		}else if(aiPlaying){
			StartCoroutine(aiStart());
		}
		if(playerCount != 1){
			showCurrentTurnDisplay();
		}
	}

	
	
	void showBottomBlinkingText(string val){
		bottomBlinkingTextObj.SetActive(true);
		bottomBlinkingTextText.text = val;
	}
	
	void hideBottomBlinkingText(){
		bottomBlinkingTextObj.SetActive(false);
	}
	
	
	
	
	
	void showCurrentTurnDisplay(){
		curTurnDisplayText.text = playerNameString;
		curTurnAnimTarget = 0;
	}
	void hideCurrentTurnDisplay(){
		curTurnAnimTarget = 1;
	}
	
	
	
	
	
	/// <summary>
	/// Converts a swipe into launch velocity. With a 400 px tap zone, a 300 px swipe in 0.4 s and a
	/// random factor of 0.8: 300/400 = 0.75 gives 20 + 0.75 × 70 = 72.5; |0.4 − 1| × 0.8 = 0.48
	/// gives 34.8, which lies inside the 30–70 clamp. Quicker swipes keep more force.
	/// </summary>
	void throwTheBall(){
		// Only one throw can be in flight.
		if(shotStarted){
			return;
		}
		shootForce = tapEndPos.y - tapStartPos.y;
		// A swipe rising less than 20 px is ignored without changing any state.
		if(shootForce < forceCancel){
			return;
		}
		strikeSoundPlayed = false;
		tapStarted = false;
		shotStarted = true;
		hitStarted = false;
		ballReachedEnd = false;
		enteredGutterballTrigger = false;
		
		// Counted for every human throw in every mode; CPU throws do not pass through this method.
		totalThrowsVal++;
		PlayerPrefs.SetInt("totalThrowsVal",totalThrowsVal);
		
		shootForce = shootForce/TAP_RECT_HEIGHT;
		shootForce = forceCancel + (shootForce * maxForce);
		tapEndDuration = tapEndTime - tapStartTime;
		if(tapEndDuration > 1){
			tapEndDuration = 1f;
		}
		tapEndDuration = Mathf.Abs(tapEndDuration - 1f) * Random.Range(0.5f,1f);
		shootForce = shootForce * tapEndDuration;
		if(shootForce < minForce){
			shootForce = minForce;
		}
		if(shootForce > maxForce){
			shootForce = maxForce;
		}
		// Sideways speed is horizontal swipe over screen width times 25; +100 px on a 1000 px
		// screen gives 2.5 units/s.
		shootAngle = tapEndPos.x - tapStartPos.x;
		shootAngle = shootAngle/screenWidth;
		thisRigidbody.velocity = new Vector3(shootAngle*(MAX_SHOOT_ANGLE),
										 		0,
										 		shootForce);
		if(soundEnabled){
			ballRollingAudioSource.volume = 1;
		}else{
			ballRollingAudioSource.volume = 0f;
		}
		ballRollingAudioSource.Play();
	}
	
	
	
	
	
	//bowling pin and game logic stuff
	void resetBall(){
		//steroids cheat code
		if(playerNames[0] == "DevTester"){
			totalFallenPins = 10;
		}
		
		ballRollingAudioSource.Stop();
		// Runs before throwNumber is incremented, so decideTerm sees the current throw's index and
		// earlier throws at −1 and −2.
		decideTerm();
		if(curShot == 0){	//calculate for first shot
			// Strike on the first ball. Frames 1–9 write "X" then "-"; the tenth writes only "X",
			// so its bonus throws use the following slots.
			if(totalFallenPins == 10){ //strike, reset everything
				//set score values
				eachShotScoreArray[currentTurn][throwNumber[currentTurn]] = 10;
				throwNumber[currentTurn]++;
				eachShotScoreString[currentTurn][throwNumForString[currentTurn]] = "X";
				throwNumForString[currentTurn]++;
				if(curFrame < 9){
					eachShotScoreString[currentTurn][throwNumForString[currentTurn]] = "-";
					throwNumForString[currentTurn]++;
				}
				// Set only while unset, so bonus strikes in the tenth frame do not overwrite the
				// frame's type.
				if(strikeSpareArray[currentTurn][curFrame] == -1){
					strikeSpareArray[currentTurn][curFrame] = 1;
				}
				resetPins();
				if(playerCount == 1){
					totalStrikesVal++;
					PlayerPrefs.SetInt("totalStrikesVal",totalStrikesVal);
				}
			}else{	//go to the next shot in this frame
				// Knocked pins are deactivated so the second ball faces only the standing pins.
				for(i=0;i<10;i++){	//disable the pins that fell down
					if(fallenArray[i] == 1){
						pinsArray[i].SetActive(false);
					}
				}
				//set score values
				eachShotScoreArray[currentTurn][throwNumber[currentTurn]] = totalFallenPins;
				eachShotScoreString[currentTurn][throwNumForString[currentTurn]] = ""+(totalFallenPins);
				throwNumber[currentTurn]++;
				throwNumForString[currentTurn]++;
				
				// Totalling here lets an earlier strike or spare finish with this throw as its
				// bonus. If that leaves all ten frames totalled, as after a tenth-frame spare's
				// bonus ball, the rack resets; otherwise the player's second ball follows.
				calculateFrameScores();	//run the function to calculate the frame's score
				
				if(nextFrameToCalculate[currentTurn] <= 9){
					curShot = 1;
				}else{	//if full frame is totalled, reset pins
					resetPins();		//every turn renders all the pins standing
				}
			}
		}else{	//calculate for second shot
			//set score values
			eachShotScoreArray[currentTurn][throwNumber[currentTurn]] = totalFallenPins - eachShotScoreArray[currentTurn][throwNumber[currentTurn] - 1];
			// The rack is cleared on the second ball, which makes it a spare.
			if(totalFallenPins == 10){	//spare, reset everything
				eachShotScoreString[currentTurn][throwNumForString[currentTurn]] = "/";
				if(strikeSpareArray[currentTurn][curFrame] == -1){
					strikeSpareArray[currentTurn][curFrame] = 2;
				}
				if(playerCount == 1){
					totalSparesVal++;
					PlayerPrefs.SetInt("totalSparesVal",totalSparesVal);
				}
			}else{	//dont reset
				eachShotScoreString[currentTurn][throwNumForString[currentTurn]] = ""+eachShotScoreArray[currentTurn][throwNumber[currentTurn]];
				if(strikeSpareArray[currentTurn][curFrame] == -1){
					strikeSpareArray[currentTurn][curFrame] = 0;
				}
			}
			throwNumber[currentTurn]++;
			throwNumForString[currentTurn]++;
			// resetPins also totals the frame that can be totalled now, so an open frame gets its
			// total here.
			resetPins();
		}
		tapStarted = false;
		shotStarted = false;
		hitStarted = false;
		ballReachedEnd = false;
		thisRigidbody.velocity = Vector3.zero;
		thisTransform.position = ballStartPos;
		ballGutterShadowObj.SetActive(false);
		// The turn passes only when curShot is 0, so a player with a second ball to throw keeps
		// the turn.
		switchTurn();

			// After a CPU throw the card hides at once so onScorecardHide can start the next CPU
			// throw or return control; after a human throw in VS_CPU it auto-hides after 3 s; in
			// other modes the player taps it away.
			if(aiPlaying){
				hideScorecard();
			}else if(gameMode == GAME_MODES.VS_CPU && !aiPlaying){
				Invoke("scorecardHideInvoke",3f);				
			}
		// Textures the ball for whoever throws next.
		setBallForPlayer();
	}
	
	
	
	/// <summary>
	/// The second call handles a rack ending an open frame after a pending strike. Strike, then 4
	/// and 3: the first call totals the strike as 10 + 4 + 3 = 17 plus the prior total and
	/// advances; the second totals the open frame as 7 more. Both must run before totalFallenPins
	/// is cleared, since open frames read it.
	/// </summary>
	void resetPins(){
		calculateFrameScores();
		if(strikeSpareArray[currentTurn][curFrame] == 0){
			calculateFrameScores();
		}
		totalFallenPins = 0;
		// A new zeroed array lets every pin be counted again by fallTriggerOnExit.
		fallenArray = new int[10];
		curShot = 0;
		for(i=0;i<10;i++){
			pinsArray[i].SetActive(true);
			pinsRigidbodyArray[i].velocity = Vector3.zero;
			pinsRigidbodyArray[i].angularVelocity = Vector3.zero;
			// Rigidbody velocities are zeroed and transforms restored, so pins stand still at
			// their recorded spots.
			pinsArray[i].transform.rotation = Quaternion.identity;
			pinsArray[i].transform.position = pinPosArray[i];
			uiPinsDisplayObjArray[i].SetActive(true);
		}
	}
	

	
	/// <summary>
	/// Allocates 21 throw slots (18 for frames 1–9 plus up to 3 in the tenth) and 10 frame slots
	/// per player, all marked −1 or blank.
	/// </summary>
	void resetScoreArrays(){
		for(i=0;i<4;i++){
			eachShotScoreArray[i] = new int[21];
			eachShotScoreString[i] = new string[21];
			runningTotalScoreArray[i] = new int[10];
			strikeSpareArray[i] = new int[10];
			for(j=0;j<21;j++){
				eachShotScoreArray[i][j] = -1;
				eachShotScoreString[i][j] = "";
				if(j < 10){
					runningTotalScoreArray[i][j] = -1;
					strikeSpareArray[i][j] = -1;
				}
			}
		}
	}
	
	/// <summary>
	/// Inserts into a five-slot table kept in descending order, carrying displaced entries down.
	/// With 150, 120 stored and 130 new: slot 0 keeps 150; slot 1 takes 130 and carries 120 into
	/// empty slot 2. An equal score goes above the existing one.
	/// </summary>
	void saveHighScore(string name, int score){
		int tempHighScore = score;
		string tempHighScoreName = name;
		for(i=0;i<5;i++){
			if(PlayerPrefs.HasKey("highscoresVal"+i)){
				if(PlayerPrefs.GetInt("highscoresVal"+i) <= tempHighScore){	//save the highscore if existing score is less than the new score, new score has to be greater than 0
					int displacedHighScore = PlayerPrefs.GetInt("highscoresVal"+i);
					string displacedHighScoreName = PlayerPrefs.GetString("highscoresName"+i);
					PlayerPrefs.SetInt("highscoresVal"+i,tempHighScore);
					PlayerPrefs.SetString("highscoresName"+i,tempHighScoreName);
					tempHighScore = displacedHighScore;
					tempHighScoreName = displacedHighScoreName;
				}
			}else{
				// Empty slots take the carried entry only if it is above 0, so once the carry is 0
				// the remaining empty slots stay empty.
				if(tempHighScore > 0){
					PlayerPrefs.SetInt("highscoresVal"+i,tempHighScore);
					PlayerPrefs.SetString("highscoresName"+i,tempHighScoreName);
					tempHighScore = 0;
					tempHighScoreName = "";
				}
			}
		}
		
		// The arrays are reloaded from PlayerPrefs after writing, so the display shows exactly
		// what was saved.
		for(i=0;i<5;i++){
			highscoresNamesArray[i] = PlayerPrefs.GetString("highscoresName"+i,"Player");
			highscoresArray[i] = PlayerPrefs.GetInt("highscoresVal"+i,0);
		}
		setHighScoresText();
	}
	
	void setHighScoresText(){
		// Scores of 0 show as "--".
		highScoreText.text =	highscoresNamesArray[0] + " :  "+ (highscoresArray[0] > 0 ? ""+highscoresArray[0] : "--") + "\n"+
							highscoresNamesArray[1] + " :  "+ (highscoresArray[1] > 0 ? ""+highscoresArray[1] : "--") + "\n"+
							highscoresNamesArray[2] + " :  "+ (highscoresArray[2] > 0 ? ""+highscoresArray[2] : "--") + "\n"+
							highscoresNamesArray[3] + " :  "+ (highscoresArray[3] > 0 ? ""+highscoresArray[3] : "--") + "\n"+
							highscoresNamesArray[4] + " :  "+ (highscoresArray[4] > 0 ? ""+highscoresArray[4] : "--");
	}
	
	
	
	
	/// <summary>
	/// Called with curShot 0 after a finished rack. Before the tenth frame the turn passes each
	/// rack; in the tenth it passes only once that player's ten frames are totalled, so strike
	/// bonus balls stay with the same player. Wrapping to player 0 advances the frame, up to index
	/// 9.
	/// </summary>
	void switchTurn(){
		if(curShot == 0){
			if(curFrame < 9){
				currentTurn++;
			}else if(nextFrameToCalculate[currentTurn] > 9){	//if current frame is 9th frame, switch turn ONLY if the player has finished its 10th frame. thats done this way because of odd strike cases that extend the 9th frame to 10-11-12 throws per player
				currentTurn++;
			}
			if(currentTurn == playerCount){
				currentTurn = 0;
				if(curFrame < 9){
					curFrame++;
				}
			}
		}
	}
	
	/// <summary>
	/// Totals at most one frame per call, the one in nextFrameToCalculate, and only when its bonus
	/// throws exist.
	/// </summary>
	void calculateFrameScores(){
		if(nextFrameToCalculate[currentTurn] > 9){	//if all 10 frames are totalled, do nothing. open frames would need spare or strike of next frame to calculate their totals
			return;
		}
		if(strikeSpareArray[currentTurn][nextFrameToCalculate[currentTurn]] == 1){	//strike
			// A strike thrown at index s needs throws s+1 and s+2, so throwNumber must exceed s +
			// 2; at that moment throwNumber − 2 is s+1, the next frame's first throw.
			if(throwNumber[currentTurn] > nextFrameToCalculateShotNum[currentTurn] + 2){
				runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] = (10 + eachShotScoreArray[currentTurn][nextFrameToCalculateShotNum[currentTurn] + 1] + eachShotScoreArray[currentTurn][nextFrameToCalculateShotNum[currentTurn]+2]);
				if(nextFrameToCalculate[currentTurn] > 0){
					runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] += runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]-1];
				}
				nextFrameToCalculate[currentTurn]++;
				nextFrameToCalculateShotNum[currentTurn] = throwNumber[currentTurn] - 2;
			}
		}else if(strikeSpareArray[currentTurn][nextFrameToCalculate[currentTurn]] == 2){	//spare
			// A spare's frame uses s and s+1 and its bonus is s+2; throwNumber − 1 then equals
			// s+2, the next frame's first throw.
			if(throwNumber[currentTurn] > nextFrameToCalculateShotNum[currentTurn] + 2){
				runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] = (10 + eachShotScoreArray[currentTurn][nextFrameToCalculateShotNum[currentTurn] + 2]);
				if(nextFrameToCalculate[currentTurn] > 0){
					runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] += runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]-1];
				}
				nextFrameToCalculate[currentTurn]++;
				nextFrameToCalculateShotNum[currentTurn] = throwNumber[currentTurn] - 1;
			}
		}else if(strikeSpareArray[currentTurn][nextFrameToCalculate[currentTurn]] == 0){	//normal frame
			// An open frame scores the current rack's total, so this branch must run before
			// totalFallenPins is cleared; the next frame then starts at throwNumber.
			runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] = totalFallenPins;
			if(nextFrameToCalculate[currentTurn] > 0){
				runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]] += runningTotalScoreArray[currentTurn][nextFrameToCalculate[currentTurn]-1];
			}
			nextFrameToCalculate[currentTurn]++;
			nextFrameToCalculateShotNum[currentTurn] = throwNumber[currentTurn];
		}
		setScoreTextsOnScorecard();
		
		// Counts players with all ten frames totalled, or with at least one when the cheat is on.
		int tempInt = 0;		//counts players who had game completed
		for(i=0;i<playerCount;i++){
			if(CHEAT_ENABLED){
				if(nextFrameToCalculate[i] > 0){
					tempInt++;
				}
			}else{
				if(nextFrameToCalculate[i] > 9){
					tempInt++;
				}
			}
		}
		if(tempInt == playerCount){		//the game is completed, everyone has finished 10 frames
			bGameComplete = true;
			if(playerCount > 1){	//to decide winner
				// Takes the maximum over all four rows; rows of absent players are −1 and cannot
				// win. When several playing players share the top score, the last of them by index
				// becomes the winner.
				tempInt = Mathf.Max(new int[]{	runningTotalScoreArray[0][9],
											 	runningTotalScoreArray[1][9],
											 	runningTotalScoreArray[2][9],
											 	runningTotalScoreArray[3][9]});
				for(i=0;i<playerCount;i++){
					if(runningTotalScoreArray[i][9] == tempInt){
						passNPlayWinner = i;
					}
				}
			}
			gameCompleteEvent();	//call game over
		}
	}
	
	
	
	
	
	
	
	
	
	
	//ball selection stuff
	void ballSelectionInit(){
		//grab objects
		ballSelectionParentObj = GameObject.Find("ballSelectionParent");
		// Grabs the carousel objects and loads 16 textures named 0–15 from Resources/BallTextures,
		// for 2 sets of 8 balls.
		ballSelectionObj = GameObject.Find("ballSelectionParent/ballSelection");
		ballSelectedObj = GameObject.Find("ballSelectionParent/ballSelected");
		ballSelInnerBallsArray = new GameObject[2,8];
		ballsTextures = new Texture[16];
		ballSelBallsTransArray = new Transform[16];
		// Each axis gets a random speed (X and Z 0.5–1.5, Y −1.5–1.5) for spinning the highlighted
		// ball.
		ballSelBallRotateSpeed = new Vector3(Random.Range(	0.5f,1.5f),
		                                     Random.Range(	-1.5f,1.5f),
		                                     Random.Range(	0.5f,1.5f));
		for(i=0;i<16;i++){
			ballsTextures[i] = Resources.Load("BallTextures/"+i,typeof(Texture)) as Texture;
			if(i < 8){
				ballSelBallsTransArray[i] = GameObject.Find("ballSelectionParent/ballSelection/ball"+i).transform;
			}
		}
		for(i=0;i<2;i++){
			for(j=0;j<8;j++){
				ballSelInnerBallsArray[i,j] = GameObject.Find("ballSelectionParent/ballSelection/ball"+j+"/group"+i);
				if(i != 0){
					// Set 2 objects are hidden after being found, since Find skips inactive
					// objects; set 1 shows by default.
					ballSelInnerBallsArray[i,j].SetActive(false);
				}
				// Set i, ball j uses texture i × 8 + j.
				ballSelInnerBallsArray[i,j].GetComponent<Renderer>().material.mainTexture = ballsTextures[(i*8)+j];
			}
		}
		hideBallSelection();

		randomBallToggleComponent = GameObject.Find("Canvas/BallSelect/RandomToggle").GetComponent<Toggle>();
		
		//initialize it so the ball will be visible in game
		ballSelectedObj.SetActive(false);
		// The carousel is hidden and the in-game ball textured, so play starts with a visible
		// ball.
		ballSelectionParentObj.SetActive(false);
		setBallForPlayer();
	}

	
	
	public void onClickSelectBall(){
		// Blocked while the CPU bowls, because selection edits the current turn's ball.
		if(aiPlaying){
			messageBoxOk("Ball can not be selected when CPU is playing.","");
			return;
		}
		switchScreen("BallSelect");	doThisAfterAnim("showBallSelection");	bBallSelectionActive = true;
		// Time and the level are restored so the carousel runs at normal time scale.
		resumeGameFunction();
	}
	
	void showBallSelection(){
		// Each ball is 45° apart, so ball 3 sits at −135°.
		ballSelRotationTarget = -45*curSelectedBall[currentTurn];
		ballSelectionParentObj.SetActive(true);
		menuParticleObj.SetActive(true);
		switchBallSelectSet(ballSelectionGroup[currentTurn]);

		// Random.Range(1,3) yields 1 or 2, so 3 − 2 × value is ±1 and the start is half a turn
		// either side of the target; for ball 7, −315 − 180 = −495 is wrapped to −135.
		float tempRotVal = ballSelRotationTarget + (180*(3-(Random.Range(1,3)*2)));
		if(tempRotVal < -360){
			tempRotVal += 360;
		}
		ballSelectionObj.transform.SetLocalEulerAnglesY(tempRotVal + 360);
		
		randomBallToggleComponent.isOn = randomBallEnabled[currentTurn] == 1 ? true : false;
		
		// The level is hidden half a second later, once the selection screen has had time to
		// animate in.
		Invoke("onBallSelectionActive",0.5f);
	}
	
	void onBallSelectionActive(){
		levelParentObj.SetActive(false);
	}
	
	public void onClickBallSelectOk(){
		// Another random half turn spins the carousel away while the screen animates out, and the
		// pending level hide is cancelled so a quick OK does not hide the level after returning.
		switchScreen("InGame");	doThisAfterAnim("hideBallSelection");

		ballSelRotationTarget += (180*(3-(Random.Range(1,3)*2)));
		
		
		CancelInvoke("onBallSelectionActive");
		
		levelParentObj.SetActive(true);
		menuParticleObj.SetActive(false);
		// The choice, random flag and set are saved per turn index, so each player seat keeps its
		// own ball.
		PlayerPrefs.SetInt("curSelectedBall"+currentTurn,curSelectedBall[currentTurn]);
		PlayerPrefs.SetInt("randomBallEnabled"+currentTurn,randomBallEnabled[currentTurn]);
		setBallForPlayer();
		PlayerPrefs.SetInt("ballSelectionGroup"+currentTurn,ballSelectionGroup[currentTurn]);
	}
	
	void hideBallSelection(){
		bBallSelectionActive = false;
		ballSelectionParentObj.SetActive(false);
	}
	
	public void onClickBallSelectArrow(int val){
		switchBallSelectSet(val);
	}
	
	/// <summary>
	/// 0 shows set 1 and any other value shows set 2; each side shows only the arrow pointing to
	/// the other set.
	/// </summary>
	void switchBallSelectSet(int val){
		if(val == 0){
			ballSelectionGroup[currentTurn] = 0;
			for(i=0;i<8;i++){
				ballSelInnerBallsArray[0,i].SetActive(true);
				ballSelInnerBallsArray[1,i].SetActive(false);
			}
			ballSelectOkBtnText.text = "OK";
			ballSelectSetTitleText.text = "Set 1";
			ballsLockedObj.SetActive(false);
			ballSelectLeftArrow.SetActive(false);
			ballSelectRightArrow.SetActive(true);
		}else{
			ballSelectionGroup[currentTurn] = 1;
			for(i=0;i<8;i++){
				ballSelInnerBallsArray[0,i].SetActive(false);
				ballSelInnerBallsArray[1,i].SetActive(true);
			}
			ballSelectOkBtnText.text = "OK";
			ballSelectSetTitleText.text = "Set 2";
			ballsLockedObj.SetActive(false);
			ballSelectLeftArrow.SetActive(true);
			ballSelectRightArrow.SetActive(false);
		}
	}
	
	
	public void onRandomBallToggle(bool val){
		randomBallEnabled[currentTurn] = val ? 1 : 0;
	}
	
	/// <summary>
	/// Picks the ball texture for currentTurn: the chosen ball when random is off, otherwise a
	/// random ball from the player's set on each call, so it can change every throw.
	/// </summary>
	void setBallForPlayer(){
		if(randomBallEnabled[currentTurn] == 0){	//user selection is selected
			innerMeshObj.GetComponent<Renderer>().sharedMaterial.mainTexture = ballsTextures[(ballSelectionGroup[currentTurn]*8) + curSelectedBall[currentTurn]];
		}else if(randomBallEnabled[currentTurn] == 1){	//random is selected
			// The CPU's random mode uses its curSelectedBall from set 1, which startGame
			// randomises each game.
			if(gameMode == GAME_MODES.VS_CPU && currentTurn == 1){
				innerMeshObj.GetComponent<Renderer>().sharedMaterial.mainTexture = ballsTextures[curSelectedBall[currentTurn]];
			}else{
				// Player 1's first throw of a game in set 1 with random on uses texture 0.
				if(currentTurn == 0 && throwNumber[0] == 0 && ballSelectionGroup[currentTurn] == 0){	//lets make it the first one always for the first throw
					innerMeshObj.GetComponent<Renderer>().sharedMaterial.mainTexture = ballsTextures[0];
				}else{
					innerMeshObj.GetComponent<Renderer>().sharedMaterial.mainTexture = ballsTextures[(ballSelectionGroup[currentTurn]*8) + Random.Range(0,8)];
				}
			}
		}
	}
	
	
	
	
	
	/// <summary>
	/// Each swipe step of 40 reference units (80 px when screenMul is 2) moves one ball and resets
	/// prevX, so a long drag steps once per 40 units. Indices wrap between 7 and 0, and a manual
	/// pick switches random off.
	/// </summary>
	void ballSelectionUpdate(){
		if(Input.GetMouseButtonDown(0)){
			prevX = Input.mousePosition.x;
		}
	
		if(Input.GetMouseButton(0)){
			curX = Input.mousePosition.x;
			if((curX - prevX)/screenMul > 40){
				ballSelectedObj.SetActive(false);
				ballSelRotationTarget -= 45;
				curSelectedBall[currentTurn]++;
				if(curSelectedBall[currentTurn] > 7){
					curSelectedBall[currentTurn] = 0;
				}
				prevX = curX;
				ballSelBallRotateSpeed = new Vector3(Random.Range(	0.5f,1.5f),
		                                     						Random.Range(-1.5f,1.5f),
		                                     						Random.Range(	0.5f,1.5f));
				randomBallToggleComponent.isOn = false;
				randomBallEnabled[currentTurn] = 0;
				if(showBallSelectHelp){
					showBallSelectHelp = false;
					GameObject.Find("Canvas/BallSelect/HelpHand").SetActive(false);
				}
			}else if((curX - prevX)/screenMul < -40){
				ballSelectedObj.SetActive(false);
				ballSelRotationTarget += 45;
				curSelectedBall[currentTurn]--;
				if(curSelectedBall[currentTurn] < 0){
					curSelectedBall[currentTurn] = 7;
				}
				prevX = curX;
				ballSelBallRotateSpeed = new Vector3(Random.Range(	0.5f,1.5f),
		                                     						Random.Range(-1.5f,1.5f),
		                                     						Random.Range(	0.5f,1.5f));
				randomBallToggleComponent.isOn = false;
				randomBallEnabled[currentTurn] = 0;
				if(showBallSelectHelp){
					showBallSelectHelp = false;
					GameObject.Find("Canvas/BallSelect/HelpHand").SetActive(false);
				}
			}
		}
		
		// SmoothDampAngle eases the carousel to its target in about 0.3 s and handles wrap-around
		// angles.
		ballSelectionObj.transform.SetLocalEulerAnglesY(Mathf.SmoothDampAngle(ballSelectionObj.transform.localEulerAngles.y,ballSelRotationTarget,ref ballSelRotationVel,0.3f));
		
		// The highlight appears below 3°/s of rotation speed and disappears above 3.1°/s; the
		// small gap keeps it from flickering near the threshold.
		if(!ballSelectedObj.activeSelf){
			if(Mathf.Abs(ballSelRotationVel) < 3f){
				ballSelectedObj.SetActive(true);
			}
		}else if(Mathf.Abs(ballSelRotationVel) > 3.1f){
			ballSelectedObj.SetActive(false);
		}
		// The highlighted ball spins at its random speed × 100 degrees per second.
		ballSelBallsTransArray[curSelectedBall[currentTurn]].Rotate(ballSelBallRotateSpeed*Time.deltaTime*100);
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Pause is refused during ball selection and after the game ends.
	/// </summary>
	void pauseGameFunction(){
		if(bBallSelectionActive || bGameComplete){
			return;
		}
		switchScreen("Pause");
		bGamePaused = true;
		// A time scale of 0 also delays Invoke calls and WaitForSeconds, so a pending resetBall or
		// CPU throw waits until resume.
		Time.timeScale = 0;
		ballRollingAudioSource.volume = 0;
		levelParentObj.SetActive(false);
		menuBgObj.SetActive(true);
		menuParticleObj.SetActive(true);
	}
	
	void resumeGameFunction(){
		bGamePaused = false;
		Time.timeScale = 1;
		levelParentObj.SetActive(true);
		menuBgObj.SetActive(false);
		menuParticleObj.SetActive(false);
	}
	
	public void onClickHelp(){
		// The help screen restores time once it is in place, since the help screen treats any
		// release as back to the game.
		switchScreen("Help"); doThisAfterAnim("resumeGameFunction");
	}
	
	
	
	
	//terms func
	void decideTerm(){
		if(totalFallenPins == 10){
			if(curShot == 0){
				// throwNumber is the current throw's index, so index −1 and −2 are the two
				// previous throws.
				if(throwNumber[currentTurn] > lastTurkeyHappened[currentTurn]+1){	//we need atleast 3 more throws for a turkey
					if(eachShotScoreArray[currentTurn][throwNumber[currentTurn]-1] == 10){	//check if previous throw was also a strike
						if(eachShotScoreArray[currentTurn][throwNumber[currentTurn]-2] == 10){		//check if previous to previous throw was also a strike.
							termScript.termToShow = 3;	//turkey
							termDisplayObj.SetActive(true);
							lastTurkeyHappened[currentTurn] = throwNumber[currentTurn]+1;	//shot numbers begin from 0. so add 1
						}else{
							termScript.termToShow = 2;	//double
							termDisplayObj.SetActive(true);
						}
					}else{
						termScript.termToShow = 0;	//strike
						termDisplayObj.SetActive(true);
					}
				}else if(throwNumber[currentTurn] > lastTurkeyHappened[currentTurn]){	//we need atleast 2 more throws for a double
					if(eachShotScoreArray[currentTurn][throwNumber[currentTurn]-1] == 10){
						termScript.termToShow = 2;	//double
						termDisplayObj.SetActive(true);
					}else{
						termScript.termToShow = 0;	//strike
						termDisplayObj.SetActive(true);
					}
				}else{
					termScript.termToShow = 0;	//strike
					termDisplayObj.SetActive(true);
				}
			}else{	
				termScript.termToShow = 1;	//spare
				termDisplayObj.SetActive(true);
			}
		}else if(enteredGutterballTrigger){
			termScript.termToShow = 4;	//gutterball
			termDisplayObj.SetActive(true);
		}
	}
	
	
	
	
	
	
	
	//vs cpu stuff
	IEnumerator aiStart(){
		aiPlaying = true;
		playerNameString = "CPU";
		showBottomBlinkingText("THINKING...");
		
		strikeSoundPlayed = false;
		hitStarted = false;
		ballReachedEnd = false;
		
		yield return new WaitForSeconds(1);
		if(curShot == 0){
			// A first ball aims at a random X within ±1 of the lane centre.
			thisTransform.SetPositionX(Random.Range(-1f,1f));
		}else{
			// A second ball lines up with the standing pin that has the lowest index.
			for(i=0;i<10;i++){
				if(fallenArray[i] == 0){
					thisTransform.SetPositionX(pinsArray[i].transform.position.x);
					break;
				}
			}
		}
		yield return new WaitForSeconds(1.2f);
		// Integer Random.Range(50,70) gives a forward speed of 50–69, with slight sideways scatter
		// up to ±0.6.
		thisRigidbody.velocity = new Vector3(Random.Range(-0.6f,0.6f),
		 									 0,
		 									 Random.Range(50,70));
		shotStarted = true;
		hideBottomBlinkingText();
		if(soundEnabled){
			ballRollingAudioSource.volume = 1;
		}else{
			ballRollingAudioSource.volume = 0f;
		}		
		ballRollingAudioSource.Play();
	}
	
	
	
	
	void gameCompleteEvent(){
		// Only single-player NORMAL games enter the high score table.
		if(gameMode == GAME_MODES.NORMAL){
			if(playerCount == 1){
				saveHighScore(playerNameString,runningTotalScoreArray[0][9]);
			}
		}
			
		
		//music
		if(musicVol > 0f){
			// The regular track is stopped and musicPlayer told not to advance, so the
			// game-complete music plays alone until startGame or quitToMainMenu re-enables it.
			musicAudioSource.Stop();
			musicPlayer.playNextTrack = false;
			musicAudioSource.volume = musicVol * musicVolMultiplierMenu;
			musicAudioSource.PlayOneShot(gameCompleteMusic);
		}
		if(soundCheersEnabled){
			thisAudioSource.PlayOneShot(gameCompleteSound);
		}
		
		gameOverSPNewBestScore.SetActive(false);
		gameOverSPPerfectScore.SetActive(false);
		if(gameMode == GAME_MODES.NORMAL){
			if(playerCount == 1){
				// Compared before bestScore is updated below, so the new-best badge sees the old
				// best.
				if(runningTotalScoreArray[0][9] > bestScore){
					gameOverSPNewBestScore.SetActive(true);
				}
				if(runningTotalScoreArray[0][9] == 300){
					gameOverSPPerfectScore.SetActive(true);
				}
			}
		}
		
		totalGamesPlayed++;
		PlayerPrefs.SetInt("totalGamesPlayed",totalGamesPlayed);
		// Lifetime stats add player 1's total in every mode, including multiplayer and VS_CPU.
		totalScore += runningTotalScoreArray[0][9];
		PlayerPrefs.SetInt("totalScore",totalScore);
		if(runningTotalScoreArray[0][9] > bestScore){
			bestScore = runningTotalScoreArray[0][9];
			PlayerPrefs.SetInt("bestScore",bestScore);	
		}
		averageScore = totalScore > 0 ? ""+(totalScore/totalGamesPlayed) : "- -";
		
		gameOverParticlesParent.SetActive(true);
		   
		gameOverPanelDraw.SetActive(false);
		gameOverPanelSinglePlayer.SetActive(false);
		gameOverPanelVsCPU.SetActive(false);
		gameOverPanelPassNPlay.SetActive(false);
		
		
		if(gameMode == GAME_MODES.NORMAL){
			if(playerCount == 1){
				gameOverPanelSinglePlayer.SetActive(true);
				gameOverSinglePlayerScoreText.text = ""+(runningTotalScoreArray[0][9]);
			}else{			
				// A draw panel appears only for two tied players; with more players ties show in
				// the ranked list.
				if(playerCount == 2 && runningTotalScoreArray[0][9] == runningTotalScoreArray[1][9]){
					gameOverPanelDraw.SetActive(true);
				}else{
					gameOverPanelPassNPlay.SetActive(true);
					List<int> tempIntList = new List<int>();
					tempIntList.Add(runningTotalScoreArray[0][9]);
					tempIntList.Add(runningTotalScoreArray[1][9]);
					tempIntList.Add(runningTotalScoreArray[2][9]);
					tempIntList.Add(runningTotalScoreArray[3][9]);
					// Scores are sorted descending, with absent players' −1 at the end; only
					// playerCount rows are printed.
					tempIntList.Sort();
					tempIntList.Reverse();
					string[] tempPlayerNames = new string[4];
					bool[] tempNameUsed = new bool[4];
					// Names are matched back to sorted scores by value. With equal scores, each
					// matching row gets the next player holding that score.
					for(i=0;i<4;i++){
						// With scores 120, 150, 120 the sorted rows 150, 120, 120 map to players
						// 2, 1 and 3, since player 1 is marked used after its row.
						for(j=0;j<4;j++){
							if(tempIntList[i] == runningTotalScoreArray[j][9] && !tempNameUsed[j]){
								tempPlayerNames[i] = playerNames[j];
								tempNameUsed[j] = true;
								break;
							}
						}
					}
					gameOverPassNPlayAllScoresText.text = tempPlayerNames[0] + " :  " + tempIntList[0] + "\n" +
							 tempPlayerNames[1] + " :  " + tempIntList[1] +
							 (playerCount > 2 ? "\n" + tempPlayerNames[2] + " :  " + tempIntList[2] : "") +
							 (playerCount > 3 ? "\n" + tempPlayerNames[3] + " :  " + tempIntList[3] : "");
					gameOverPassNPlayNameText.text = playerNames[passNPlayWinner];
				}
			}
		}else if(gameMode == GAME_MODES.VS_CPU){
			if(runningTotalScoreArray[0][9] > runningTotalScoreArray[1][9]){
				gameOverPanelVsCPU.SetActive(true);
				gameOverVsCPUP1NameText.text = playerNames[0];
				gameOverVsCPUScoreP1Text.text = ""+runningTotalScoreArray[0][9];
				gameOverVsCPUScoreP2Text.text = ""+runningTotalScoreArray[1][9];
				gameOverVsCPUWinnerNameText.text = playerNames[0];
			}else if(runningTotalScoreArray[0][9] < runningTotalScoreArray[1][9]){
				gameOverPanelVsCPU.SetActive(true);
				gameOverVsCPUP1NameText.text = playerNames[0];
				gameOverVsCPUScoreP1Text.text = ""+runningTotalScoreArray[0][9];
				gameOverVsCPUScoreP2Text.text = ""+runningTotalScoreArray[1][9];
				gameOverVsCPUWinnerNameText.text = "CPU";	
				// Celebration particles are hidden when the CPU wins.
				gameOverParticlesParent.SetActive(false);
			}else{
				gameOverPanelDraw.SetActive(true);
			}
		}
		gameOverButtonsParent.SetActive(false);
		switchScreen("GameOver");
		menuBgObj.SetActive(true);
		menuParticleObj.SetActive(true);
		levelParentObj.SetActive(false);
		// Called directly, so the buttons appear as soon as the game over screen is set up.
		showGameOverBtnsInvoke();
	}
	
	
	
	
	void ShowInterstitialInvoke(){
	}
	
	
	void showGameOverBtnsInvoke(){
		gameOverLoadingRound.SetActive(false);
		gameOverButtonsParent.SetActive(true);
	}
	
	
	public void onClickGameOverStats(){
		gameOverParticlesParent.SetActive(false);
		switchScreen("Stats");
	}

	
	
	
	
	
	
	
	//pin and ball trigger stuff
	public void fallTriggerOnExit(int pinNumber){
		if(fallenArray[pinNumber] == 0){
			uiPinsDisplayObjArray[pinNumber].SetActive(false);
			fallenArray[pinNumber] = 1;
			totalFallenPins++;
			if(totalFallenPins == 10 && soundCheersEnabled){	//strike spare cheers, if sound on, if cheers on
				if(curShot == 0){
					thisAudioSource.PlayOneShot(strikeCheersSounds[Random.Range(0,strikeCheersSounds.Length)]);
				}else{
					thisAudioSource.PlayOneShot(spareCheersSounds[Random.Range(0,spareCheersSounds.Length)]);
				}
			}
		}
	}
	
	
	void OnCollisionEnter(Collision collision){
		// Handles only the ball's first pin contact per throw.
		if(collision.collider.tag == "pinTag" && !hitStarted){
			if(!strikeSoundPlayed && soundEnabled){
				// With fewer than 7 pins down the crash sound plays, twice on a first ball;
				// otherwise a single pin-fall sound plays.
				if(totalFallenPins < 7){
					thisAudioSource.PlayOneShot(strikeSounds[Random.Range(0,strikeSounds.Length)]);	//for game start,hit with sound
					if(curShot == 0){
						thisAudioSource.PlayOneShot(strikeSounds[Random.Range(0,strikeSounds.Length)]);	//for first throw, a second sound
					}
				}else{
					thisAudioSource.PlayOneShot(onePinFallSound);
				}
				strikeSoundPlayed = true;
			}
			
			hitStarted = true;
			//steroids
			if(totalFallenPins == 0){	//increase a bit of difficulty, if no pins are knocked off
				if(Mathf.Abs(thisTransform.position.x) < 1.5f){
					if(Mathf.Abs(thisTransform.position.x) > 0.4f){
						for(i=0;i<10;i++){
							pinsRigidbodyArray[i].AddExplosionForce(Random.Range(87f,250f), thisTransform.position, 11,3);
						}
					}
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.name == "endTrigger"){
			// The end trigger is handled once per throw. The scorecard is marked as shown by a
			// throw, so hiding it runs onScorecardHide; resetBall follows in 3.5 s and the gutter
			// sound check in 0.7 s.
			if(!ballReachedEnd){
				ballReachedEnd = true;
				showScorecard();
				scorecardShowingFromArrow = false;
				hideCurrentTurnDisplay();
				Invoke("resetBall",3.5f);		
				Invoke("gutterballSoundInvoke",0.7f);
			}
		}
		// Entering the gutter sets the flag read by decideTerm and the gutter sound, and shows the
		// gutter shadow.
		if(other.name == "gutterballTrigger"){
			enteredGutterballTrigger = true;
			ballGutterShadowObj.SetActive(true);
		}
	}
	void gutterballSoundInvoke(){
		if(enteredGutterballTrigger && soundCheersEnabled){
			thisAudioSource.PlayOneShot(gutterballSounds[0]);
		}
	}
	

	


	
	
	
	
	
	
	//functional stuff starts here.
	void setupMenuSystem(){
		// Starts on the main menu, with prevScreen also set there so a first back-style switch has
		// a valid target.
		curScreen = screensNameStringsArray[0];	//mainMenu
		prevScreen = screensNameStringsArray[0];
		
		screensNameArray = new Hashtable();
		screensObjArray = new GameObject[screensNameStringsArray.Length];
		for(i=0;i<screensObjArray.Length;i++){
			// Maps each screen name to its index; all screens but the first are hidden after being
			// found, since Find skips inactive objects.
			screensNameArray.Add(screensNameStringsArray[i],i);
			screensObjArray[i] = GameObject.Find("Canvas/"+screensNameStringsArray[i]);
			if(i > 0){
				screensObjArray[i].SetActive(false);
			}
		}
	}
	
	
	void updateMenuSystem(){
		// Real-time frame delta, used so menus animate while the time scale is 0.
		dtTimeAtCurrentFrame	=	Time.realtimeSinceStartup; 
		deltaTimeCustom  		= 	dtTimeAtCurrentFrame - dtTimeAtLastFrame; 
		dtTimeAtLastFrame 		= 	dtTimeAtCurrentFrame; 

		// Animation is held for the first half second after load.
		if(Time.timeSinceLevelLoad > 0.5f){
			if(curScreen != "InGame"){
				gameNamePos = Mathf.SmoothDamp(gameNamePos,	gameNameTargetPos,ref gameNameVel,0.15f,Mathf.Infinity,deltaTimeCustom);
			}
			
			// A transition completes when within 0.05 of 1 (screen out) or 0.003 of 0 (screen in),
			// then snaps to the target.
			btnAnimCompleteCheckVal = (btnAnimTarget == 1 ? 0.05f : 0.003f);
			if(Mathf.Abs(btnAnimValue - btnAnimTarget) >= btnAnimCompleteCheckVal){
				bAnimateGui = true;
				btnAnimValue = Mathf.SmoothDamp(btnAnimValue,	btnAnimTarget,ref btnAnimVel,	0.15f,Mathf.Infinity,deltaTimeCustom);
			}else{
				// On reaching 1 the pending action is invoked by name, the old screen is hidden,
				// the new one shown, and the target set to 0 so the new screen animates in.
				// Reaching 0 runs this branch with nothing pending.
				if(Mathf.Abs(btnAnimValue - btnAnimTarget) > 0f){
					bAnimateGui = false;
					btnAnimValue = btnAnimTarget;
					if(whatToDoAfterMenuAnim != ""){
						Invoke(whatToDoAfterMenuAnim,0f);
					}
					if(screenToGoAfterMenuAnim != "null"){
						screensObjArray[(int)screensNameArray[curScreen]].SetActive(false);
						btnAnimTarget = 0f;
						curScreen = screenToGoAfterMenuAnim;
						screensObjArray[(int)screensNameArray[curScreen]].SetActive(true);
					}
					whatToDoAfterMenuAnim = "";
					screenToGoAfterMenuAnim = "null";
				}
			}
		}


	}
	
	public void switchScreen(string targetScreen){
		// The completion branch runs only while the value differs from its target, so a value
		// already at 1 restarts from 0 to animate out again.
		if(btnAnimValue == 1){
			btnAnimValue = 0f;
		}
		btnAnimTarget = 1;
		prevScreen = curScreen;
		screenToGoAfterMenuAnim = targetScreen;
	}
	
	void doThisAfterAnim(string action){
		if(btnAnimValue == 1){
			btnAnimValue = 0f;
		}
		btnAnimTarget = 1;
		whatToDoAfterMenuAnim = action;
	}
	
	/// <summary>
	/// Returns to the screen recorded by the last switchScreen; the message box relies on this.
	/// </summary>
	void switchToPrevScreen(){
		if(btnAnimValue == 1){
			btnAnimValue = 0f;
		}
		btnAnimTarget = 1;
		screenToGoAfterMenuAnim = prevScreen;
	}
	
	public void gameNameIn(){
		gameNameTargetPos = 0;
	}
	
	public void gameNameOut(){
		gameNameTargetPos = 1;
	}

	
	
	
	//buttons function
	public void goToTorvevanGamesSite(){
		Application.OpenURL("http://www.bowling-studio.example/");
	}
	
	public void goToFacebook(){
		Application.OpenURL("fb://page/000000000000");
	}

	public void goToTwitter(){
		Application.OpenURL("http://twitter.com/examplebowlingstudio");
	}

	public void goToYouTube(){
		Application.OpenURL("http://www.youtube.com/examplebowlingstudio");
	}

	public void goToGameCenter(){
	}
	
	public void onClickBuyAdFreeGame(){
		Application.OpenURL(URL_PAID_GAME);
	}

	public void playButtonClickSound(){
		if(soundEnabled){
			thisAudioSource.PlayOneShot(buttonClickSound);
		}
	}

	/// <summary>
	/// Formats seconds as hours, minutes and seconds, omitting zero parts; 3725 gives "1h 2m 5s"
	/// and 0 or less gives "- -".
	/// </summary>
	string formatTime(int curTime){
		if(curTime > 0){
			int hours = curTime/3600;
			int minutes = (curTime/60)%60;
			int seconds = curTime%60;
			return (hours > 0 ? ""+hours+"h " : "")+(minutes > 0 ? ""+minutes+"m " : "")+(seconds > 0 ? ""+seconds+"s" : "");
		}else{
			return "- -";
		}
	}




	//message box stuff
	public void askResetStats(){
		messageBoxCancelYes("Are you sure you want to reset the Stats?","","callbackResetStats",new string[]{"Cancel","Yes"});
	}
	
	public void askRestartGame(){
		messageBoxCancelYes("Are you sure you want to restart the Game? Game progress will be lost.","","callbackRestart",new string[]{"Cancel","Yes"});
	}
	
	public void askQuitGame(){
		messageBoxCancelYes("Are you sure you want to quit the Game?","","callbackQuit",new string[]{"Cancel","Yes"});
	}
	
	public void askCloseGame(){
		messageBoxCancelYes("Are you sure you want to close the game?","","callbackCloseGame",new string[]{"CANCEL","YES"});
	}

	/// <summary>
	/// Callbacks are method names later run with Invoke, so renaming a callback method requires
	/// updating its string here; an empty string means no callback.
	/// </summary>
	void messageBoxOk(string msg, string callback1){
		messageBoxScript.msgText = msg;
		messageBoxScript.msgConfirmCallback1 = callback1;
		messageBoxScript.messageType = MESSAGE_TYPE.OK;
		switchScreen("MessageBox");
	}
	
	void messageBoxCancelYes(string msg, string callback1, string callback2, string[] btnsText){
		messageBoxScript.msgText = msg;
		messageBoxScript.msgConfirmCallback1 = callback1;
		messageBoxScript.msgConfirmCallback2 = callback2;
		messageBoxScript.msgBtnsText[0] = btnsText[0];
		messageBoxScript.msgBtnsText[1] = btnsText[1];
		messageBoxScript.messageType = MESSAGE_TYPE.CANCEL_YES;
		switchScreen("MessageBox");
	}
	
	/// <summary>
	/// Cancel runs the first callback and Yes the second, then the box returns to the screen it
	/// covered.
	/// </summary>
	void messageBoxOnCancel(){
		if(messageBoxScript.msgConfirmCallback1 != ""){
			Invoke(messageBoxScript.msgConfirmCallback1,0f);
		}
		switchToPrevScreen();
	}
	
	public void messageBoxOnYes(){
		if(messageBoxScript.msgConfirmCallback2 != ""){
			Invoke(messageBoxScript.msgConfirmCallback2,0f);
		}
		switchToPrevScreen();
	}
	
	//message box callback
	void callbackResetStats(){
		totalSparesVal = 0;
		totalStrikesVal = 0;
		totalThrowsVal = 0;
		totalGamesPlayed = 0;
		totalScore = 0; bestScore = 0;
		averageScore = "- -";	
		
		PlayerPrefs.SetInt("totalSparesVal",totalSparesVal);
		PlayerPrefs.SetInt("totalStrikesVal",totalStrikesVal);
		PlayerPrefs.SetInt("totalThrowsVal",totalThrowsVal);
		PlayerPrefs.SetInt("totalGamesPlayed",totalGamesPlayed);
		PlayerPrefs.SetInt("totalScore",totalScore);
		PlayerPrefs.SetInt("bestScore",bestScore);
	}
	void callbackRestart(){
		// A restart can be confirmed from the pause screen, so time is unfrozen before the game is
		// reset.
		Time.timeScale = 1;
		startGame();
	}
	void callbackQuit(){
		quitToMainMenu();
	}
	void callbackCloseGame(){
		Application.Quit();
	}
	
	public void onClickCheatBtn(){
		if(!CHEAT_ENABLED){
			// Ten taps turn the cheat on for the rest of this session; it is not saved.
			cheatTapCount++;
			if(cheatTapCount >= 10){
				CHEAT_ENABLED = true;		
				messageBoxOk("CHEAT ENABLED!","");
			}
		}
	}
}
