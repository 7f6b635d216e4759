/*
 * Runs the touch and mouse button layer for the main menu, option, credit and level scenes. Start
 * reads device and HUD settings from PlayerPrefs and lays out the current scene; in a level it
 * also builds the play-field edges, star slots, timer and tutorial hints. Update keeps the level
 * clock, plays the win-star and new-record animations, scrolls the credits on the main menu, and
 * feeds presses to OnButtonTouchDown and OnButtonTouchUp. A press stores the hit collider's name
 * in CompName, and an action fires only when the release ray hits a collider of the same name, so
 * every button is identified by its GameObject name. Pause, win, lose, option, credit and question
 * views are spawned from prefabs tagged gameMenu, settingsMenu or settingsQuestionTag so they can
 * later be removed by tag, while progress, scores, unlocks, options and all displayed strings live
 * in PlayerPrefs.
 */
using UnityEngine;

public class ButtonsTouch : MonoBehaviour {
	public string memoryTest;
	public float memoryCount;
	/// <summary>
	/// Shared flag, true while play is paused by PauseViewOn or BuyWorldHelpPause; it also blocks
	/// the help button on touch-down. Start resets it because static values outlive a scene load.
	/// </summary>
	public static bool pause;
	/// <summary>
	/// Set by WinViewOn and LoseViewOn once the level has ended; while true the help buttons ignore
	/// presses. Start clears it again.
	/// </summary>
	public static bool levelEndView;
	public static bool animationOn;
	/// <summary>
	/// Set at the end of InfoViewInit once the credits are built, and cleared by
	/// SettingsViewDestroy.
	/// </summary>
	public static bool infoOn;
	/// <summary>
	/// Guards OnExitAndroidKey so a second back-key press does not stack another quit dialog;
	/// pressing No on the quit dialog clears it.
	/// </summary>
	public static bool exitAndroidKeyOn;
	/// <summary>
	/// Set only when the player confirms quitting; it makes OnButtonTouchUp skip restoring pressed
	/// labels and destroying the press highlights.
	/// </summary>
	public bool exitAndroidStopAll;

	/// <summary>
	/// Shared ray: Update and OnButtonTouchUp aim it at the pointer, and OnButtonTouchDown casts it
	/// again to find the pressed collider.
	/// </summary>
	public Ray ray;
	public string CompName; // Доступна только через локальный скрипт, т.к compName есть и в других скриптах.
	/// <summary>
	/// Name of the collider under the pointer at release; it is compared with CompName to decide
	/// whether the press counts.
	/// </summary>
	public string CompNameUp;
	public string level;
	/// <summary>
	/// Scene name of the following level, built from the current world and level numbers in
	/// WinViewOn and NextLevelLoad.
	/// </summary>
	public string nextLevel;
	public Vector3 test;
	/// <summary>
	/// Half-unit upward offset. Press highlights are lifted by multiples of it, and
	/// SettingsChangeStatusButton finds a toggle's Off image at the button position plus twice
	/// this, one unit up, which matches a button at Y 2.5 and its Off image at Y 3.5.
	/// </summary>
	private Vector3 posCorrect;
	/// <summary>
	/// Original scale of the new-record stamp, kept before it is enlarged four times so the shrink
	/// animation knows where to stop.
	/// </summary>
	private Vector3 newRecordStartLS;
	/// <summary>
	/// True when PauseViewOn moved the camera to its start view on pausing, so resuming puts it
	/// back.
	/// </summary>
	public bool cameraReturn;
	/// <summary>
	/// Makes PauseViewInit build the failed-level variant, with a failed title, Skip instead of
	/// Continue and a next-level button instead of resume.
	/// </summary>
	public bool loseViewOn;
	public bool settingsViewOn;
	/// <summary>
	/// Once set, a scene change or quit is under way: Update stops the level clock and animations,
	/// and OnButtonTouchUp ignores further button actions.
	/// </summary>
	public bool loadOn;
	public bool loadLevelOn;
	/// <summary>
	/// Becomes true once the level title text has been destroyed, so the destroy happens once.
	/// </summary>
	public bool levelStrDestr;
	public float loadLevelTime;
	public GameObject buttonTouchCylinder;
	public GameObject buttonTouchCylinderBig;
	public GameObject buttonTouchCube;
	public GameObject buttonTouchImage;
	public GameObject buttonTouchImageBig;
	public GameObject buttonTouchImageCube;
	/// <summary>
	/// Highlight objects spawned over the pressed button on touch-down and destroyed on touch-up.
	/// </summary>
	private GameObject currentTouchButton;
	private GameObject currentTouchButtonImage;
	public GameObject buttonText;
	public GameObject bgMenu;
	public GameObject bgSettingsMenu;
	public GameObject newRocord;
	public GameObject newRocordGO;
	public GameObject menuStar;
	public GameObject menuStarAnim;
	public GameObject menuNoStar;
	public GameObject menuButton;
	public GameObject settingsButtonMain;
	public GameObject settingsButtonOff;
	public GameObject settingsMusicImage;
	public GameObject settingsSoundImage;
	public GameObject settingsVibroImage;
	public GameObject backSettingsButton;
	public GameObject levelTime;
	public GameObject levelTimeInit;
	public GameObject timerImage;
	public GameObject levelString;
	public GameObject helpText;
	public GameObject EdgeLevelBlock;
	public GameObject PhysicsEdgeBlock;
	public GameObject BonusActive;
	public GameObject BonusActiveGO;
	public GameObject BonusActiveNoAnim;
	public GameObject BonusActiveNoAnimLight;
	public GameObject BonusActiveNoAnimLightGO;
	/// <summary>
	/// Scratch reference to the last object spawned or found; nearly every method overwrites it.
	/// InitHelpLaunchGray reads it, so it must run while this still points at the help button
	/// placed by PortationForCurrentDevice.
	/// </summary>
	private GameObject gameMenuGO;
	private GameObject creditsMainGO; // creditsMain(показ только на интро црдитов, потом остается, но неактивен)
	public GameObject explosionLight;
	public GameObject helpButton;
	public GameObject LoadingNewBg;
	public GameObject loadingViewScreenWhite;

	private RaycastHit hit; 
	private RaycastHit hitUp; 
	/// <summary>
	/// Stars earned in the finished level, BonusOn.bonusNum rounded; it drives the score, the
	/// rating label and how many star animations play.
	/// </summary>
	private int levelStars;
	private int levelScore;
	/// <summary>
	/// Best score stored for this level before the current win; 0 means there was no earlier score,
	/// and then no new-record stamp is shown.
	/// </summary>
	private int levelScoreOld;
	private bool startTimeDeltaSet;
	/// <summary>
	/// Time.time at the first Update of the level; elapsed play time is Time.time minus this.
	/// </summary>
	public float startTimeDelta;
	/// <summary>
	/// Last Time.time read by the clock. It only advances while the clock runs, so scoring and the
	/// title timeout use the time the clock last showed.
	/// </summary>
	public float levelTimeFloat;
	/// <summary>
	/// Current clock text, kept so the TextMesh is only rewritten when the shown value changes.
	/// </summary>
	public string levelTimeStr;
	private float startPlaneZ;
	private float startScaleZ;

	/// <summary>
	/// While true, Update advances the win animation by one step per frame.
	/// </summary>
	private bool levelWinAnimOn;
	/// <summary>
	/// Within a win animation state: false means the state's objects still have to be spawned, true
	/// means they exist and are being animated.
	/// </summary>
	private bool levelWinStartAnim;
	private bool levelWinSoundOn;
	/// <summary>
	/// Requests the short four-frame camera shake that follows the new-record stamp.
	/// </summary>
	private bool levelWinCamDrag;
	private float levelWinCamDragCount;
	/// <summary>
	/// Shrink factor for the new-record stamp, starting at 1 and lowered by 0.1 each frame.
	/// </summary>
	private float lsCoef;
	/// <summary>
	/// Win animation state: 0 to 2 animate the first, second and third star, 3 handles the
	/// new-record stamp, and 4 marks the end.
	/// </summary>
	private int levelWinAnimState;

	/// <summary>
	/// Cursor used while building the credits: infoScaleCoef and the infoObjectsDelta values give
	/// the scale and position of the next line that InfoViewInitTextGO places.
	/// </summary>
	private float infoScaleCoef;
	private float infoObjectsDeltaX;
	private float infoObjectsDeltaY;
	private float infoObjectsDeltaZ;
	/// <summary>
	/// Credits drag anchor: the Z of the first touch point on the background, and the Z of the
	/// credits root at that moment.
	/// </summary>
	private float infoTouchPosZ;
	private float infoMainPosZ;
	/// <summary>
	/// True while the credits scroll on their own; false while a finger or the mouse button drags
	/// them.
	/// </summary>
	private bool infoAutoDrag;
	/// <summary>
	/// Scroll speed factor for the credits. A drag sets it to plus or minus 14, and the automatic
	/// scroll eases it back to 1 in steps of 0.5.
	/// </summary>
	public float infoAutoDragCoeff;

	public AudioClip buttonClickSound;
	public AudioClip newRecordSound;
	private GameObject textMainMenuPlay;
	private GameObject textMainMenuMore1;
	private GameObject textMainMenuMore2;
	/// <summary>
	/// Depth offset of 0.05 that pushes a button's label down on press and lifts it back on
	/// release.
	/// </summary>
	private Vector3 textPosDelta;
	
	public bool iPadEnabledBool; // Для работы портации экрана
	private bool lightVersionOn;
	/// <summary>
	/// The visible width of the scene is sizeZ * deviceRatio; with the fallback values 10 and 1.5
	/// that is 15 units, half of it 7.5.
	/// </summary>
	public float deviceRatio; // Для работы портации экрана
	public float sizeZ; // Для работы портации экрана
	/// <summary>
	/// Chooses between the Input.touches path with finger tracking and the single-pointer mouse
	/// path.
	/// </summary>
	private bool multiTouchOn;
	/// <summary>
	/// Finger that started the current button press; only that finger ending or cancelling
	/// completes the press.
	/// </summary>
	private int touchFingerID;
	/// <summary>
	/// Finger that started dragging the credits.
	/// </summary>
	private int touchIntroFingerID;

	/// <summary>
	/// Becomes true when the help button has been unlocked by time on platforms that have no help
	/// counter.
	/// </summary>
	private bool helpLaunchOn;
	public GameObject helpLaunchGray;
	/// <summary>
	/// Gray overlay over the waiting help button; Update animates its texture offset while the wait
	/// lasts.
	/// </summary>
	private GameObject helpLaunchGrayGO;
	public GameObject helpLaunchCountBack;
	private GameObject helpLaunchCountBackGO;
	/// <summary>
	/// Text on the help button showing PlayerPrefs WorldHelpCount; it is updated after each use or
	/// purchase.
	/// </summary>
	private GameObject helpLaunchCountGO; 
	private bool helpLaunchCountUse;
	/// <summary>
	/// Kind of question dialog in use. OnViewSettingsQuestion picks texts and button names from it,
	/// and later handlers check it to decide what to undo.
	/// </summary>
	private string questionType;
	
	/// <summary>
	/// Runs once per scene: reads the device values, positions scene objects through
	/// PortationForCurrentDevice, resets every per-scene flag, then builds the level HUD or the
	/// main-menu labels depending on the scene name.
	/// </summary>
	void Start() {
		// Для работы портации экрана
		if(PlayerPrefs.GetString("DeviceName") == "iPad"){
			iPadEnabledBool = true;
		}else{
			iPadEnabledBool = false;
		}
		// Only the exact value On enables multi-touch; a missing key yields an empty string and
		// selects the mouse path.
		if(PlayerPrefs.GetString("multiTouchOn") == "On"){
			multiTouchOn = true;
		}else{
			multiTouchOn = false;
		}
		// Для работы портации экрана
		deviceRatio = PlayerPrefs.GetFloat("DeviceResolutionRatio");
		sizeZ = PlayerPrefs.GetFloat("DeviceResolutionSizeZ");
		// PlayerPrefs.GetFloat returns 0 for a key that was never set, so a missing device entry
		// selects these defaults.
		if(deviceRatio == 0 || sizeZ == 0){
			sizeZ = 10f;
			deviceRatio = 1.5f; // На всякий случай, если для этого устройства хардкода указанного в SplashReadAndLaunch не сделано
		}
		// Must follow the device values above, because every width it sets is computed from sizeZ
		// and deviceRatio.
		PortationForCurrentDevice();
		
		helpLaunchOn = false;
		helpLaunchCountUse = false;
		exitAndroidKeyOn = false;
		exitAndroidStopAll = false;
		// Time.timeScale is global and survives scene loads, and the pause, win and lose views set
		// it to 0, so it is restored here.
		Time.timeScale = 1f;
		pause = false;
		cameraReturn = false;
		loseViewOn = false;
		settingsViewOn = false;
		levelEndView = false;
		infoAutoDrag = true;
		infoOn = false;
		levelStrDestr = false;
		posCorrect = new Vector3(0f, 0.5f, 0f);
		textPosDelta = new Vector3(0f, 0f, 0.05f);
		levelWinCamDragCount = 0f;
		lsCoef = 1f;
		levelWinAnimState = 0;
		levelScoreOld = 0;
		infoAutoDragCoeff = 0f;
		levelTimeStr = string.Empty;
		questionType = string.Empty;
		
		loadOn = false; // Для загрузок окна
		loadLevelOn = false; // Для загрузки уровня

		levelWinAnimOn = false;
		levelWinCamDrag = false;
		levelWinStartAnim = false;

		// Level scenes are named like __world2-level17: __world at 0 to 6, the world digit at 7,
		// level at 9 to 13 and the level number from 14. When the prefix test fails, the && stops
		// before the second Substring is evaluated.
		if(Application.loadedLevelName.Substring(0, 7) == "__world" && Application.loadedLevelName.Substring(9, 5) == "level"){ // Определяем скрипт вызывается на локации уровня
			gameMenuGO = Instantiate(loadingViewScreenWhite,new Vector3(0f, 4f, -2.168436f), transform.rotation) as GameObject; 
			// The white loading screen instance is not kept; its reference is replaced at once by
			// the spotlight instance.
			gameMenuGO = Instantiate(explosionLight,new Vector3(transform.position.x , 4f, transform.position.z), transform.rotation) as GameObject; 
			gameMenuGO.transform.Rotate(90, 0, 0); 
			gameMenuGO.name = "__Spotlight";

			//Нижняя и верхняя граница
			float pos = 1f;
			// Builds eight blocks: j = 0 uses EdgeLevelBlock and j = 1 PhysicsEdgeBlock; side 0
			// places a pair before and behind the field along Z, side 1 a pair left and right
			// along X, and i picks the sign k = +1 or -1.
			for(int j=0; j<2; j++){
				for(int side=0; side<2; side++){
					float k = 1f;
					for(int i=0; i<2; i++){
						if(j==0){
							gameMenuGO = Instantiate(EdgeLevelBlock,new Vector3(transform.position.x, 0f, transform.position.z), transform.rotation) as GameObject;
						}else{
							gameMenuGO = Instantiate(PhysicsEdgeBlock,new Vector3(transform.position.x, 0f, transform.position.z), transform.rotation) as GameObject;
						}
						if(i==0){
							k = 1f;
						}else{
							k = -1f;
						}
						if(side==0){
							// For j = 0 the block is field X + 4 wide and 1 deep, shifted by field
							// Z / 2 + 0.5 + 1; for j = 1 it is field X + 12 wide and 5 deep,
							// shifted by field Z / 2 + 2.5 with no extra gap.
							gameMenuGO.transform.localScale = new Vector3(transform.localScale.x+4+j*8, gameMenuGO.transform.localScale.y, pos+j*4);
							gameMenuGO.transform.position = gameMenuGO.transform.position + new Vector3(0f, 0f, transform.localScale.z/2 + gameMenuGO.transform.localScale.z/2 + (1 - j)) * k;
						}else{
							gameMenuGO.transform.localScale = new Vector3(pos+j*4, gameMenuGO.transform.localScale.y, transform.localScale.z);
							gameMenuGO.transform.position = gameMenuGO.transform.position + new Vector3(transform.localScale.x/2 + gameMenuGO.transform.localScale.x/2 + (1 - j), 0f, 0f) * k;
						}
					}
				}
			}
			// A wide slab three units below the field, 1.5 times its size in X and Z.
			gameMenuGO = Instantiate(PhysicsEdgeBlock,new Vector3(transform.position.x, -3f, transform.position.z), transform.rotation) as GameObject;
			gameMenuGO.transform.localScale = new Vector3(transform.localScale.x*1.5f, 3.5f, transform.localScale.z*1.5f);

			// X of the first star slot, one unit in from the left screen edge. With width 15 it is
			// -6.5, so the slots land at -6.5, -5.2 and -3.9, or at -6.5, -5.3 and -4.1 when the
			// HUD is resized.
			float startPosZ = -(sizeZ*deviceRatio/2 - 1f);
			float stepPosZ = 1.3f;
			float posY = 1.5f;
			float posZ = 2.1f;
			float i1 = 0f;
			if(PlayerPrefs.GetString("ResizeGameHud") == "Yes"){
				stepPosZ = 1.2f;
				i1 = 0f;
				for(; i1 < 3; i1++) { // Звезды
					gameMenuGO = Instantiate(menuNoStar,new Vector3(startPosZ + i1*stepPosZ, posY, posZ), transform.rotation) as GameObject; 
					gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*0.9f;
				}
			}else{
				i1 = 0f;
				for(; i1 < 3; i1++) { // Звезды
					gameMenuGO = Instantiate(menuNoStar,new Vector3(startPosZ + i1*stepPosZ, posY, posZ), transform.rotation) as GameObject; 
				}
			}

			gameMenuGO = Instantiate(timerImage,new Vector3(-1.2f, 1.5f, 2.15f), transform.rotation) as GameObject;
			if(PlayerPrefs.GetString("ResizeGameHud") == "Yes"){
				gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*0.9f;
				gameMenuGO.transform.position = gameMenuGO.transform.position + new Vector3(0.1f, 0, 0);  
			}

			// Level number as text, everything from index 14 on; __world2-level7 gives 7.
			int level1Long = Application.loadedLevelName.Length - 14;
			string level1Str = Application.loadedLevelName.Substring(14, level1Long);
			// Title near the right edge at X = width / 2 - 1.7, which is 5.8 for width 15. Update
			// destroys it 4.5 seconds into the level.
			levelString = Instantiate(buttonText,new Vector3(sizeZ*deviceRatio/2 - 1.7f, 1.5f, -6.7f), transform.rotation) as GameObject; 
			levelString.transform.Rotate(90, 180, 0); 
			levelString.transform.localScale = levelString.transform.localScale*0.5f; 
			levelString.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strLevel") + " " + level1Str; 

			levelTime = Instantiate(levelTimeInit,new Vector3(-0.6f, 1.5f, 1.9f), transform.rotation) as GameObject; 
			levelTime.transform.Rotate(90, 180, 0); 
			levelTime.GetComponent<TextMesh>().text = "00:00"; 
			if(PlayerPrefs.GetString("ResizeGameHud") == "Yes"){
				levelTime.transform.localScale = levelTime.transform.localScale*0.9f;
				levelTime.transform.position = levelTime.transform.position + new Vector3(0.1f, 0, 0);  
			}

			// The real start time is taken on the first Update in which no load is running.
			startTimeDelta = 0f;
			startTimeDeltaSet = false;

			// Туториалы для каждого уровня
			if(PlayerPrefs.GetString("lightVersionOn") == "On"){
				if(Application.loadedLevelName == "__world1-level1" || Application.loadedLevelName == "__world1-level3"){
					gameMenuGO = (GameObject)Resources.Load("Tutorial_R_D");
					gameMenuGO = Instantiate(gameMenuGO,new Vector3(transform.localScale.x, 1.4f, -transform.localScale.z*4/10), transform.rotation) as GameObject;
					gameMenuGO = null;
				}else	if(Application.loadedLevelName == "__world1-level2" || Application.loadedLevelName == "__world1-level4" || Application.loadedLevelName == "__world1-level5" || Application.loadedLevelName == "__world1-level8"){
					gameMenuGO = (GameObject)Resources.Load("Tutorial_R_U");
					gameMenuGO = Instantiate(gameMenuGO,new Vector3(transform.localScale.x, 1.4f, -transform.localScale.z*4/10), transform.rotation) as GameObject;
					gameMenuGO = null;
				}
			}else{
				if(Application.loadedLevelName == "__world1-level1" || Application.loadedLevelName == "__world1-level3" || Application.loadedLevelName == "__world1-level10" || Application.loadedLevelName == "__world1-level25" || Application.loadedLevelName == "__world3-level2"){
					gameMenuGO = (GameObject)Resources.Load("Tutorial_R_D");
					gameMenuGO = Instantiate(gameMenuGO,new Vector3(transform.localScale.x, 1.4f, -transform.localScale.z*4/10), transform.rotation) as GameObject;
					gameMenuGO = null;
				}else if(Application.loadedLevelName == "__world1-level2" || Application.loadedLevelName == "__world1-level4" || Application.loadedLevelName == "__world1-level5" || Application.loadedLevelName == "__world1-level6" || Application.loadedLevelName == "__world1-level7" || Application.loadedLevelName == "__world1-level13" || Application.loadedLevelName == "__world1-level16" || Application.loadedLevelName == "__world2-level1" || Application.loadedLevelName == "__world3-level1"){
					gameMenuGO = (GameObject)Resources.Load("Tutorial_R_U");
					gameMenuGO = Instantiate(gameMenuGO,new Vector3(transform.localScale.x, 1.4f, -transform.localScale.z*4/10), transform.rotation) as GameObject;
					gameMenuGO = null;
				}
			}

			// Просьба к пользователю оценить приложение
			if(Application.platform == RuntimePlatform.IPhonePlayer && PlayerPrefs.GetString("lightVersionOn") != "On" && PlayerPrefs.GetInt("RateAppOff") != 100500){
				int levelWinNeedCol = PlayerPrefs.GetInt("LevelWinNeed");
				if(levelWinNeedCol == 0){
					levelWinNeedCol = 20;
					PlayerPrefs.SetInt("LevelWinNeed", levelWinNeedCol);
					PlayerPrefs.Save();
				}
				if(PlayerPrefs.GetInt("LevelWinCol") > levelWinNeedCol){
					questionType = "rate_app";
					OnViewSettingsQuestion();
				}
			}
		}

		// Main-menu labels are spawned over the Play and More buttons; the touch handlers shift
		// them on press and OnChangeSysLangOk rewrites their text.
		if(Application.loadedLevelName == "__MainMenu"){
			float textSize = 0.7f;
			textMainMenuPlay = Instantiate(buttonText,new Vector3(0f, 1f, -4.09f), transform.rotation) as GameObject; 
			textMainMenuPlay.transform.Rotate(90, 180, 0); 
			textMainMenuPlay.transform.localScale = textMainMenuPlay.transform.localScale*textSize; 
			textMainMenuPlay.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strPlayGame"); 

			textSize = 0.65f;
			textMainMenuMore1 = Instantiate(buttonText,new Vector3(0f, 1f, -6.17f), transform.rotation) as GameObject; 
			textMainMenuMore1.transform.Rotate(90, 180, 0); 
			textMainMenuMore1.transform.localScale = textMainMenuMore1.transform.localScale*textSize; 
			// The light version labels the second button as a full-version purchase, the full
			// version as more games.
			if(PlayerPrefs.GetString("lightVersionOn") == "On"){
				textMainMenuMore1.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strBuyFullVersion1");
			}else{
				textMainMenuMore1.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strMoreGames1");
			}
			 
			textMainMenuMore2 = Instantiate(buttonText,new Vector3(0f, 1f, -6.47f), transform.rotation) as GameObject; 
			textMainMenuMore2.transform.Rotate(90, 180, 0); 
			textMainMenuMore2.transform.localScale = textMainMenuMore2.transform.localScale*textSize; 
			if(PlayerPrefs.GetString("lightVersionOn") == "On"){
				textMainMenuMore2.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strBuyFullVersion2");
			}else{
				textMainMenuMore2.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strMoreGames2");
			}
			// One-shot request to open the credits on arrival in the main menu; it is turned Off
			// and saved before the credits are built so it fires once.
			if(PlayerPrefs.GetString("outroViewCredits") == "On"){
				PlayerPrefs.SetString("outroViewCredits", "Off");
				PlayerPrefs.Save();
				InfoViewInit();
			}
		}
	}
	
	/// <summary>
	/// Three jobs per frame: on the main menu it scrolls the credits when they are open, in a level
	/// it drives the clock, help unlock, title timeout and win animations, and in every scene it
	/// turns pointer input into button presses. Update keeps running while Time.timeScale is 0,
	/// which is why the frame-stepped win animation still plays while time is frozen.
	/// </summary>
	void Update () {
		if(Application.loadedLevelName == "__MainMenu"){ // Определяем скрипт вызывается на локации меню
			// A destroyed creditsMainGO tests false, so closing the settingsMenu-tagged credits
			// stops this whole block.
			if(creditsMainGO){ // Только если есть credits - интро
				if(multiTouchOn){ // Перемещение по горизонтале
					if(Input.touchCount > 0) { 
						foreach (Touch touch in Input.touches) { 
							// A drag only starts on the credits background clone and only while
							// auto-scrolling; the finger is remembered so that other touches are
							// ignored.
							if (infoAutoDrag && touch.phase == TouchPhase.Began) { 
								ray=Camera.main.ScreenPointToRay(touch.position); 
								if(Physics.Raycast(ray,out hit, 100)){ 
									if(hit.collider.name == "bgSettingsMenu(Clone)"){
										touchIntroFingerID = touch.fingerId;
										infoAutoDrag = false;
										infoAutoDragCoeff = 0;
										infoTouchPosZ = hit.point.z;
										infoMainPosZ = creditsMainGO.transform.position.z; 
									}
								} 
							}else if (touchIntroFingerID == touch.fingerId){ 
								if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) { 
									if(!infoAutoDrag){
										infoAutoDrag = true;
									}
								} 
							} 		
						} 
					} 	
				}else{
					// Mouse version of the same drag: a press on the background starts it, and any
					// button release ends it.
					if (Input.GetMouseButtonDown(0)) {
						ray=Camera.main.ScreenPointToRay(Input.mousePosition); 
						if(Physics.Raycast(ray,out hit, 100)){ 
							if(hit.collider.name == "bgSettingsMenu(Clone)"){
								infoAutoDrag = false;
								infoAutoDragCoeff = 0f;
								infoTouchPosZ = hit.point.z;
								infoMainPosZ = creditsMainGO.transform.position.z;
							}
						} 
					}else if (Input.GetMouseButtonUp(0)) { 
						infoAutoDrag = true;
					}
				}
				if(infoAutoDrag){ // Перемещение само (лёгкое удатрение)
					// The step is taken before the factor is adjusted; at the resting factor 1 the
					// credits move 0.5 units per second.
					float dragSpeed = Time.deltaTime * infoAutoDragCoeff / 2;
					// Eases a drag's leftover speed back to 1: from 14 it falls to 13.5, 13 and so
					// on until it lands between 0.5 and 1.5 and is set to exactly 1; from -14 it
					// climbs the same way, so the scroll slows, reverses and ends moving forward.
					if(infoAutoDragCoeff < 0.5f){ // Перемещение даже при подходе к краю сцены 
						infoAutoDragCoeff = infoAutoDragCoeff + 0.5f;
					}else if(infoAutoDragCoeff > 1.5f){
						infoAutoDragCoeff = infoAutoDragCoeff - 0.5f; 
					}else{
						infoAutoDragCoeff = 1f;
					}
					// Endless loop: past Z 64 the column jumps to -11, and below -12 it jumps to
					// 63; frames that jump do not add the step.
					if(creditsMainGO.transform.position.z > 64f){ // Границы перемещения сцены
						creditsMainGO.transform.position = new Vector3(creditsMainGO.transform.position.x, creditsMainGO.transform.position.y, - 11);
					}else if(creditsMainGO.transform.position.z < -12f){ 
						creditsMainGO.transform.position = new Vector3(creditsMainGO.transform.position.x, creditsMainGO.transform.position.y, 63f);
					}else{ // Реализация гладкого перемещения
						creditsMainGO.transform.position = creditsMainGO.transform.position + new Vector3(0f, 0f, dragSpeed);
					}
				}else{ // Перемещение пальцем
					if(multiTouchOn){ 					
						foreach (Touch touch in Input.touches) { 
							if (touch.fingerId == touchIntroFingerID) { 
								ray=Camera.main.ScreenPointToRay(touch.position); 
							} 
						} 
					}else{ 
						ray=Camera.main.ScreenPointToRay(Input.mousePosition);
					}
					// Finger drag: the target is the credits' start Z moved by how far the pointer
					// travelled along Z, and each frame closes 7 * deltaTime of the gap. Example:
					// anchor 0, touch began at Z 2 and is now at 1, so the target is -1; at
					// deltaTime 0.02 the credits move 0.14 toward it. Gaps under 0.1 count as
					// arrived.
					if(Physics.Raycast(ray,out hit, 100)){ 
						float DistancePos = 7f; // Чем выше, тем быстрее трёт
						float DistanceTouch = 0.1f; // Чем больше, тем быстрее
						float targetPosZ = infoMainPosZ - (infoTouchPosZ - hit.point.z);
						float creditsPosZ = creditsMainGO.transform.position.z;						
						float distanceZ = Time.deltaTime * DistancePos * Mathf.Abs(targetPosZ - creditsPosZ);
						if(targetPosZ > creditsPosZ + DistanceTouch){
							creditsMainGO.transform.position = creditsMainGO.transform.position + new Vector3(0f, 0f, distanceZ);
							// Leaves a speed of plus or minus 14, so releasing continues the
							// motion and then eases down.
							infoAutoDragCoeff = DistancePos*2;
						}else if(targetPosZ < creditsPosZ - DistanceTouch){
							creditsMainGO.transform.position = creditsMainGO.transform.position - new Vector3(0f, 0f, distanceZ);
							infoAutoDragCoeff = -DistancePos*2;
						}else{
							infoAutoDragCoeff = 1f;
						}
					}
				}
			}
		}else if(Application.loadedLevelName.Substring(0, 7) == "__world" && Application.loadedLevelName.Substring(9, 5) == "level"){ // Определяем скрипт вызывается на локации уровня
			// Nothing in a level advances once a reload, next-level or menu load has begun.
			if(!loadOn){
				if(!startTimeDeltaSet){
					startTimeDeltaSet = true;
					startTimeDelta = Time.time;
				}
				// The clock only runs while RocketMove.firstLaunchOn is false.
				if(!RocketMove.firstLaunchOn){
					if(levelTime){
						levelTimeFloat = Time.time;
						string levelTime1;
						string levelTime2;
						// Minutes and seconds with a leading zero: 75.4 seconds elapsed truncates
						// to 75, giving 01:15.
						if((int)(levelTimeFloat-startTimeDelta)%60 <= 9){
							levelTime2 = "0"+((int)(levelTimeFloat-startTimeDelta)%60).ToString();
						}else{
							levelTime2 = ((int)(levelTimeFloat-startTimeDelta)%60).ToString();
						}
						if((int)(levelTimeFloat-startTimeDelta) / 60 <= 9){
							levelTime1 = "0"+((int)(levelTimeFloat-startTimeDelta) / 60).ToString();
						}else{
							levelTime1 = ((int)(levelTimeFloat-startTimeDelta) / 60).ToString();
						}
						// Rewriting only on change touches the TextMesh once per second instead of
						// every frame.
						if(levelTimeStr != levelTime1 + ":" + levelTime2){
							levelTimeStr = levelTime1 + ":" + levelTime2;
							levelTime.GetComponent<TextMesh>().text = levelTimeStr; 
						}
						// Full version on platforms other than iPhone, Android and the macOS
						// editor: the help button starts as HelpButtonWait under a gray overlay
						// and unlocks after 420 seconds of level time, when it is renamed
						// HelpButton, the name OnButtonTouchDown accepts.
						if(PlayerPrefs.GetString("lightVersionOn") != "On" && Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.OSXEditor){
							float helpTime = 420;
							if(!helpLaunchOn && levelTimeFloat-startTimeDelta > helpTime){
								helpLaunchOn = true;
								if(helpLaunchGrayGO){
									Destroy(helpLaunchGrayGO.gameObject);
								}
								gameMenuGO = null;
								gameMenuGO = GameObject.Find("HelpButtonWait");
								if(gameMenuGO){
									gameMenuGO.name = "HelpButton";
								}
								gameMenuGO = null;
							}else{
								if(!helpLaunchOn){
									float helpTimeDelta = levelTimeFloat-startTimeDelta;
									// Animates the overlay texture, scaled to 0.5 in
									// InitHelpLaunchGray: X cycles from 0 to 0.5 every 4 seconds
									// and Y rises to 0.5 at the deadline. At 10 seconds X = (2.5 -
									// 2) / 2 = 0.25 and Y = 10 / 840, about 0.012.
									helpLaunchGrayGO.renderer.material.mainTextureOffset = new Vector2((((helpTimeDelta / 4) - (int)(helpTimeDelta / 4)) / 2), helpTimeDelta / (helpTime * 2));
								}
							}
						}
					}
				}
			
				if(!levelStrDestr){
					// Uses levelTimeFloat, which only advances while the clock runs.
					if(levelTimeFloat-startTimeDelta > 4.5f){
						Destroy(levelString);
						levelStrDestr = true;
					}
				}
			
				// Each frame runs one step; states 0 to 2 share LevelWinAnimStateCode, which moves
				// to the next state when a star finishes or was not earned.
				if(levelWinAnimOn){
					switch(levelWinAnimState){
					case 0:
						LevelWinAnimStateCode();
						break;
					case 1:
						LevelWinAnimStateCode();
						break;
					case 2:
						LevelWinAnimStateCode();
						break;
					case 3:
						if(!levelWinStartAnim){ 
							// A record stamp needs an earlier score and a better one now;
							// otherwise the animation simply ends.
							if(levelScoreOld != 0){
								if(levelScore > levelScoreOld){
									newRocordGO = Instantiate(newRocord,new Vector3(4.1f , 5f, -1.3f), transform.rotation) as GameObject; 
									newRecordStartLS = newRocordGO.transform.localScale;
									newRocordGO.transform.localScale = newRocordGO.transform.localScale*4; 
									// Carries the end view's gameMenu tag, like the rest of the
									// win view.
									newRocordGO.tag = "gameMenu";
									levelWinStartAnim = true;
								}else{
									levelWinAnimOn = false;
									levelWinAnimState = 0;
								}
							}else{
								levelWinAnimOn = false;
								levelWinAnimState = 0;
							}
						}else{ // Анимация
							// The scale is multiplied by the falling factor each frame: 4 becomes
							// 3.6, 2.88, 2.016 and 1.21 times the start scale and would be 0.6
							// next, so on that frame the stamp snaps back to its start scale,
							// plays the record sound if enabled and starts the camera shake.
							lsCoef = lsCoef - 0.1f;
							if(newRocordGO.transform.localScale.x*lsCoef > newRecordStartLS.x){
								newRocordGO.transform.localScale = newRocordGO.transform.localScale*lsCoef;
							}else{
								if(PlayerPrefs.GetString("sound") == "On"){
									audio.PlayOneShot(newRecordSound);
								}
								newRocordGO.transform.localScale = newRecordStartLS;
								levelWinAnimOn = false;
								levelWinCamDrag = true;
								levelWinCamDragCount = 0f;
								levelWinAnimState = 4;
							}
						}
						break;
					}
				}
				// Four frames of shake whose offsets cancel: +(0.1, 0, 0.02), back, +(0.05, 0,
				// -0.02), back, so the camera ends where it started.
				if(levelWinCamDrag){
					if(levelWinCamDragCount == 0){
						Camera.mainCamera.transform.position = Camera.mainCamera.transform.position + new Vector3(0.1f, 0f, 0.02f);
					}else if(levelWinCamDragCount == 1){
						Camera.mainCamera.transform.position = Camera.mainCamera.transform.position - new Vector3(0.1f, 0f, 0.02f); 
					}else if(levelWinCamDragCount == 2){
						Camera.mainCamera.transform.position = Camera.mainCamera.transform.position + new Vector3(0.05f, 0f, -0.02f);
					}else if(levelWinCamDragCount >= 3){
						Camera.mainCamera.transform.position = Camera.mainCamera.transform.position - new Vector3(0.05f, 0f, -0.02f);
						levelWinCamDrag = false;
					}
					levelWinCamDragCount++;
				}
			}
		}
		// Multi-touch: a new press starts only when none is in progress (CompName empty) and the
		// touch hits a collider, and only the same finger ending or cancelling completes it. A
		// press that OnButtonTouchDown rejects clears CompName so that another can start.
		if(multiTouchOn){
			if(Input.touchCount > 0) { 
				foreach (Touch touch in Input.touches) { 
					if (CompName == string.Empty && touch.phase == TouchPhase.Began) { 
						ray=Camera.main.ScreenPointToRay(touch.position); 
						if(Physics.Raycast(ray,out hit, 100)){
							touchFingerID = touch.fingerId;
							OnButtonTouchDown();
						} 
					}
					else if (touchFingerID == touch.fingerId){ 
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) { 
							if(CompName != string.Empty){
								OnButtonTouchUp();
							}
						} 
					} 		
				} 
			} 		
		}else{
			// Mouse path: every down and up is passed on, and OnButtonTouchDown does its own
			// raycast.
			if (Input.GetMouseButtonDown(0)) {
				ray=Camera.main.ScreenPointToRay(Input.mousePosition);
				OnButtonTouchDown();
			} 
			else if (Input.GetMouseButtonUp(0)) { 
				OnButtonTouchUp();
			} 
		}
	}

	/// <summary>
	/// Toggles pause. The branches read pause before it is flipped at the end, so pause being true
	/// here means resuming. Every Player-tagged object gets OnPause or OnPauseEnd, and
	/// DontRequireReceiver lets objects without a handler pass silently.
	/// </summary>
	void PauseViewOn(){ 
		Object[] gameObjects = FindObjectsOfType(typeof(GameObject)); 
		foreach (GameObject tempGameObject in gameObjects) { 
			if (tempGameObject.CompareTag("Player")) {  
				if (pause) { 
					tempGameObject.SendMessage("OnPauseEnd", SendMessageOptions.DontRequireReceiver); 
				} else { 
					tempGameObject.SendMessage("OnPause", SendMessageOptions.DontRequireReceiver); 
				} 
			} 
		}

		// Resuming: restore the camera only if pausing moved it, remove all gameMenu objects of
		// the pause view and restart time.
		if(pause){ 
			if(cameraReturn){ 
				Camera.mainCamera.orthographicSize = CameraMove.StartFieldOfView / 2; 
				Camera.mainCamera.transform.position = CameraMove.CurCamPos;  
			}
			foreach (GameObject tempGameObject in gameObjects) { 
				if (tempGameObject.CompareTag("gameMenu")) { 
					Destroy(tempGameObject); 
				}
			}
			Time.timeScale = 1f; 
		}else{ 
			// Pausing: if the camera is zoomed away from its start size, jump to the start view
			// and remember that in cameraReturn for the resume.
			if(Camera.mainCamera.orthographicSize == CameraMove.StartFieldOfView){ 
				cameraReturn = false; 
			}else{ 
				Camera.mainCamera.orthographicSize = CameraMove.StartFieldOfView;  
				Camera.mainCamera.transform.position = CameraMove.StartCamPos;  
				cameraReturn = true; 
			} 
			PauseViewInit();
			Time.timeScale = 0f; 
		}
		pause = !pause;
		gameObjects = null;
	} 

	/// <summary>
	/// Builds the pause view, or the failed-level view when loseViewOn is set, as a full-screen
	/// panel, a title and four buttons, all tagged gameMenu. The button and label names are what
	/// the touch handlers and the pressed-label lookups (button name plus Text, Text1 or Text2)
	/// depend on.
	/// </summary>
	void PauseViewInit(){ // Загрузка окна паузы
		float StartWinPosY = 4f;
		float MainWinSize = 0.9f;
		float TextWinSize = 0.5f;
		float ButtonWinPosZdelta = 0.23f;
		float ButtonWinPosXdelta = 0.0f; // Для расположения кнопок в ряд
		float StartWinButtonPosZ = 0.95f;
		float MainWinPosZ = 0.1f;
		float StartWinButtonPosX = 0.2f;

		gameMenuGO = Instantiate(bgMenu,new Vector3(transform.position.x, StartWinPosY, transform.position.z), transform.rotation) as GameObject;
		gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ);
		gameMenuGO.tag = "gameMenu";
		gameMenuGO = Instantiate(buttonText,new Vector3(0f, StartWinPosY+1, 1.5f), transform.rotation) as GameObject;
		gameMenuGO.tag = "gameMenu";
		gameMenuGO.transform.Rotate(90, 180, 0);
		if(!loseViewOn){
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strPause");
		}else{
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strLevelFailed");
		}
		int j = 2;
		int j1 = 2;
		// The name index is j2*2+j3 but the Z index is j3*2+j2, and the X offset is 0, so the four
		// buttons form one column: Continue or Skip at Z -0.2, Retry at -2.1, choose level at -4.0
		// and main menu at -5.9 (Z = -0.2 - 1.9 * index).
		for(int j2 = 0; j2 < j; j2++) { // Вертикально, сверху вниз
			for(int j3 = 0; j3 < j1; j3++) { // Горизонтально, слева направо
				gameMenuGO = Instantiate(menuButton,new Vector3(-ButtonWinPosXdelta, StartWinPosY + 0.5f, -StartWinButtonPosX - 2*StartWinButtonPosZ*(j3*2+j2)), transform.rotation) as GameObject;
				gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*MainWinSize, gameMenuGO.transform.localScale.y, gameMenuGO.transform.localScale.z*MainWinSize);
				gameMenuGO.tag = "gameMenu";
				switch (j2*2+j3){
				case 0:
					if(!loseViewOn){
						gameMenuGO.name="MenuPauseButton";
					}else{
						gameMenuGO.name="MenuNextLevelButton";
					}
					break;
				case 1:
					gameMenuGO.name="MenuChooseLevelButton";
					break;
				case 2:
					gameMenuGO.name="MenuReloadButton";
					break;
				case 3:
					gameMenuGO.name="MenuMainPageButton";
					break;
				}
				// Buttons with j3 = 0 carry a single-line label 0.1 below their centre.
				if(j3 == 0){
					gameMenuGO = Instantiate(buttonText,new Vector3(-ButtonWinPosXdelta, StartWinPosY + 1, -StartWinButtonPosX - 2*StartWinButtonPosZ*(j3*2+j2) - MainWinPosZ), transform.rotation) as GameObject; 
					gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*TextWinSize, gameMenuGO.transform.localScale.y*TextWinSize, gameMenuGO.transform.localScale.z*TextWinSize); 
					gameMenuGO.tag = "gameMenu";
					gameMenuGO.transform.Rotate(90, 180, 0);
					switch (j2){
					case 0:
						if(!loseViewOn){
							gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strContinue"); 
							gameMenuGO.name="MenuPauseButtonText";
						}else{
							gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strSkip"); 
							gameMenuGO.name="MenuNextLevelButtonText";
						}
						break;
					case 1:
						gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strRetry"); 
						gameMenuGO.name="MenuReloadButtonText";
						break;
					}
				}else{ 
					// Two-line labels: Text1 sits 0.23 above and Text2 0.23 below the label line,
					// and the main-menu Text1 is pulled back by 0.23 so it lies on the label line
					// itself.
					gameMenuGO = Instantiate(buttonText,new Vector3(-ButtonWinPosXdelta + 2*ButtonWinPosXdelta*j2, StartWinPosY + 1, -StartWinButtonPosX - 2*StartWinButtonPosZ*(j3*2+j2) - MainWinPosZ + ButtonWinPosZdelta), transform.rotation) as GameObject; 
					gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*TextWinSize, gameMenuGO.transform.localScale.y*TextWinSize, gameMenuGO.transform.localScale.z*TextWinSize); 
					gameMenuGO.tag = "gameMenu";
					gameMenuGO.transform.Rotate(90, 180, 0);
					switch (j2){
					case 0:
						gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strChooseLevel1"); 
						gameMenuGO.name="MenuChooseLevelButtonText1";
						break;
					case 1:
						gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strMainMenu1"); 
						gameMenuGO.name="MenuMainPageButtonText1";
						gameMenuGO.transform.position -= new Vector3(0, 0, ButtonWinPosZdelta);
						break;
					}

					gameMenuGO = Instantiate(buttonText,new Vector3(-ButtonWinPosXdelta, StartWinPosY + 1, -StartWinButtonPosX - 2*StartWinButtonPosZ*(j3*2+j2) - MainWinPosZ - ButtonWinPosZdelta), transform.rotation) as GameObject; 
					gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*TextWinSize, gameMenuGO.transform.localScale.y*TextWinSize, gameMenuGO.transform.localScale.z*TextWinSize); 
					gameMenuGO.tag = "gameMenu";
					gameMenuGO.transform.Rotate(90, 180, 0);
					switch (j2){
					case 0:
						gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strChooseLevel2"); 
						gameMenuGO.name="MenuChooseLevelButtonText2";
						break;
					case 1:
						gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strMainMenu2"); 
						gameMenuGO.name="MenuMainPageButtonText2";
						break;
					}
				}
			}
		}
	} 

	/// <summary>
	/// Ends the level as won: freezes time, clears an open pause view, computes the score, stores
	/// the score, stars, unlock and win count in PlayerPrefs, then builds the win view.
	/// </summary>
	void WinViewOn(){ 
		levelEndView = true;
		Time.timeScale = 0f; 
		if(pause){  
			Object[] gameObjects = FindObjectsOfType(typeof(GameObject)); 
			foreach (GameObject tempGameObject in gameObjects) { 
				if (tempGameObject.CompareTag("gameMenu")) { 
					Destroy(tempGameObject); 
				}
			} 
			gameObjects = null;
		} 
		
		levelStars = Mathf.RoundToInt(BonusOn.bonusNum);

		// Time points: within 60 seconds it is 8000 minus 100 per second, after that 2000 minus 10
		// per second past 60, clamped to 0..8000 and cut to tens. Example: 3 stars in 35.27
		// seconds gives 4473, then 4470, and a score of 1000 + 3000 + 4470 = 8470; 2 stars in 90
		// seconds gives 1700 and 4700. From 260 seconds on the time part is 0.
		int levelBaseTime = 60;
		int levelPotentialStars = 5;
		int levelStarPoints = 1000;
		int levelPotentialLostPit = 8;
		int levelLostPitPoints = 1000;
		int levelTimePoints = 0;
		if(levelTimeFloat - startTimeDelta <= levelBaseTime){
			levelTimePoints = (int)((levelPotentialLostPit*levelLostPitPoints)-(levelTimeFloat-startTimeDelta)*100);
		}else{
			levelTimePoints = (int)(2000-(levelTimeFloat-startTimeDelta-levelBaseTime)*10);
		}
		if(levelTimePoints > levelPotentialLostPit*levelLostPitPoints){
			levelTimePoints = levelPotentialLostPit*levelLostPitPoints;
		}else if(levelTimePoints < 1){
			levelTimePoints = 0;
		}
		levelTimePoints = (levelTimePoints/10)*10; // Убрали то, что в разряде "единиц" - получим что-то вроде "...30, 40, 50, 60"
		levelScore = 1000 + levelStarPoints*levelStars + levelTimePoints;
		// The best score is stored as a float under the scene name plus Points; 0 means the level
		// has none yet.
		levelScoreOld = (int)PlayerPrefs.GetFloat(Application.loadedLevelName+"Points");
		if(levelScoreOld != 0){
			if(levelScore > levelScoreOld){
				gameObject.SendMessage("PlaySoundOneShot", "levelNewRecord");
				PlayerPrefs.SetFloat(Application.loadedLevelName+"Points",levelScore);
				float allScorePoint = PlayerPrefs.GetFloat("AllScorePoints");
				// Only the gain is added: a best of 5000 beaten with 6200 adds 1200 to the total.
				allScorePoint += levelScore - levelScoreOld; // Чтобы не было багов, когда "сильно играющий человек" отправит результат только по одному уровню
				PlayerPrefs.SetFloat("AllScorePoints", allScorePoint);
				if(Application.platform == RuntimePlatform.IPhonePlayer){
					GameObject.Find("GameCenter").SendMessage("OnSendScore");
				}
			}else{ // Music
				gameObject.SendMessage("PlaySoundOneShot", "levelWin");
			}
		}else{ // Music
			gameObject.SendMessage("PlaySoundOneShot", "levelWin");
			PlayerPrefs.SetFloat(Application.loadedLevelName+"Points",levelScore);
			float allScorePoint = PlayerPrefs.GetFloat("AllScorePoints");
			allScorePoint += levelScore;
			PlayerPrefs.SetFloat("AllScorePoints", allScorePoint);
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				GameObject.Find("GameCenter").SendMessage("OnSendScore");
			}
		}

		int levelStarsBonus = 0;
		// The level's own int key holds stars + 2: a level that is only unlocked holds 2, one star
		// 3, three stars 5. Only an improvement is stored, and its size, such as 3 to 5 giving 2,
		// is added to the world and overall star counts.
		if(PlayerPrefs.GetInt(Application.loadedLevelName) < levelStars+2){
			levelStarsBonus = levelStars+2-PlayerPrefs.GetInt(Application.loadedLevelName);
			PlayerPrefs.SetInt(Application.loadedLevelName, levelStars+2);
		}
		int worldLong = 1;
		// World digit at index 7 and level number from index 14; __world2-level9 unlocks
		// __world2-level10 by raising its key to at least 2.
		string worldStr = Application.loadedLevelName.Substring(7, worldLong);
		int worldNum = int.Parse(worldStr);
		int level2Long = Application.loadedLevelName.Length - 14;
		string level2Str = Application.loadedLevelName.Substring(14, level2Long);
		int levelNum = int.Parse(level2Str)+1;
		nextLevel = "__world" + worldNum + "-level" + levelNum;
		if(PlayerPrefs.GetInt(nextLevel) < 2){
			PlayerPrefs.SetInt(nextLevel, 2);
		}
		string worldStarsStr = "worldStars"+worldNum;
		PlayerPrefs.SetInt(worldStarsStr, PlayerPrefs.GetInt(worldStarsStr) + levelStarsBonus);
		PlayerPrefs.SetInt("allStars", PlayerPrefs.GetInt("allStars") + levelStarsBonus); // Можно не ставить #1
		
		// Win counter that the rating prompt in Start compares with LevelWinNeed.
		int LevelWinCol = PlayerPrefs.GetInt("LevelWinCol");
		PlayerPrefs.SetInt("LevelWinCol", LevelWinCol+1);
		PlayerPrefs.Save();
		
		WinViewInit();
	} 

	/// <summary>
	/// Builds the completed-level view tagged gameMenu: panel, title, a rating line chosen by
	/// levelStars, the score, three buttons and three empty star slots, then starts the Update
	/// animation that fills the slots.
	/// </summary>
	void WinViewInit(){
		float MainWinSize = 0.9f;
		float TextWinSize = 0.75f;
		float MainWinSizeMinus = 0.55f;
		float BackDeltaY = 0.25f;
		float ButtonWinPosZdelta = 2.4f;
		float ButtonWinPosZdelta2 = 5.5f;
		float ButtonWinPosZ = 0.1f; // Основное выравнивание по Z
		float StartHeightY = 4f;

		gameMenuGO = Instantiate(bgMenu,new Vector3(transform.position.x, StartHeightY, transform.position.z), transform.rotation) as GameObject;
		gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ);
		gameMenuGO.tag = "gameMenu";
		gameMenuGO = Instantiate(buttonText,new Vector3(0f, StartHeightY + 1, 1.5f), transform.rotation) as GameObject;
		gameMenuGO.tag = "gameMenu";
		gameMenuGO.transform.Rotate(90, 180, 0);
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strLevelCompleted");
		gameMenuGO = Instantiate(buttonText,new Vector3(0f, StartHeightY + 1, 0f), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*TextWinSize, gameMenuGO.transform.localScale.y*TextWinSize, gameMenuGO.transform.localScale.z*TextWinSize); 
		gameMenuGO.tag = "gameMenu";
		gameMenuGO.transform.Rotate(90, 180, 0);
		// Only 0 to 3 stars have a rating string assigned.
		switch (levelStars){
		case 0:
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strDone"); 
			break;
		case 1:
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strGood"); 
			break;
		case 2:
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strPerfect"); 
			break;
		case 3:
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strMagnificent"); 
			break;
		}
		
		gameMenuGO = Instantiate(buttonText,new Vector3(0f, StartHeightY + 1, -3f), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*TextWinSize, gameMenuGO.transform.localScale.y*TextWinSize, gameMenuGO.transform.localScale.z*TextWinSize); 
		gameMenuGO.tag = "gameMenu";
		gameMenuGO.transform.Rotate(90, 180, 0);
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strScore") + ": " + levelScore.ToString();
		
		int j = 3;
		// Buttons sit at X -2.4, 0 and 2.4 (2.4 * (j1 - 1)); Retry and Next at Z -4.4, and the
		// main-menu button lower at -6.2 with a two-line label.
		for(int j1 = 0; j1 < j; j1++) {
			if(j1 == 1){
				ButtonWinPosZdelta2 = 6.2f;
			}else{
				ButtonWinPosZdelta2 = 4.4f;
			}
			gameMenuGO = Instantiate(menuButton,new Vector3(ButtonWinPosZdelta*(j1-1), StartHeightY + 0.5f, -ButtonWinPosZdelta2), transform.rotation) as GameObject; 
			gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*MainWinSize, gameMenuGO.transform.localScale.y, gameMenuGO.transform.localScale.z*MainWinSize); 
			gameMenuGO.tag = "gameMenu";
			switch (j1){
			case 0:
				gameMenuGO.name="MenuReloadButton";
				break;
			case 1:
				gameMenuGO.name="MenuMainPageButton";
				break;
			case 2:
				gameMenuGO.name="MenuNextLevelButton";
				break;
			}
			if(j1 == 1){
				gameMenuGO = Instantiate(buttonText,new Vector3(ButtonWinPosZdelta*(j1-1), StartHeightY + 1, -ButtonWinPosZdelta2-ButtonWinPosZ+BackDeltaY), transform.rotation) as GameObject; 
				gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*MainWinSizeMinus, gameMenuGO.transform.localScale.y*MainWinSizeMinus, gameMenuGO.transform.localScale.z*MainWinSizeMinus); 
				gameMenuGO.tag = "gameMenu";
				gameMenuGO.transform.Rotate(90, 180, 0);
				gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strMainMenu1");
				gameMenuGO.transform.position -= new Vector3(0, 0, BackDeltaY);
				gameMenuGO.name="MenuMainPageButtonText1";

				gameMenuGO = Instantiate(buttonText,new Vector3(ButtonWinPosZdelta*(j1-1), StartHeightY + 1, -ButtonWinPosZdelta2-ButtonWinPosZ-BackDeltaY), transform.rotation) as GameObject; 
				gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*MainWinSizeMinus, gameMenuGO.transform.localScale.y*MainWinSizeMinus, gameMenuGO.transform.localScale.z*MainWinSizeMinus); 
				gameMenuGO.tag = "gameMenu";
				gameMenuGO.transform.Rotate(90, 180, 0);
				gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strMainMenu2");
				gameMenuGO.name="MenuMainPageButtonText2";
			}else{
				gameMenuGO = Instantiate(buttonText,new Vector3(ButtonWinPosZdelta*(j1-1), StartHeightY + 1, -ButtonWinPosZdelta2-ButtonWinPosZ), transform.rotation) as GameObject; 
				gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*MainWinSizeMinus, gameMenuGO.transform.localScale.y*MainWinSizeMinus, gameMenuGO.transform.localScale.z*MainWinSizeMinus); 
				gameMenuGO.tag = "gameMenu";
				gameMenuGO.transform.Rotate(90, 180, 0);
				switch (j1){
				case 0:
					gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strRetry");
					gameMenuGO.name="MenuReloadButtonText";
					break;
				case 2:
					gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strNext");
					gameMenuGO.name="MenuNextLevelButtonText";
					break;
				}
			}
		}
		// Empty slots at X -1.5, 0 and 1.5, Z -1.4, the same places LevelWinAnimStateCode uses for
		// earned stars.
		for(int i = 0; i < 3; i++) { 
			gameMenuGO = Instantiate(menuNoStar,new Vector3((i-1)*1.5f, StartHeightY + 0.5f, -1.4f), transform.rotation) as GameObject; 
			gameMenuGO.tag = "gameMenu";
		}
		levelWinAnimOn = true;
	} 

	/// <summary>
	/// Failed level: freezes time, plays the fail sound, clears an open pause view and reuses
	/// PauseViewInit with loseViewOn set, so it shows the failed title, Skip and a next-level
	/// button.
	/// </summary>
	void LoseViewOn(){ 
		Time.timeScale = 0f;
		gameObject.SendMessage("PlaySoundOneShot", "levelFail");
		if(pause){  
			Object[] gameObjects = FindObjectsOfType(typeof(GameObject)); 
			foreach (GameObject tempGameObject in gameObjects) { 
				if (tempGameObject.CompareTag("gameMenu")) { 
					Destroy(tempGameObject); 
				}
			} 
			gameObjects = null;
		} 
		levelEndView = true;
		loseViewOn = true;
		PauseViewInit();
	} 

	/// <summary>
	/// Picks the scene after the current level: the light version ends after __world1-level15 with
	/// the light outro, level 45 of worlds 1 and 2 returns to world choice, __world3-level45 shows
	/// a loading view and loads the outro, and any other level loads the next number in the same
	/// world after unlocking it.
	/// </summary>
	void NextLevelLoad() {
		level = Application.loadedLevelName;
		if(PlayerPrefs.GetString("lightVersionOn") == "On" && level == "__world1-level15"){
			Application.LoadLevelAsync("__MainOutroLite");
		}else if(level == "__world1-level45" || level == "__world2-level45" || level == "__world3-level45"){
			if(level == "__world3-level45"){
				gameMenuGO = (GameObject)Resources.Load("LoadingWorldView");
				gameMenuGO = Instantiate(gameMenuGO, new Vector3(0f, 5.2f, -2.168436f), transform.rotation) as GameObject;
				gameMenuGO = (GameObject)Resources.Load("LoadingWorldAnimation");
				gameMenuGO = Instantiate(gameMenuGO, new Vector3(sizeZ*deviceRatio/2 - 1.4f, 5.5f, -6.1f), transform.rotation) as GameObject;
				Application.LoadLevelAsync("__MainOutro");
			}else{
				Application.LoadLevelAsync("__ChooseWorld");
			}
		}else{
			int worldLong = 1;
			string worldStr = Application.loadedLevelName.Substring(7, worldLong);
			int worldNum = int.Parse(worldStr);
			int level2Long = Application.loadedLevelName.Length - 14;
			string level2Str = Application.loadedLevelName.Substring(14, level2Long);
			int levelNum = int.Parse(level2Str)+1;
			nextLevel = "__world" + worldNum + "-level" + levelNum;
			if(PlayerPrefs.GetInt(nextLevel) < 2){
				PlayerPrefs.SetInt(nextLevel, 2);
				PlayerPrefs.Save();
			}
			Application.LoadLevelAsync("__world"+worldNum+"-level"+levelNum);
		}
	}

	/// <summary>
	/// Builds the options screen tagged settingsMenu: background and back button, title, language
	/// and reset buttons with their labels, and one toggle per setting with an Off image where that
	/// setting is Off.
	/// </summary>
	void SettingsViewInit(){ 
		// These two counters are reset to 0 and saved each time the options open.
		PlayerPrefs.SetInt("progressReloadCounter", 0);
		PlayerPrefs.SetInt("progressOpenCounter", 0);
		PlayerPrefs.Save();

		float sizeForDeltaX = 2.5f;
		float sizeButtonSide = 4f;
		// Toggle count: 2 on iPad (music, sound) and 3 elsewhere (adding vibration); the initial 4
		// is always replaced.
		if(PlayerPrefs.GetString("DeviceName") == "iPad"){
			sizeButtonSide = 2f;
		}else{
			sizeButtonSide = 3f;
		}
		float posBackChangeZ = -1f;
		float posImgZ = 3f;
		bool settingsOff;
		float stringTextSize = 1f;

		InitBgSettingsMenuAndBackButton();

		gameMenuGO = Instantiate(buttonText,new Vector3(0f, 3f, 0.5f), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*stringTextSize, gameMenuGO.transform.localScale.y*stringTextSize, gameMenuGO.transform.localScale.z*stringTextSize); 
		gameMenuGO.transform.Rotate(90, 180, 0);
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strOptions"); 
		gameMenuGO.tag="settingsMenu";
		gameMenuGO.name="settingsOptionsText";

		gameMenuGO = Instantiate(menuButton,new Vector3(0f, 2.5f, -5.2f), transform.rotation) as GameObject;
		gameMenuGO.tag="settingsMenu";
		gameMenuGO.name="settingsLanguage";
		
		stringTextSize = 0.65f;
		gameMenuGO = Instantiate(buttonText,new Vector3(0f, 3f, -5.3f), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*stringTextSize, gameMenuGO.transform.localScale.y*stringTextSize, gameMenuGO.transform.localScale.z*stringTextSize); 
		gameMenuGO.transform.Rotate(90, 180, 0);
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strLanguageName");
		gameMenuGO.tag="settingsMenu";
		gameMenuGO.name="strLanguageNameGO";
		
		gameMenuGO = Instantiate(menuButton,new Vector3(0f, 2.5f, -3.2f), transform.rotation) as GameObject;
		gameMenuGO.tag="settingsMenu";
		gameMenuGO.name="settingsClearProgress";
		
		stringTextSize = 0.55f;
		gameMenuGO = Instantiate(buttonText,new Vector3(0f, 3f, -3.01f), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*stringTextSize, gameMenuGO.transform.localScale.y*stringTextSize, gameMenuGO.transform.localScale.z*stringTextSize); 
		gameMenuGO.transform.Rotate(90, 180, 0);
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strResetGame1");
		gameMenuGO.tag="settingsMenu";
		gameMenuGO.name="strClearProgressGO1";
		
		gameMenuGO = Instantiate(buttonText,new Vector3(0f, 3f, -3.51f), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*stringTextSize, gameMenuGO.transform.localScale.y*stringTextSize, gameMenuGO.transform.localScale.z*stringTextSize); 
		gameMenuGO.transform.Rotate(90, 180, 0);
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strResetGame2");
		gameMenuGO.tag="settingsMenu";
		gameMenuGO.name="strClearProgressGO2";
		
		for(int i = 0; i < sizeButtonSide; i++) { 
			settingsOff = false;
			// Toggles are centred on X 0 with 2.5 spacing: for three, X = -2.5, 0 and 2.5; for
			// two, X = -1.25 and 1.25.
			gameMenuGO = Instantiate(settingsButtonMain,new Vector3((i-(sizeButtonSide-1)/2)*sizeForDeltaX, 2.5f, posBackChangeZ), transform.rotation) as GameObject; 
			gameMenuGO.tag="settingsMenu";
			switch (i){
			case 0:
				gameMenuGO.name="settingsMusicButton";
				gameMenuGO = Instantiate(settingsMusicImage,new Vector3((i-(sizeButtonSide-1)/2)*sizeForDeltaX, posImgZ, posBackChangeZ), transform.rotation) as GameObject; 
				// Only an explicit Off shows the Off image; an unset value shows the setting as
				// on.
				if(PlayerPrefs.GetString("music") == "Off"){
					settingsOff = true;
				}
				break;
			case 1:
				gameMenuGO.name="settingsSoundButton";
				gameMenuGO = Instantiate(settingsSoundImage,new Vector3((i-(sizeButtonSide-1)/2)*sizeForDeltaX, posImgZ, posBackChangeZ), transform.rotation) as GameObject; 
				if(PlayerPrefs.GetString("sound") == "Off"){
					settingsOff = true;
				}
				break;
			case 2:
				gameMenuGO.name="settingsVibroButton";
				gameMenuGO = Instantiate(settingsVibroImage,new Vector3((i-(sizeButtonSide-1)/2)*sizeForDeltaX, posImgZ, posBackChangeZ), transform.rotation) as GameObject; 
				if(PlayerPrefs.GetString("vibro") == "Off"){
					settingsOff = true;
				} 
				break;
			}
			// Tags the icon just spawned, which replaced the button in gameMenuGO.
			gameMenuGO.tag="settingsMenu";
			if(settingsOff){
				gameMenuGO = Instantiate(settingsButtonOff,new Vector3((i-(sizeButtonSide-1)/2)*sizeForDeltaX, posImgZ+0.5f, posBackChangeZ), transform.rotation) as GameObject; 
				gameMenuGO.tag="settingsMenu";
				gameMenuGO.name="settingsButtonOffImg";
			}
		}	
	}

	/// <summary>
	/// Shared by the options and the credits: a background and a back button, both tagged
	/// settingsMenu. It reads the device values into locals with the same fallback as Start.
	/// </summary>
	void InitBgSettingsMenuAndBackButton(){
		float deviceRatio = PlayerPrefs.GetFloat("DeviceResolutionRatio");
		float sizeZ = PlayerPrefs.GetFloat("DeviceResolutionSizeZ");
		float backButtonPosX = 0f;
		if(deviceRatio == 0 || sizeZ == 0){
			sizeZ = 10f;
			deviceRatio = 1.5f; // На всякий случай, если для этого устройства хардкода указанного в SplashReadAndLaunch не сделано
		}
		float deviceRatioForSizeX = 1.6f; // Только для "кнопки назад" на экране WebView - логотипе
		// The background is never narrower than 1.6 * sizeZ: for ratio 1.33 and sizeZ 10 it is 16
		// wide, while the back button still follows the real width at X = -(6.65 - 1.2) = -5.45.
		if(deviceRatio > deviceRatioForSizeX){
			deviceRatioForSizeX = deviceRatio;
		}

		gameMenuGO = Instantiate(bgSettingsMenu,new Vector3(transform.position.x, 2f, transform.position.z), transform.rotation) as GameObject;
		gameMenuGO.tag = "settingsMenu";
		gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatioForSizeX, gameMenuGO.transform.localScale.y, sizeZ);
		backButtonPosX = sizeZ*deviceRatio/2 - 1.2f;
		gameMenuGO = Instantiate(backSettingsButton,new Vector3(-backButtonPosX, 2.5f, -6.1f), transform.rotation) as GameObject; 
		gameMenuGO.tag="settingsMenu";
		gameMenuGO.name="BackSettingsButton";
	}

	/// <summary>
	/// Closes the options or the credits by destroying every settingsMenu object; the credits root
	/// is among them, which ends the scrolling in Update.
	/// </summary>
	void SettingsViewDestroy(){ 
		if(infoOn){
			infoOn = false;
		}
		Object[] gameObjects = FindObjectsOfType(typeof(GameObject)); 
		foreach (GameObject tempGameObject in gameObjects) { 
			if (tempGameObject.CompareTag("settingsMenu")) { 
				Destroy(tempGameObject);
			} 
		} 
		gameObjects = null;
	} 

	/// <summary>
	/// Flips a toggle's Off image using hitUp, so it must be called from OnButtonTouchUp after the
	/// release raycast. An Off image one unit above the button is removed when present; otherwise
	/// one is created there.
	/// </summary>
	void SettingsChangeStatusButton(){ 
		Object[] gameObjects = FindObjectsOfType(typeof(GameObject)); 
		bool addOffImg = true;
		foreach (GameObject tempGameObject in gameObjects) { 
			// Unity's Vector3 == compares within a tiny tolerance, so a position computed from the
			// same values matches.
			if (tempGameObject.name == "settingsButtonOffImg" && tempGameObject.transform.position == hitUp.collider.transform.position + posCorrect*2) { 
				addOffImg = false; 
				Destroy(tempGameObject); 
				break;
			} 
		} 
		gameObjects = null;
		if(addOffImg){
			gameMenuGO = Instantiate(settingsButtonOff,hitUp.collider.transform.position + posCorrect*2, transform.rotation) as GameObject; 
			gameMenuGO.tag="settingsMenu";
			gameMenuGO.name="settingsButtonOffImg";
		}
	}

	/// <summary>
	/// Builds the scrolling credits: the WeAre root from Resources, then text lines and icons
	/// parented to it, so moving the root in Update moves them all. Each InfoViewInitTextGO call
	/// places a line at the current cursor, so the cursor is changed before each call.
	/// </summary>
	void InfoViewInit(){
		// Factor 1 starts the column scrolling at its resting speed.
		infoAutoDragCoeff = 1f;
		infoScaleCoef = 1f;
		infoObjectsDeltaX = 0f;
		infoObjectsDeltaY = 3f;
		infoObjectsDeltaZ = -1.5f;

		float textBiggerDeltaZ = 1.7f;
		float miniStringInfoSize = 1f;
		float miniStringInfoSize2 = 0.55f;
		float miniStringInfoSize3 = 0.7f;

		InitBgSettingsMenuAndBackButton();

		gameMenuGO = (GameObject)Resources.Load("WeAre");
		creditsMainGO = Instantiate(gameMenuGO,new Vector3(infoObjectsDeltaX , infoObjectsDeltaY, infoObjectsDeltaZ), transform.rotation) as GameObject; 
		creditsMainGO.tag = "settingsMenu";

		GameObject CreditsMiniR = (GameObject)Resources.Load("CreditsR");
		infoScaleCoef = 0.5f;
		// The first line sits six units below the root, at Z -7.5, followed by -8.2 and -9.0 for
		// the next two lines.
		infoObjectsDeltaZ = infoObjectsDeltaZ - 6;

		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits01"); 

		infoObjectsDeltaZ = infoObjectsDeltaZ - 0.7f;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits02");

		infoScaleCoef = 0.6f;
		infoObjectsDeltaZ = infoObjectsDeltaZ - 0.8f;
		gameMenuGO = Instantiate(buttonText,new Vector3(infoObjectsDeltaX - 0.23f , infoObjectsDeltaY, infoObjectsDeltaZ), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale *= infoScaleCoef;
		gameMenuGO.transform.Rotate(90, 180, 0);
		gameMenuGO.tag = "settingsMenu";
		gameMenuGO.transform.parent = creditsMainGO.transform;
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits03");
		
		// Small TM mark beside the third line, at 0.4 scale.
		gameMenuGO = Instantiate(buttonText,new Vector3(infoObjectsDeltaX + 2.62f , infoObjectsDeltaY, infoObjectsDeltaZ + 0.23f), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale *= 0.4f;
		gameMenuGO.transform.Rotate(90, 180, 0);
		gameMenuGO.tag = "settingsMenu";
		gameMenuGO.transform.parent = creditsMainGO.transform;
		gameMenuGO.GetComponent<TextMesh>().text = "TM";
		
		infoScaleCoef = 0.6f;
		infoObjectsDeltaZ -= 1.8f;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits04");

		infoScaleCoef = 0.7f;
		infoObjectsDeltaZ--;
		gameMenuGO = Instantiate(buttonText,new Vector3(infoObjectsDeltaX - 0.1f , infoObjectsDeltaY, infoObjectsDeltaZ), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale *= infoScaleCoef;
		gameMenuGO.transform.Rotate(90, 180, 0);
		gameMenuGO.tag = "settingsMenu";
		gameMenuGO.transform.parent = creditsMainGO.transform;
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits05");
		// CreditsR icon placed beside the line above it and parented to the same root.
		gameMenuGO = Instantiate(CreditsMiniR,new Vector3(infoObjectsDeltaX + 1.32f, infoObjectsDeltaY, infoObjectsDeltaZ + 0.27f), transform.rotation) as GameObject;
		gameMenuGO.tag = "settingsMenu";
		gameMenuGO.transform.parent = creditsMainGO.transform;
		
		infoScaleCoef = 0.5f;
		infoObjectsDeltaZ = infoObjectsDeltaZ - 0.8f;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits06");
		
		infoScaleCoef = 0.6f;
		infoObjectsDeltaZ = infoObjectsDeltaZ - 1.8f;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits07");

		infoScaleCoef = 0.7f;
		infoObjectsDeltaZ--;
		gameMenuGO = Instantiate(buttonText,new Vector3(infoObjectsDeltaX - 0.15f , infoObjectsDeltaY, infoObjectsDeltaZ), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale *= infoScaleCoef;
		gameMenuGO.transform.Rotate(90, 180, 0);
		gameMenuGO.tag = "settingsMenu";
		gameMenuGO.transform.parent = creditsMainGO.transform;
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits08");
		gameMenuGO = Instantiate(CreditsMiniR,new Vector3(infoObjectsDeltaX + 2 , infoObjectsDeltaY, infoObjectsDeltaZ + 0.27f), transform.rotation) as GameObject;
		gameMenuGO.tag = "settingsMenu";
		gameMenuGO.transform.parent = creditsMainGO.transform;
		CreditsMiniR = null;
		
		infoScaleCoef = 0.5f;
		infoObjectsDeltaZ = infoObjectsDeltaZ - 0.8f;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits09");

		infoScaleCoef = 0.8f;
		infoObjectsDeltaZ = infoObjectsDeltaZ - 2.5f;

		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits10");
		gameMenuGO.GetComponent<TextMesh>().alignment = TextAlignment.Center;
		
		// From here on, headings use scale 0.55 after a 1.7 gap and names use scale 0.7 after a
		// 1-unit gap; some name strings appear under several headings.
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ + 0.3f;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits11");
		
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits25");
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits12");
		
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits26");
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits13");
		
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits26");
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits14");
		
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits27");
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits15");
		
		// This heading has two name lines below it.
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits26");
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits28");
		
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits16");
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits27");
		
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits28");
		
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits29");
		
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits17");
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits30");
		
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits18");
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits30");

		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits19");
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits29");
		
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits20");
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits29");
		
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits21");
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits31");
		
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits22");
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits32");
		
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= textBiggerDeltaZ;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits23");
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= miniStringInfoSize;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits33");
		
		infoScaleCoef = miniStringInfoSize2;
		infoObjectsDeltaZ -= 2.5f;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strCredits24");
		gameMenuGO.GetComponent<TextMesh>().alignment = TextAlignment.Center;
		
		infoScaleCoef = miniStringInfoSize3;
		infoObjectsDeltaZ -= 1f + 0.3f;
		InfoViewInitTextGO();
		gameMenuGO.GetComponent<TextMesh>().text = "Unity 3D";
		infoOn = true;
	}  

	/// <summary>
	/// Spawns one credits line from buttonText at the cursor with the cursor scale, parents it to
	/// creditsMainGO and leaves it in gameMenuGO for the caller to set its text; creditsMainGO must
	/// already exist.
	/// </summary>
	void InfoViewInitTextGO(){
		gameMenuGO = Instantiate(buttonText,new Vector3(infoObjectsDeltaX , infoObjectsDeltaY, infoObjectsDeltaZ), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale *= infoScaleCoef;
		gameMenuGO.transform.Rotate(90, 180, 0);
		gameMenuGO.tag = "settingsMenu";
		gameMenuGO.transform.parent = creditsMainGO.transform;
	}

	/// <summary>
	/// Removes every active object tagged levelHelpText, then every one tagged rocketStrelkiTag.
	/// </summary>
	void HelpTextDestroy(){
		Object[] gameObjects = GameObject.FindGameObjectsWithTag("levelHelpText"); 
		foreach (GameObject tempGameObject in gameObjects) { 
			if(tempGameObject.CompareTag("levelHelpText") || tempGameObject.CompareTag("rocketStrelkiTag")){
				Destroy(tempGameObject); 
			}
		} 
		gameObjects = GameObject.FindGameObjectsWithTag("rocketStrelkiTag"); 
		foreach (GameObject tempGameObject in gameObjects) { 
			if(tempGameObject.CompareTag("levelHelpText") || tempGameObject.CompareTag("rocketStrelkiTag")){
				Destroy(tempGameObject); 
			}
		} 
		gameObjects = null;
	}

	/// <summary>
	/// Six English hint lines in three pairs, tagged levelHelpText; scale 0.6, or 0.5 with the
	/// resized HUD.
	/// </summary>
	void Level1HelpInit(){ 
		float size = 0.6f;
		if(PlayerPrefs.GetString("ResizeGameHud") == "Yes"){
			size = 0.5f;
		}
		float posX = -3.7f;
		float posY = 1.5f;
		float posZ = -5.3f;
		for(int i = 0; i < 6; i++) { // Туториалы для каждого уровня
			switch (i){
			case 0:
				posX = -3.7f;
				// The first pair follows the left screen edge: with width 15, X = -(7.5 - 2.8) =
				// -4.7.
				posX = -(sizeZ*deviceRatio/2 - 2.8f);
				posZ = -5.4f;
				break;
			case 1:
				posX = -3.7f;
				posX = -(sizeZ*deviceRatio/2 - 2.8f);
				posZ = -5.9f;
				break;
			case 2:
				posX = -2.5f;
				posZ = 1f;
				break;
			case 3:
				posX = -2.5f;
				posZ = 0.5f;
				break;
			case 4:
				posX = 0.7f;
				posZ = -3.5f;
				break;
			case 5:
				posX = 0.7f;
				posZ = -4f;
				break;
			}
			gameMenuGO = Instantiate(helpText,new Vector3(posX, posY, posZ), transform.rotation) as GameObject;
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*size;
			gameMenuGO.tag="levelHelpText";
			switch (i){
			case 0:
				gameMenuGO.GetComponent<TextMesh>().text = "Put the lighter to the igniter";
				break;
			case 1:
				gameMenuGO.GetComponent<TextMesh>().text = "to launch the rocket";
				break;
			case 2:
				gameMenuGO.GetComponent<TextMesh>().text = "Collect stars to get maximum";
				break;
			case 3:
				gameMenuGO.GetComponent<TextMesh>().text = "points and unlock new worlds";
				break;
			case 4:
				gameMenuGO.GetComponent<TextMesh>().text = "Blow up everything that can be";
				break;
			case 5:
				gameMenuGO.GetComponent<TextMesh>().text = "blown up to complete the level";
				break;
			}
		}
	} 

	/// <summary>
	/// Four lines along the left edge at X = -(width / 2 - 0.8), -6.7 for width 15, with Z from
	/// -2.3 down to -3.8 in 0.5 steps, and two lines at X 3.5, Z -1.2 and -1.7.
	/// </summary>
	void Level2HelpInit(){ 
		float size = 0.6f;
		if(PlayerPrefs.GetString("ResizeGameHud") == "Yes"){
			size = 0.5f;
		}
		float posX = -3.7f;
		float posY = 1.5f;
		float posZ = -5.3f;
		for(int i = 0; i < 6; i++) { // Туториалы для каждого уровня
			switch (i){
			case 0:
				posX = -(sizeZ*deviceRatio/2 - 0.8f);
				posZ = -2.3f;
				break;
			case 1:
				posX = -(sizeZ*deviceRatio/2 - 0.8f);
				posZ -= 0.5f;
				break;
			case 2:
				posX = -(sizeZ*deviceRatio/2 - 0.8f);
				posZ -= 0.5f;
				break;
			case 3:
				posX = -(sizeZ*deviceRatio/2 - 0.8f);
				posZ -= 0.5f;
				break;
			case 4:
				posX = 3.5f;
				posZ = -1.2f;
				break;
			case 5:
				posX = 3.5f;
				posZ -= 0.5f;
				break;
			}
			gameMenuGO = Instantiate(helpText,new Vector3(posX, posY, posZ), transform.rotation) as GameObject;
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*size;
			gameMenuGO.tag="levelHelpText";
			switch (i){
			case 0:
				gameMenuGO.GetComponent<TextMesh>().text = "Movable rockets can ";
				break;
			case 1:
				gameMenuGO.GetComponent<TextMesh>().text = "(and should) be rotated,";
				break;
			case 2:
				gameMenuGO.GetComponent<TextMesh>().text = "press to rotate the rocket, and press";
				break;
			case 3:
				gameMenuGO.GetComponent<TextMesh>().text = "again to rotate in the opposite direction";
				break;
			case 4:
				gameMenuGO.GetComponent<TextMesh>().text = "Let's make some";
				break;
			case 5:
				gameMenuGO.GetComponent<TextMesh>().text = "major firework";
				break;
			}
		}
	} 

	/// <summary>
	/// Three lines at X 1.5; Z drops before each one, giving -2.8, -3.3 and -3.8.
	/// </summary>
	void Level3HelpInit(){ 
		float size = 0.6f;
		if(PlayerPrefs.GetString("ResizeGameHud") == "Yes"){
			size = 0.5f;
		}
		float posX = -3.7f;
		float posY = 1.5f;
		float posZ = -5.3f;
		int j = 3;
		posX = 1.5f;
		posZ = -2.3f;
		for(int i = 0; i < j; i++) { // Туториалы для каждого уровня
			posZ -= 0.5f;
			gameMenuGO = Instantiate(helpText,new Vector3(posX, posY, posZ), transform.rotation) as GameObject;
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*size;
			gameMenuGO.tag="levelHelpText";
			switch (i){
			case 0:
				gameMenuGO.GetComponent<TextMesh>().text = "Some rockets are constantly ";
				break;
			case 1:
				gameMenuGO.GetComponent<TextMesh>().text = "rotating, you just need";
				break;
			case 2:
				gameMenuGO.GetComponent<TextMesh>().text = "to find the right moment";
				break;
			}
		}
	} 

	/// <summary>
	/// One localized line at full scale, at X -3.7 and Z -1.8.
	/// </summary>
	void ComingSoonHelpInit(){ 
		float size = 1f;
		float posX = -3.7f;
		float posY = 1.5f;
		float posZ = -1.3f;
		int j = 1;
		for(int i = 0; i < j; i++) { // Туториалы для каждого уровня
			posZ -= 0.5f;
			gameMenuGO = Instantiate(helpText,new Vector3(posX, posY, posZ), transform.rotation) as GameObject;
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*size;
			gameMenuGO.tag="levelHelpText";
			switch (i){
            case 0:
				gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strComingSoon");
				break;
			}
		}
	} 

	/// <summary>
	/// Covers the screen with LoadingNewBg, then destroys every GameObject except those named
	/// bgPlane, __Directional light and __Main Camera and those tagged loadingAnimation,
	/// loadingViewGO or GameMusicTag. Destroy takes effect at the end of the frame, so the caller's
	/// following scene load still runs.
	/// </summary>
	void DestroyObjectsOnLoadScene(){ 
		float LoadingNewBgPosX = 0f;
		float LoadingNewBgPosY = 5f;
		float LoadingNewBgPosZ = -2.168436f;
		gameMenuGO = Instantiate(LoadingNewBg,new Vector3(LoadingNewBgPosX, LoadingNewBgPosY, LoadingNewBgPosZ), transform.rotation) as GameObject; 
		gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ); 

		Object[] gameObjects = FindObjectsOfType(typeof(GameObject)); 
		foreach (GameObject tempGameObject in gameObjects) { 
			if (tempGameObject.name!="bgPlane" && tempGameObject.name!="__Directional light" && tempGameObject.name!="__Main Camera" && tempGameObject.tag!="loadingAnimation" && tempGameObject.tag!="loadingViewGO" && tempGameObject.tag!="GameMusicTag") { 
				Destroy(tempGameObject); 
			} 
		} 
		// Collects, waits for finalizers, collects again and unloads assets no longer referenced
		// before the next scene arrives.
		System.GC.Collect ();
		System.GC.WaitForPendingFinalizers ();
		System.GC.Collect ();
		Resources.UnloadUnusedAssets();
	} 

	/// <summary>
	/// One step of star state levelWinAnimState (0, 1 or 2). An unearned star just advances the
	/// state. An earned one first spawns its sprite, light and menuStarAnim at X (state - 1) * 1.5
	/// over the empty slot, then steps the sprite's texture offset by 0.1 per frame while the light
	/// shrinks by 0.8, and at the end destroys sprite and light, keeps the gameMenu-tagged
	/// menuStarAnim and advances. With 1 star, state 0 animates and states 1 and 2 are skipped.
	/// </summary>
	void LevelWinAnimStateCode(){
		if(levelStars > levelWinAnimState){
			float BonusActiveNoAnimPosY = 4.8f; // Для верхнего слоя
			float BonusActiveNoAnimTruePosY = 4.6f; // Для нижнего слоя (с прозрачной подложкой)
			if(!levelWinStartAnim){
				BonusActiveGO = Instantiate(BonusActiveNoAnim,new Vector3((levelWinAnimState-1)*1.5f , BonusActiveNoAnimTruePosY, -1.4f), transform.rotation) as GameObject; 
				BonusActiveNoAnimLightGO = Instantiate(BonusActiveNoAnimLight,new Vector3((levelWinAnimState-1)*1.5f , BonusActiveNoAnimPosY + 0.2f, -1.4f), transform.rotation) as GameObject; 
				BonusActiveNoAnimLightGO.transform.localScale = BonusActiveGO.transform.localScale;
				gameMenuGO = Instantiate(menuStarAnim,new Vector3((levelWinAnimState-1)*1.5f - 0.05f , BonusActiveNoAnimPosY, -1.3f-0.02f), transform.rotation) as GameObject; 
				gameMenuGO.transform.localScale *= 1.5f;
				gameMenuGO.tag="gameMenu";
				levelWinStartAnim = true;
			}else{ // Нужно непосредственно анимацию
				if(BonusActiveGO){
					// The texture offset X is read and written through _MainTex; stepping stops
					// once X reaches 0.9.
					Vector2 BonusActiveGOCoord = BonusActiveGO.renderer.material.GetTextureOffset("_MainTex"); // Главная текстура
					if(BonusActiveGOCoord.x < 0.9){
						BonusActiveGOCoord.x = BonusActiveGOCoord.x + 0.1f;
						BonusActiveGO.renderer.material.SetTextureOffset("_MainTex", BonusActiveGOCoord);
						BonusActiveNoAnimLightGO.transform.localScale = BonusActiveNoAnimLightGO.transform.localScale*0.8f;
					}else{
						levelWinStartAnim = false;
						levelWinAnimState++;
						Destroy(BonusActiveGO);
						Destroy(BonusActiveNoAnimLightGO);
					}
				}
			}
		}else{
			levelWinAnimState++;
		}
	}

	/// <summary>
	/// Plays only when sound is exactly On; an unset value stays silent.
	/// </summary>
	void ButtonClickSoundPlay(){ // Кнопка - клик
		if(PlayerPrefs.GetString("sound") == "On"){
			audio.PlayOneShot(buttonClickSound);
		}
	}

	/// <summary>
	/// Fits the current scene to the screen width sizeZ * deviceRatio: backgrounds are stretched to
	/// it and corner buttons are moved to 1.2 units inside its edges. Objects are found by name,
	/// and only the lookups guarded by an if may be missing from the scene.
	/// </summary>
	void PortationForCurrentDevice(){ // Портация игры
		float backPosX = 0f;

		if(Application.loadedLevelName == "__MainMenu"){
			gameMenuGO = GameObject.Find("bgPlane");
			gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ); 
			gameMenuGO = GameObject.Find("bgPlane4");
			gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, gameMenuGO.transform.localScale.z); 
			gameMenuGO = GameObject.Find("bgPlane5");
			gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, gameMenuGO.transform.localScale.z); 
			gameMenuGO = GameObject.Find("bgPlane6");
			gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, gameMenuGO.transform.localScale.z); 
			// With width 15 the right-hand buttons go to X 6.3 and the left-hand ones to -6.3.
			backPosX = sizeZ*deviceRatio/2 - 1.2f;
			gameMenuGO = GameObject.Find("FacebookButton");
			gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, gameMenuGO.transform.position.z); 
			gameMenuGO = GameObject.Find("TwitterButton");
			gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, gameMenuGO.transform.position.z); 
			backPosX = -(sizeZ*deviceRatio/2 - 1.2f);
			gameMenuGO = GameObject.Find("SettingsButton");
			gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, gameMenuGO.transform.position.z);
			gameMenuGO = GameObject.Find("InfoButton");
			gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, gameMenuGO.transform.position.z); 
		}else if(Application.loadedLevelName == "__MainOutroLite"){
			backPosX = -(sizeZ*deviceRatio/2 - 1.2f);
			gameMenuGO = GameObject.Find("BackWorldButton");
			gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, gameMenuGO.transform.position.z);
			backPosX = sizeZ*deviceRatio/2 - 1.2f;
			gameMenuGO = GameObject.Find("BuyGameButton");
			gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, gameMenuGO.transform.position.z);
			gameMenuGO = GameObject.Find("bgPlane");
			gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ); 
			gameMenuGO = GameObject.Find("bgSettingsMenu");
			if(gameMenuGO){
				gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ);
			}
		}else if(Application.loadedLevelName == "__ChooseWorld"){
			gameMenuGO = GameObject.Find("ChooseWorldText");
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*0.65f;
			backPosX = -(sizeZ*deviceRatio/2 - 1.2f);
			gameMenuGO = GameObject.Find("BackWorldButton");
			gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, gameMenuGO.transform.position.z);
			gameMenuGO = GameObject.Find("bgPlane");
			gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ);
			gameMenuGO = GameObject.Find("bgPlane3");
			gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ);
		}else if(Application.loadedLevelName == "__ChooseLevel1" || Application.loadedLevelName == "__ChooseLevel2" || Application.loadedLevelName == "__ChooseLevel3" || Application.loadedLevelName == "__ChooseLevel4"){
			gameMenuGO = GameObject.Find("ChooseWorldText");
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*0.6f;
			backPosX = -(sizeZ*deviceRatio/2 - 1.2f);
			gameMenuGO = GameObject.Find("BackLevelButton");
			gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, gameMenuGO.transform.position.z); 
			gameMenuGO = GameObject.Find("bgPlane");
			gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ);
			gameMenuGO = GameObject.Find("bgPlane3");
			if(gameMenuGO){
				gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ);
			}
			gameMenuGO = GameObject.Find("bgPlane4");
			if(gameMenuGO){
				gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ);
			}
		}

		// In levels the background is at least 1.6 * sizeZ wide, and the pause, reload and (full
		// version) help buttons line up from the right edge: with width 15 at X 6.5, 4.95 and 3.4,
		// or at 6.5, 5.1 and 3.7 with the resized HUD.
		if(Application.loadedLevelName.Substring(0, 7) == "__world" && Application.loadedLevelName.Substring(9, 5) == "level"){ // Определяем скрипт вызывается на локации уровня
			float bgDevRatio = 1.6f; // Для нормального изображения фона (т.к на iPad номального размера кнопка-адаптер будет не взаимодействовать с нажатием)
			if(deviceRatio > bgDevRatio){
				bgDevRatio = deviceRatio;
			}
			gameMenuGO = GameObject.Find("bgPlane");
			gameMenuGO.transform.localScale = new Vector3(sizeZ*bgDevRatio, gameMenuGO.transform.localScale.y, sizeZ); 
			gameMenuGO = GameObject.Find("PauseButton");
			if(PlayerPrefs.GetString("ResizeGameHud") == "Yes"){
				backPosX = sizeZ*deviceRatio/2 - 1f;
				gameMenuGO.transform.localScale = new Vector3(1.2f, gameMenuGO.transform.localScale.y, 1.2f); 
				gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, 2.1f); 
			}else{
				backPosX = sizeZ*deviceRatio/2 - 1f;
				gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, 1.9f); 
			}
			gameMenuGO = GameObject.Find("ReloadButton");
			if(PlayerPrefs.GetString("ResizeGameHud") == "Yes"){
				backPosX = sizeZ*deviceRatio/2 - 2.4f;
				gameMenuGO.transform.localScale = new Vector3(1.2f, gameMenuGO.transform.localScale.y, 1.2f); 
				gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, 2.1f); 
			}else{
				backPosX = sizeZ*deviceRatio/2 - 2.55f;
				gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, 1.9f);
			}
			if(PlayerPrefs.GetString("lightVersionOn") != "On"){
				gameMenuGO = Instantiate(helpButton,new Vector3(10f, 1.55f, 10f), transform.rotation) as GameObject;
				// On iPhone, Android and the macOS editor help is counted: the button is
				// HelpButton while WorldHelpCount is above 0 and HelpButtonBuy otherwise, and a
				// counter label with its backing is attached to the button's HelpButtonImage
				// child. Elsewhere it is HelpButtonWait until the timer in Update unlocks it.
				if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.OSXEditor){
					if(PlayerPrefs.GetInt("WorldHelpCount") > 0){
						gameMenuGO.name="HelpButton";
					}else{
						gameMenuGO.name="HelpButtonBuy";
					}
					Transform HelpButtonImage = gameMenuGO.transform.FindChild("HelpButtonImage");
					HelpButtonImage.localScale = HelpButtonImage.localScale*0.8f;
					HelpButtonImage.localPosition += new Vector3(0.01f, 0, 0.03f); 
					// The label and its backing are parented to HelpButtonImage and then given
					// local positions in its space.
					helpLaunchCountGO = Instantiate(buttonText,gameMenuGO.transform.position,transform.rotation) as GameObject;
					helpLaunchCountGO.transform.eulerAngles = new Vector3(90,0,0); 
					helpLaunchCountGO.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("WorldHelpCount").ToString();
					helpLaunchCountGO.transform.localScale = helpLaunchCountGO.transform.localScale*0.6f;
					helpLaunchCountGO.transform.parent = HelpButtonImage;
					helpLaunchCountGO.transform.localPosition = new Vector3(-1.03f, 30000, -0.5f);
					helpLaunchCountBackGO = Instantiate(helpLaunchCountBack,transform.position,transform.rotation) as GameObject;
					helpLaunchCountBackGO.transform.localScale = helpLaunchCountBackGO.transform.localScale*0.77f; 
					helpLaunchCountBackGO.transform.parent = HelpButtonImage;
					helpLaunchCountBackGO.transform.localPosition = new Vector3(-1, 28000, -0.69f);
				}else{
					gameMenuGO.name="HelpButtonWait";
				}
				if(PlayerPrefs.GetString("ResizeGameHud") == "Yes"){
					backPosX = sizeZ*deviceRatio/2 - 3.8f;
					gameMenuGO.transform.localScale = new Vector3(1.2f, gameMenuGO.transform.localScale.y, 1.2f); 
					gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, 2.1f); 
				}else{
					backPosX = sizeZ*deviceRatio/2 - 4.1f;
					gameMenuGO.transform.position = new Vector3(backPosX, gameMenuGO.transform.position.y, 1.9f);
				}

				// Must stay after the help button is created and positioned, as InitHelpLaunchGray
				// places the overlay from gameMenuGO.
				if(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.OSXEditor){
					InitHelpLaunchGray();
				}
			}
		}
	}

	void InitHelpLaunchGray(){ // Помощник нажатия кнопки запуска - серый экран у кнопки
		// Placed 0.4 above the button gameMenuGO points to and scaled to 3.48 times its X scale;
		// it shows a quarter of its texture, whose offset Update animates.
		helpLaunchGrayGO = Instantiate(helpLaunchGray,gameMenuGO.transform.position + new Vector3(0f,0.4f,0f),gameMenuGO.transform.rotation) as GameObject; 
		helpLaunchGrayGO.transform.eulerAngles = new Vector3(270f,180f,0f); 
		float newSizeCalcul = gameMenuGO.transform.localScale.x*3.48f;
		helpLaunchGrayGO.transform.localScale = new Vector3(newSizeCalcul, newSizeCalcul, newSizeCalcul);
		helpLaunchGrayGO.renderer.material.mainTextureScale = new Vector2(0.5f, 0.5f);
	}

	/// <summary>
	/// Turns automatic localization off and steps to the next language in a fixed cycle Russian,
	/// English, French, Italian, German, Spanish, Polish, Czech; Czech and any other or unset value
	/// go to Russian. OnChangeSysLang is then sent to this GameObject, and SendMessage here
	/// requires a receiver.
	/// </summary>
	void ChangeGameLanguage(){
		PlayerPrefs.SetString("autoLocalization", "Off");
		string systemLanguage = PlayerPrefs.GetString("systemLanguage"); 
		if(systemLanguage == "Russian"){
			PlayerPrefs.SetString("systemLanguage", "English");
		}else if(systemLanguage == "English"){
			PlayerPrefs.SetString("systemLanguage", "French");
		}else if(systemLanguage == "French"){
			PlayerPrefs.SetString("systemLanguage", "Italian");
		}else if(systemLanguage == "Italian"){
			PlayerPrefs.SetString("systemLanguage", "German");
		}else if(systemLanguage == "German"){
			PlayerPrefs.SetString("systemLanguage", "Spanish");
		}else if(systemLanguage == "Spanish"){
			PlayerPrefs.SetString("systemLanguage", "Polish");
		}else if(systemLanguage == "Polish"){
			PlayerPrefs.SetString("systemLanguage", "Czech");
		}else{
			PlayerPrefs.SetString("systemLanguage", "Russian");
		}
		gameObject.SendMessage("OnChangeSysLang");
	}

	/// <summary>
	/// Rereads the option labels and the main-menu labels from PlayerPrefs after a language switch.
	/// It finds the option labels by name and uses the main-menu label fields, so it needs the
	/// options view open in the main menu.
	/// </summary>
	void OnChangeSysLangOk(){ 
		gameMenuGO = GameObject.Find("strLanguageNameGO");
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strLanguageName");
		gameMenuGO = GameObject.Find("strClearProgressGO1");
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strResetGame1");
		gameMenuGO = GameObject.Find("strClearProgressGO2");
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strResetGame2");
		gameMenuGO = GameObject.Find("settingsOptionsText");
		gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strOptions");

		textMainMenuPlay.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strPlayGame");
		if(PlayerPrefs.GetString("lightVersionOn") == "On"){
			textMainMenuMore1.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strBuyFullVersion1");
		}else{
			textMainMenuMore1.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strMoreGames1");
		}
		if(PlayerPrefs.GetString("lightVersionOn") == "On"){
			textMainMenuMore2.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strBuyFullVersion2");
		}else{
			textMainMenuMore2.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strMoreGames2");
		}
	}
	
	/// <summary>
	/// Builds the dialog for questionType: backdrop and centre panel from Resources, a centred
	/// message from PlayerPrefs, and buttons whose names route the answer in OnButtonTouchUp.
	/// rate_app gets three buttons, AndroidBillingNoSupport one OK button and every other type Yes
	/// and No. Every part is tagged settingsQuestionTag for OnDestroySettingsQuestion.
	/// </summary>
	void OnViewSettingsQuestion(){
		string objectName1 = string.Empty;
		string objectName2 = string.Empty;
		string textKey = string.Empty;
		string yesButtonName = string.Empty;
		string noButtonName = string.Empty;
		
		if(questionType == "settings_clear"){
			objectName1 = "SettingsQuestion";
			objectName2 = "SettingsQuestionCenter";
			textKey = "strAreYouSure";
			yesButtonName = "SettingsQuestionButtonYep";
			noButtonName = "SettingsQuestionButtonNo";
		}else if(questionType == "help_buy"){
			objectName1 = "SettingsQuestion";
			objectName2 = "SettingsQuestionCenter";
			textKey = "strHelpBuy01";
			yesButtonName = "HelpButtonBuyYep";
			noButtonName = "HelpButtonBuyNo";
		}else if(questionType == "help_launch"){
			objectName1 = "SettingsQuestion";
			objectName2 = "SettingsQuestionCenter";
			textKey = "strHelpBuy03";
			yesButtonName = "HelpButtonLaunchYep";
			noButtonName = "HelpButtonBuyNo";
		}else if(questionType == "world_buy_2"){
			objectName1 = "SettingsQuestion";
			objectName2 = "SettingsQuestionCenter";
			textKey = "strAndroidBuyFullVersion";
			yesButtonName = "WorldButtonBuyYep2";
			noButtonName = "WorldButtonBuyNo";
		}else if(questionType == "world_buy_3"){
			objectName1 = "SettingsQuestion";
			objectName2 = "SettingsQuestionCenter";
			textKey = "strAndroidBuyFullVersion";
			yesButtonName = "WorldButtonBuyYep3";
			noButtonName = "WorldButtonBuyNo";
		}else if(questionType == "rate_app"){
			objectName1 = "SettingsQuestion";
			objectName2 = "SettingsQuestionCenter";
			textKey = "strRateApp";
			yesButtonName = "RateAppYep";
			noButtonName = "RateAppNever";
		}else if(questionType == "settings_quit"){
			objectName1 = "SettingsQuestion";
			objectName2 = "SettingsQuestionCenter";
			textKey = "strAndroidQuit";
			yesButtonName = "SettingsQuestionExit";
			noButtonName = "SettingsQuestionButtonNo";
		}else if(questionType == "AndroidBillingNoSupport"){
			objectName1 = "SettingsQuestion";
			objectName2 = "SettingsQuestionCenter";
			textKey = "strAndroidBillingNoSupport";
			yesButtonName = "SettingsQuestionExit";
			noButtonName = "SettingsQuestionButtonNo";
		}
		
		GameObject SettingsQuestionResLoad = (GameObject)Resources.Load(objectName1);
		gameMenuGO = Instantiate(SettingsQuestionResLoad,new Vector3(0f , 4.1f, -2.168436f), transform.rotation) as GameObject;
		gameMenuGO.renderer.material.color = new Color(1,1,1,1); // Чтобы видно было лучше
		gameMenuGO.tag = "settingsQuestionTag";
		gameMenuGO.name="SettingsQuestion";
		// The quit dialog is raised one unit, together with its buttons further below.
		if(questionType == "settings_quit"){
			gameMenuGO.transform.position += new Vector3(0f, 1f, 0f);
		}
		SettingsQuestionResLoad = (GameObject)Resources.Load(objectName2);
		gameMenuGO = Instantiate(SettingsQuestionResLoad,new Vector3(0f , 4.2f, -1.5f), transform.rotation) as GameObject;
		// The centre panel spans the screen width and is width / 2.8 deep, about 5.36 for width
		// 15.
		gameMenuGO.transform.localScale = new Vector3(sizeZ*deviceRatio, gameMenuGO.transform.localScale.y, sizeZ*deviceRatio/2.8f); 
		gameMenuGO.tag = "settingsQuestionTag";
		gameMenuGO.name="SettingsQuestionCenter";
		if(questionType == "settings_quit"){
			gameMenuGO.transform.position += new Vector3(0f, 1f, 0f);
		}

		SettingsQuestionResLoad = null;
		
		// Yes sits at X -2.4 and No at X 2.4; the label names SettingsQuestionTextYep and
		// SettingsQuestionTextNo are what the press feedback looks up.
		if(questionType != "rate_app" && questionType != "AndroidBillingNoSupport"){
			float textSize = 1f;
			float marginX = 2.4f;
			float marginY = 4.4f;
			float zShift = -2.55f;
			if(questionType == "settings_quit"){
				marginY = 5.4f;
			}

			textSize = 0.65f;
			gameMenuGO = Instantiate(buttonText,new Vector3(0f , marginY + 0.5f, -0.8f), transform.rotation) as GameObject; 
			gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*textSize, gameMenuGO.transform.localScale.y*textSize, gameMenuGO.transform.localScale.z*textSize); 
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString(textKey);
			gameMenuGO.GetComponent<TextMesh>().alignment = TextAlignment.Center;
			gameMenuGO.tag = "settingsQuestionTag";
			
			gameMenuGO = Instantiate(menuButton,new Vector3(-marginX , marginY, zShift), transform.rotation) as GameObject;
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*0.9f;
			gameMenuGO.tag = "settingsQuestionTag";
			gameMenuGO.name=yesButtonName;

			textSize = 0.65f;
			gameMenuGO = Instantiate(buttonText,new Vector3(-marginX , marginY + 0.5f, zShift - 0.11f), transform.rotation) as GameObject; 
			gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*textSize, gameMenuGO.transform.localScale.y*textSize, gameMenuGO.transform.localScale.z*textSize); 
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strYes");
			gameMenuGO.tag = "settingsQuestionTag";
			gameMenuGO.name="SettingsQuestionTextYep";
			
			gameMenuGO = Instantiate(menuButton,new Vector3(marginX , marginY, zShift), transform.rotation) as GameObject;
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*0.9f;
			gameMenuGO.tag = "settingsQuestionTag";
			gameMenuGO.name=noButtonName;

			textSize = 0.65f;
			gameMenuGO = Instantiate(buttonText,new Vector3(marginX , marginY + 0.5f, zShift - 0.11f), transform.rotation) as GameObject; 
			gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*textSize, gameMenuGO.transform.localScale.y*textSize, gameMenuGO.transform.localScale.z*textSize); 
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strNo");
			gameMenuGO.tag = "settingsQuestionTag";
			gameMenuGO.name="SettingsQuestionTextNo";
		}else if(questionType == "rate_app"){
			float textSize = 1f;
			float marginX = 4.1f;
			float marginY = 4.4f;
			float zShift = -3.3f; // Для заднего края
			
			textSize = 0.55f;
			gameMenuGO = Instantiate(buttonText,new Vector3(0f , marginY + 0.5f, -1.2f), transform.rotation) as GameObject; 
			gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*textSize, gameMenuGO.transform.localScale.y*textSize, gameMenuGO.transform.localScale.z*textSize); 
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString(textKey);
			gameMenuGO.GetComponent<TextMesh>().alignment = TextAlignment.Center;
			gameMenuGO.tag = "settingsQuestionTag";
			
			gameMenuGO = Instantiate(menuButton,new Vector3(-marginX , marginY, zShift), transform.rotation) as GameObject;
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*0.8f;
			gameMenuGO.tag = "settingsQuestionTag";
			gameMenuGO.name=yesButtonName;

			textSize = 0.55f;
			gameMenuGO = Instantiate(buttonText,new Vector3(-marginX , marginY + 0.5f, zShift - 0.11f), transform.rotation) as GameObject; 
			gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*textSize, gameMenuGO.transform.localScale.y*textSize, gameMenuGO.transform.localScale.z*textSize); 
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strRateNow");
			gameMenuGO.tag = "settingsQuestionTag";
			gameMenuGO.name="SettingsQuestionTextYep";
			
			gameMenuGO = Instantiate(menuButton,new Vector3(marginX , marginY, zShift), transform.rotation) as GameObject;
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*0.8f;
			gameMenuGO.tag = "settingsQuestionTag";
			gameMenuGO.name=noButtonName;

			textSize = 0.55f;
			gameMenuGO = Instantiate(buttonText,new Vector3(marginX , marginY + 0.5f, zShift - 0.11f), transform.rotation) as GameObject; 
			gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*textSize, gameMenuGO.transform.localScale.y*textSize, gameMenuGO.transform.localScale.z*textSize); 
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strRateNever");
			gameMenuGO.tag = "settingsQuestionTag";
			gameMenuGO.name="SettingsQuestionTextNo";
			
			gameMenuGO = Instantiate(menuButton,new Vector3(0f , marginY, zShift), transform.rotation) as GameObject;
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*0.8f;
			gameMenuGO.tag = "settingsQuestionTag";
			gameMenuGO.name="RateAppLater";

			textSize = 0.55f;
			gameMenuGO = Instantiate(buttonText,new Vector3(0f , marginY + 0.5f, zShift - 0.11f), transform.rotation) as GameObject; 
			gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*textSize, gameMenuGO.transform.localScale.y*textSize, gameMenuGO.transform.localScale.z*textSize); 
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString("strRateLater");
			gameMenuGO.tag = "settingsQuestionTag";
			gameMenuGO.name="SettingsQuestionTextLater";
		}else if(questionType == "AndroidBillingNoSupport"){
			float textSize = 1f;
			float marginX = 2.4f;
			float marginY = 4.4f;
			float zShift = -2.55f;
			if(questionType == "settings_quit"){
				marginY = 5.4f;
			}
			
			textSize = 0.65f;
			gameMenuGO = Instantiate(buttonText,new Vector3(0f , marginY + 0.5f, -0.8f), transform.rotation) as GameObject; 
			gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*textSize, gameMenuGO.transform.localScale.y*textSize, gameMenuGO.transform.localScale.z*textSize); 
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.GetComponent<TextMesh>().text = PlayerPrefs.GetString(textKey);
			gameMenuGO.GetComponent<TextMesh>().alignment = TextAlignment.Center;
			gameMenuGO.tag = "settingsQuestionTag";
			
			gameMenuGO = Instantiate(menuButton,new Vector3(0f , marginY, zShift), transform.rotation) as GameObject;
			gameMenuGO.transform.localScale = gameMenuGO.transform.localScale*0.9f;
			gameMenuGO.tag = "settingsQuestionTag";
			// The only button is named from noButtonName, so pressing OK goes through the same
			// path as No.
			gameMenuGO.name=noButtonName;

			textSize = 0.65f;
			gameMenuGO = Instantiate(buttonText,new Vector3(0f , marginY + 0.5f, zShift - 0.11f), transform.rotation) as GameObject; 
			gameMenuGO.transform.localScale = new Vector3(gameMenuGO.transform.localScale.x*textSize, gameMenuGO.transform.localScale.y*textSize, gameMenuGO.transform.localScale.z*textSize); 
			gameMenuGO.transform.Rotate(90, 180, 0);
			gameMenuGO.GetComponent<TextMesh>().text = "OK";
			gameMenuGO.tag = "settingsQuestionTag";
			gameMenuGO.name="SettingsQuestionTextNo";
		}
	} 
	
	/// <summary>
	/// Removes every active part of the current question dialog.
	/// </summary>
	void OnDestroySettingsQuestion(){
		Object[] gameObjects = GameObject.FindGameObjectsWithTag("settingsQuestionTag"); 
		foreach (GameObject tempGameObject in gameObjects) { 
			if (tempGameObject.tag=="settingsQuestionTag") { 
				Destroy(tempGameObject.gameObject);
			}
		} 
		gameObjects = null;
	} 

	/// <summary>
	/// Resets progress: only world 1 open, all star counts 0, and for 5 worlds of 75 levels the
	/// first level unlocked (2), the rest locked (0), every best score 0 and the total score 0; on
	/// iPhone the GameCenter object is told to reset. Everything is saved at the end.
	/// </summary>
	void OnClearProgressInPlayerPrefs(){ 
		PlayerPrefs.SetInt("worldOpen1", 1);
		PlayerPrefs.SetInt("worldOpen2", 0);
		PlayerPrefs.SetInt("worldOpen3", 0);
		PlayerPrefs.SetInt("worldOpen4", 0);
		PlayerPrefs.SetInt("worldOpen5", 0);
		PlayerPrefs.SetInt("allStars", 0);
		PlayerPrefs.SetInt("worldStars1", 0);
		PlayerPrefs.SetInt("worldStars2", 0);
		PlayerPrefs.SetInt("worldStars3", 0);
		PlayerPrefs.SetInt("worldStars4", 0);
		PlayerPrefs.SetInt("worldStars5", 0);
		
		float levelCount = 75;
		int worldCount = 5;
		for(int j = 0; j < worldCount; j++) { // Вертикально, сверху вниз  
			// i is a float, but whole values format without decimals, so keys read like
			// __world1-level1, the same keys WinViewOn writes.
			for(float i = 0f; i < levelCount; i++) { // Горизонтально, слева направо 
				if(i == 0){
					PlayerPrefs.SetInt("__world"+(j+1)+"-level"+(i+1), 2);
				}else{
					PlayerPrefs.SetInt("__world"+(j+1)+"-level"+(i+1), 0);
				}
				PlayerPrefs.SetFloat("__world"+(j+1)+"-level"+(i+1)+"Points", 0f);
			}
		}
		PlayerPrefs.SetFloat("AllScorePoints", 0f);
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			GameObject.Find("GameCenter").SendMessage("OnResetScore");
		}

		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Answering Yes to buying help: on iPhone it shows the wait overlay and sends the world digit,
	/// as a float, to the GameCenter object; elsewhere it resumes play and calls
	/// InAppBilling.DummyBuy(false), only logging the result.
	/// </summary>
	void BuyWorldHelp(){ 
		OnDestroySettingsQuestion();
		string worldNum = Application.loadedLevelName.Substring(7, 1);
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			BuyWorldWaitAnimation();
			float worldNumSend = int.Parse(worldNum);
			GameObject.Find("GameCenter").SendMessage("OnBuyWorldHelp", worldNumSend);
		}else{
			BuyWorldHelpPauseEnd();
			Debug.Log("InAppBillingYep");
			bool result = InAppBilling.DummyBuy(false);
			if(result){
				Debug.Log("InAppBillingYep++++++++");
			}else{
				Debug.Log("InAppBillingYep--------");
			}
		}
	}

	/// <summary>
	/// Same pattern for unlocking a world, with the world number passed in and DummyBuy(true).
	/// </summary>
	void BuyWorldOpen(float worldNum){ 
		OnDestroySettingsQuestion();
		if(Application.platform == RuntimePlatform.IPhonePlayer){ // App Store
			BuyWorldWaitAnimation();
			GameObject.Find("GameCenter").SendMessage("OnBuyWorldOpen", worldNum);
		}else{ // Android
			Debug.Log("InAppBillingYep");
			bool result = InAppBilling.DummyBuy(true);
			if(result){
				Debug.Log("InAppBillingYep++++++++");
			}else{
				Debug.Log("InAppBillingYep--------");
			}
		}
	}

	/// <summary>
	/// Named so that OnBuyWorldHelpFalse can find and remove both parts of the overlay.
	/// </summary>
	void BuyWorldWaitAnimation(){ 
		GameObject LoadingWorldView = (GameObject)Resources.Load("LoadingWorldView");
		gameMenuGO = Instantiate(LoadingWorldView,new Vector3(0f, 4f, -2.168436f), transform.rotation) as GameObject;
		gameMenuGO.name="LoadingWorldView";
		GameObject LoadingWorldAnimation = (GameObject)Resources.Load("LoadingWorldAnimation");
		gameMenuGO = Instantiate(LoadingWorldAnimation,new Vector3(sizeZ*deviceRatio/2 - 1.4f, 4.5f, -6.1f), transform.rotation) as GameObject;
		gameMenuGO.name="LoadingWorldAnimation";
	}

	/// <summary>
	/// Pause without the pause view, used around purchase and help dialogs; BuyWorldHelpPauseEnd
	/// undoes it.
	/// </summary>
	void BuyWorldHelpPause(){ 
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Player"); 
		foreach (GameObject tempGameObject in gameObjects) { 
			if(tempGameObject.CompareTag("Player")) {  
					tempGameObject.SendMessage("OnPause", SendMessageOptions.DontRequireReceiver); 
			}  
		} 
		Time.timeScale = 0f;
		pause = true;
	}
	
	void BuyWorldHelpPauseEnd(){ 
		GameObject[] gameObjects = GameObject.FindGameObjectsWithTag("Player"); 
		foreach (GameObject tempGameObject in gameObjects) { 
			if(tempGameObject.CompareTag("Player")) {  
				tempGameObject.SendMessage("OnPauseEnd", SendMessageOptions.DontRequireReceiver); 
			}  
		} 
		Time.timeScale = 1f;
		pause = false;
	}
	
	/// <summary>
	/// Purchase result: _true removes the gray overlay, renames HelpButtonBuy to HelpButton so
	/// presses take the use path, adds 20 to WorldHelpCount, refreshes the counter, resumes and
	/// clears the wait overlay. Any other message is ignored.
	/// </summary>
	void OnBuyWorldHelpOk(string sms){ 
		if(sms == "_true"){
			if(helpLaunchGrayGO){
				Destroy(helpLaunchGrayGO.gameObject);
			}
			gameMenuGO = null;
			gameMenuGO = GameObject.Find("HelpButtonBuy");
			if(gameMenuGO){
				gameMenuGO.name = "HelpButton";
			}
			gameMenuGO = null;
			int HelpCount = PlayerPrefs.GetInt("WorldHelpCount");
			HelpCount += 20;
			PlayerPrefs.SetInt("WorldHelpCount", HelpCount);
			PlayerPrefs.Save();
			helpLaunchCountGO.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("WorldHelpCount").ToString();
			BuyWorldHelpPauseEnd();
			OnBuyWorldHelpFalse("_false");
		}
	}

	/// <summary>
	/// Android result: _true does the same renaming but sets WorldHelpCount to 20 instead of adding
	/// to it.
	/// </summary>
	void OnBuyWorldHelpAndroidOk(string sms){ 
		if(sms == "_true"){
			if(helpLaunchGrayGO){
				Destroy(helpLaunchGrayGO.gameObject);
			}
			gameMenuGO = null;
			gameMenuGO = GameObject.Find("HelpButtonBuy");
			if(gameMenuGO){
				gameMenuGO.name = "HelpButton";
			}
			gameMenuGO = null;
			PlayerPrefs.SetInt("WorldHelpCount", 20);
			PlayerPrefs.Save();
			helpLaunchCountGO.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("WorldHelpCount").ToString();
		}
	}

	/// <summary>
	/// Only worldOpen2 and worldOpen3 are handled; the flag is saved and the current scene reloaded
	/// so it shows the opened world.
	/// </summary>
	void OnBuyWorldOpenOk(string sms){ 
		if(sms == "worldOpen2"){
			PlayerPrefs.SetInt("worldOpen2", 1);
			PlayerPrefs.Save();
			Application.LoadLevel(Application.loadedLevelName);
		}else if(sms == "worldOpen3"){
			PlayerPrefs.SetInt("worldOpen3", 1);
			PlayerPrefs.Save();
			Application.LoadLevel(Application.loadedLevelName);
		}
	}

	/// <summary>
	/// _false removes the wait overlay; play resumes only when the dialog was help_buy.
	/// </summary>
	void OnBuyWorldHelpFalse(string sms){ 
		if(sms == "_false"){
			GameObject loadingWorldView = GameObject.Find("LoadingWorldView");
			if(loadingWorldView){
				Destroy(loadingWorldView.gameObject);
			}
			loadingWorldView = null;
			GameObject loadingWorldAnimation = GameObject.Find("LoadingWorldAnimation");
			if(loadingWorldAnimation){
				Destroy(loadingWorldAnimation.gameObject);
			}
			loadingWorldAnimation = null;
			if(questionType == "help_buy"){
				BuyWorldHelpPauseEnd();
			}
		}
	}

	/// <summary>
	/// Opens the quit dialog for the back key unless one is already showing or
	/// LoadingAnimation.loadingAndroidOn is set.
	/// </summary>
	void OnExitAndroidKey(){
		if(!exitAndroidKeyOn && !LoadingAnimation.loadingAndroidOn){
			exitAndroidKeyOn = true;
			questionType = "settings_quit";
			OnViewSettingsQuestion();
		}
	}

	/// <summary>
	/// Casts the ray up to 100 units and keeps the hit collider's name in CompName when it is a
	/// known button whose conditions hold; otherwise CompName is cleared and the press is dropped.
	/// Accepted presses play the click sound and usually spawn highlight objects and push labels
	/// down by textPosDelta, which OnButtonTouchUp reverses.
	/// </summary>
	void OnButtonTouchDown(){
		if(Physics.Raycast(ray,out hit, 100)){
			CompName = hit.collider.name;
			// Level HUD buttons need CameraMove.RocketOn; help buttons also need
			// FireMove.zippoDragStatic and FireMove.lockZippoStatic false, no pause and no ended
			// level. A HUD button failing these matches no later branch, so CompName is cleared.
			if((CompName == "PauseButton" && CameraMove.RocketOn) || (CompName == "ReloadButton" && CameraMove.RocketOn) 
			   || (CompName == "HelpButton" && CameraMove.RocketOn && !FireMove.zippoDragStatic && !FireMove.lockZippoStatic && !pause && !levelEndView)  || (CompName == "HelpButtonBuy" && CameraMove.RocketOn && !FireMove.zippoDragStatic && !FireMove.lockZippoStatic && !pause && !levelEndView)){
				ButtonClickSoundPlay();
				currentTouchButtonImage = Instantiate(buttonTouchImage,hit.collider.transform.position + posCorrect/4,transform.rotation) as GameObject; 
				currentTouchButtonImage.transform.localScale = hit.collider.transform.localScale;
				currentTouchButton = Instantiate(buttonTouchCylinder,hit.collider.transform.position + posCorrect,transform.rotation) as GameObject; 
				currentTouchButton.transform.localScale = hit.collider.transform.localScale;
			}else if(CompName == "BuyButtonWorld2" || CompName == "BuyButtonWorld3"){
				ButtonClickSoundPlay();
			}else if(CompName == "MenuPauseButton" || CompName == "MenuReloadButton" || CompName == "MenuChooseLevelButton" || CompName == "MenuMainPageButton" || CompName == "MenuNextLevelButton"){
				ButtonClickSoundPlay();
				currentTouchButton = Instantiate(buttonTouchCube,hit.collider.transform.position + posCorrect*3,transform.rotation) as GameObject; 
				currentTouchButton.transform.localScale = hit.collider.transform.localScale;
				currentTouchButtonImage = Instantiate(buttonTouchImageCube,hit.collider.transform.position + posCorrect*0.8f,transform.rotation) as GameObject; 
				currentTouchButtonImage.transform.localScale = hit.collider.transform.localScale;

				// Labels are found by the button name plus Text, or Text1 and Text2 for two-line
				// labels, which are the names PauseViewInit and WinViewInit give them.
				if(CompName == "MenuPauseButton" || CompName == "MenuReloadButton" || CompName == "MenuNextLevelButton"){
					gameMenuGO = GameObject.Find (CompName+"Text");
					gameMenuGO.transform.position = gameMenuGO.transform.position - textPosDelta; 
				}else if(CompName == "MenuChooseLevelButton" || CompName == "MenuMainPageButton"){
					gameMenuGO = GameObject.Find (CompName+"Text1");
					gameMenuGO.transform.position = gameMenuGO.transform.position - textPosDelta;
					gameMenuGO = GameObject.Find (CompName+"Text2");
					gameMenuGO.transform.position = gameMenuGO.transform.position - textPosDelta;
				}
			}else if(CompName == "PlayButton" || CompName == "MoreButton" || CompName == "settingsLanguage" || CompName == "settingsClearProgress" ||
			         CompName == "SettingsQuestionButtonYep" || CompName == "SettingsQuestionButtonNo" || CompName == "SettingsQuestionExit" || CompName == "HelpButtonBuyYep" || CompName == "HelpButtonLaunchYep" ||
			         CompName == "RateAppYep" || CompName == "RateAppLater" || CompName == "RateAppNever" || CompName == "HelpButtonBuyNo" || CompName == "WorldButtonBuyNo" || CompName == "WorldButtonBuyYep2" || CompName == "WorldButtonBuyYep3"){
				ButtonClickSoundPlay();
				currentTouchButton = Instantiate(buttonTouchCube,hit.collider.transform.position + posCorrect*3,transform.rotation) as GameObject; 
				currentTouchButton.transform.localScale = hit.collider.transform.localScale;
				currentTouchButtonImage = Instantiate(buttonTouchImageCube,hit.collider.transform.position + posCorrect*1,transform.rotation) as GameObject; 
				currentTouchButtonImage.transform.localScale = hit.collider.transform.localScale;
				if(CompName == "PlayButton"){
					textMainMenuPlay.transform.position = textMainMenuPlay.transform.position - textPosDelta;
				}else if(CompName == "MoreButton"){
					textMainMenuMore1.transform.position = textMainMenuMore1.transform.position - textPosDelta;
					textMainMenuMore2.transform.position = textMainMenuMore2.transform.position - textPosDelta;
				}else if(CompName == "settingsLanguage"){
					gameMenuGO = GameObject.Find("strLanguageNameGO");
					gameMenuGO.transform.position = gameMenuGO.transform.position - textPosDelta;
				}else if(CompName == "settingsClearProgress"){
					gameMenuGO = GameObject.Find("strClearProgressGO1");
					gameMenuGO.transform.position = gameMenuGO.transform.position - textPosDelta;
					gameMenuGO = GameObject.Find("strClearProgressGO2");
					gameMenuGO.transform.position = gameMenuGO.transform.position - textPosDelta;
				}else if(CompName == "SettingsQuestionButtonYep" || CompName == "SettingsQuestionExit" || CompName == "HelpButtonBuyYep" || CompName == "HelpButtonLaunchYep" || CompName == "RateAppYep" || CompName == "WorldButtonBuyYep2" || CompName == "WorldButtonBuyYep3"){
					gameMenuGO = GameObject.Find("SettingsQuestionTextYep");
					gameMenuGO.transform.position = gameMenuGO.transform.position - textPosDelta;
				}else if(CompName == "SettingsQuestionButtonNo" || CompName == "HelpButtonBuyNo" || CompName == "WorldButtonBuyNo" || CompName == "RateAppNever"){
					gameMenuGO = GameObject.Find("SettingsQuestionTextNo");
					gameMenuGO.transform.position = gameMenuGO.transform.position - textPosDelta;
				}else if(CompName == "RateAppLater"){
					gameMenuGO = GameObject.Find("SettingsQuestionTextLater");
					gameMenuGO.transform.position = gameMenuGO.transform.position - textPosDelta;
				}
			}else if(CompName == "InfoButton" || CompName == "SettingsButton" || CompName == "TwitterButton" || CompName == "FacebookButton"){
				ButtonClickSoundPlay();
				currentTouchButtonImage = Instantiate(buttonTouchImageBig,hit.collider.transform.position + posCorrect/4,transform.rotation) as GameObject; 
				currentTouchButton = Instantiate(buttonTouchCylinderBig,hit.collider.transform.position + posCorrect,transform.rotation) as GameObject; 
			}else if(CompName == "BackWorldButton" || CompName == "BackLevelButton" || CompName == "BackSettingsButton" || CompName == "BackWebViewButton" || CompName == "BuyGameButton"){
				ButtonClickSoundPlay();
				currentTouchButtonImage = Instantiate(buttonTouchImageBig,hit.collider.transform.position + posCorrect/4,transform.rotation) as GameObject; 
				currentTouchButton = Instantiate(buttonTouchCylinderBig,hit.collider.transform.position + posCorrect,transform.rotation) as GameObject; 
			}else if(CompName == "settingsMusicButton" || CompName == "settingsSoundButton" || CompName == "settingsVibroButton"){
				ButtonClickSoundPlay();
			}else{
				CompName = string.Empty;
			}
		}else{
			CompName = string.Empty;
		}
	}
	
	/// <summary>
	/// Aims a new ray at the release point; the action runs only if it hits a collider with the
	/// pressed name and no load is running, so sliding off a button cancels it. Afterwards, unless
	/// quitting, pressed labels move back and highlights are destroyed, and CompName is always
	/// cleared.
	/// </summary>
	void OnButtonTouchUp(){
		if(multiTouchOn){ 				
			foreach (Touch touch in Input.touches) { 
				if (touch.fingerId == touchFingerID) { 
					ray=Camera.main.ScreenPointToRay(touch.position); 
				} 
			} 
		}else{ 
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		}
		if(Physics.Raycast(ray,out hitUp, 100)){
			CompNameUp = hitUp.collider.name;
			if(CompName == CompNameUp && !loadOn) {
				if(CompName == "PauseButton" || CompName == "MenuPauseButton") {
					if(CameraMove.RocketOn) { 
						PauseViewOn();
					}
				}else if(CompName == "ReloadButton" || CompName == "MenuReloadButton") { 
					if(CameraMove.RocketOn) { 
						// GameMusicPlay.NewLevelLoad is set false for a reload and true for a
						// next-level load.
						loadOn = true;
						GameMusicPlay.NewLevelLoad = false;
						Application.LoadLevelAsync(Application.loadedLevelName);
					}
				}else if(CompName == "HelpButtonBuy"){
					// Without billing support the info dialog appears instead, and play is not
					// paused.
					if(InAppBilling.IsBillingSuported()){
						questionType = "help_buy";
						BuyWorldHelpPause();
					}else{
						questionType = "AndroidBillingNoSupport";
					}
					OnViewSettingsQuestion();
				}else if(CompName == "HelpButtonBuyYep") {
					BuyWorldHelp();
				}else if(CompName == "HelpButtonBuyNo") {
					BuyWorldHelpPauseEnd();
					OnDestroySettingsQuestion();
				}else if(CompName == "WorldButtonBuyYep2") {
					BuyWorldOpen(2f);
				}else if(CompName == "WorldButtonBuyYep3") {
					BuyWorldOpen(3f);
				}else if(CompName == "WorldButtonBuyNo") {
					OnDestroySettingsQuestion();
				}else if(CompName == "RateAppYep") {
					Debug.Log(CompName);
					OnDestroySettingsQuestion();
					// Yep and Never store 100500 under RateAppOff, which stops the prompt in
					// Start; the store review page chosen by DeviceName is then opened.
					PlayerPrefs.SetInt("RateAppOff", 100500);
					PlayerPrefs.Save();
					if(PlayerPrefs.GetString("DeviceName") == "iPad"){
						Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=YOUR_IPAD_APP_ID&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software");
					}else{
						Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?id=YOUR_IPHONE_APP_ID&onlyLatestVersion=true&pageNumber=0&sortOrdering=1&type=Purple+Software");
					}
				}else if(CompName == "RateAppLater") {
					Debug.Log(CompName);
					OnDestroySettingsQuestion();
					int LevelWinNeedCol = PlayerPrefs.GetInt("LevelWinNeed");
					// Later pushes the prompt 20 wins further, for example from 20 to 40.
					PlayerPrefs.SetInt("LevelWinNeed", LevelWinNeedCol+20);
					PlayerPrefs.Save();
				}else if(CompName == "RateAppNever") {
					Debug.Log(CompName);
					OnDestroySettingsQuestion();
					PlayerPrefs.SetInt("RateAppOff", 100500);
					PlayerPrefs.Save();
				}else if(CompName == "BuyButtonWorld2" || CompName == "BuyButtonWorld3") {
					Debug.Log(CompName);
					if(InAppBilling.IsBillingSuported()){
						if(CompName == "BuyButtonWorld2"){
							questionType = "world_buy_2";
						}else if(CompName == "BuyButtonWorld3"){
							questionType = "world_buy_3";
						}
					}else{
						questionType = "AndroidBillingNoSupport";
					}
					OnViewSettingsQuestion();
				}else if(CompName == "HelpButtonLaunchYep"){
					BuyWorldHelpPauseEnd();
					OnDestroySettingsQuestion();
					// Using help spends one charge; at 0 the button becomes HelpButtonBuy so the
					// next press offers a purchase. OnButtonHelpTouch is then sent to this
					// GameObject.
					int HelpCount = PlayerPrefs.GetInt("WorldHelpCount");
					HelpCount--;
					PlayerPrefs.SetInt("WorldHelpCount", HelpCount);
					PlayerPrefs.Save();
					helpLaunchCountGO.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("WorldHelpCount").ToString();
					if(HelpCount == 0){
						gameMenuGO = GameObject.Find("HelpButton");
						gameMenuGO.name = "HelpButtonBuy";
						gameMenuGO = null;
					}
					gameObject.SendMessage("OnButtonHelpTouch");
				}else if(CompName == "HelpButton" && CameraMove.RocketOn) { 
					// Counted platforms ask for confirmation first and pause; elsewhere the full
					// version sends OnButtonHelpTouch directly.
					if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.OSXEditor){
						questionType = "help_launch";
						BuyWorldHelpPause();
						OnViewSettingsQuestion();
					}else{
						if(PlayerPrefs.GetString("lightVersionOn") != "On"){
							gameObject.SendMessage("OnButtonHelpTouch");
						}
					}
				}else if(CompName == "MenuNextLevelButton") { 
					loadOn = true;
					// For __world3-level45 the scene is not cleared; NextLevelLoad then shows the
					// loading view and loads the outro.
					if(Application.loadedLevelName != "__world3-level45"){
						DestroyObjectsOnLoadScene();
					}
					RocketMove.rocketTextureNum = 0;
					GameMusicPlay.NewLevelLoad = true;
					RocketMove.loadResoursesOk_y = false;
					RocketMove.loadResoursesOk_o = false;
					RocketMove.loadResoursesOk_r = false;
					NextLevelLoad();
				}else if(CompName == "MenuChooseLevelButton") { 
					loadOn = true;
					DestroyObjectsOnLoadScene();
					// The first eight characters, such as __world2, select the matching level list
					// scene.
					string worldPrefix = Application.loadedLevelName.Substring(0, 8);
					switch (worldPrefix) {
					case "__world1":
						Application.LoadLevelAsync("__ChooseLevel1");
						break;
					case "__world2":
						Application.LoadLevelAsync("__ChooseLevel2");
						break;
					case "__world3":
						Application.LoadLevelAsync("__ChooseLevel3");
						break;
					case "__world4":
						Application.LoadLevelAsync("__ChooseLevel4");
						break;
					case "__world5":
						Application.LoadLevelAsync("__ChooseLevel5");
						break;
					}
				}else if(CompName == "MenuMainPageButton") { 
					loadOn = true;
					DestroyObjectsOnLoadScene();
					Application.LoadLevelAsync("__MainMenu");
				}else if(CompName == "PlayButton") { 
					textMainMenuPlay.transform.position = textMainMenuPlay.transform.position + textPosDelta;
					loadOn = true;
					DestroyObjectsOnLoadScene();
					if(PlayerPrefs.GetString("lightVersionOn") == "On"){
						Application.LoadLevelAsync("__ChooseLevel1");
					}else{
						Application.LoadLevelAsync("__ChooseWorld");
					}
				}else if(CompName == "settingsLanguage") { 
					ChangeGameLanguage();
				}else if(CompName == "settingsClearProgress") { 
					questionType = "settings_clear";
					OnViewSettingsQuestion();
				}else if(CompName == "SettingsQuestionButtonYep") { 
					OnClearProgressInPlayerPrefs();
					OnDestroySettingsQuestion();
				}else if(CompName == "SettingsQuestionButtonNo") { 
					OnDestroySettingsQuestion();
					if(questionType == "settings_quit"){
						exitAndroidKeyOn = false;
					}
				}else if(CompName == "MoreButton" || CompName == "BuyGameButton") { 
					// More and BuyGameButton both open the quit dialog.
					exitAndroidKeyOn = true;
					questionType = "settings_quit";
					OnViewSettingsQuestion();
				}else if(CompName == "SettingsQuestionExit") { 
					// Closes billing, freezes time and sets exitAndroidStopAll so the cleanup
					// after this chain is skipped, then quits.
					InAppBilling.Close();
					Time.timeScale = 0f;
					loadOn = true;
					exitAndroidStopAll = true;
					Debug.Log("ExitYep");
					Application.Quit();
				}else if(CompName == "FacebookButton") { 
					Application.OpenURL("http://news.example/Home/Facebook");
				}else if(CompName == "InfoButton") { 
					InfoViewInit();
				}else if(CompName == "SettingsButton") { 
					SettingsViewInit();
				}else if(CompName == "TwitterButton") { 
					Application.OpenURL("http://news.example/Home/Twitter");
				}else if(CompName == "BackWorldButton") { 
					loadOn = true;
					DestroyObjectsOnLoadScene();
					Application.LoadLevelAsync("__MainMenu");
				}else if(CompName == "BackLevelButton") { 
					loadOn = true;
					if(PlayerPrefs.GetString("lightVersionOn") == "On"){
						DestroyObjectsOnLoadScene();
						Application.LoadLevelAsync("__MainMenu");
					}else{
						// The full version shows the world loading view and loads __ChooseWorld
						// without calling DestroyObjectsOnLoadScene.
						GameObject LoadingWorldView = (GameObject)Resources.Load("LoadingWorldView");
						gameMenuGO = Instantiate(LoadingWorldView,new Vector3(0f, 4f, -2.168436f), transform.rotation) as GameObject;
						GameObject LoadingWorldAnimation = (GameObject)Resources.Load("LoadingWorldAnimation");
						gameMenuGO = Instantiate(LoadingWorldAnimation,new Vector3(sizeZ*deviceRatio/2 - 1.4f, 4.5f, -6.1f), transform.rotation) as GameObject;
						Application.LoadLevelAsync("__ChooseWorld");
					}
				}else if(CompName == "BackSettingsButton") { 
					SettingsViewDestroy();
				}else if(CompName == "BackWebViewButton") { 
					SettingsViewDestroy();
					if(Application.platform == RuntimePlatform.IPhonePlayer){
						GameObject.Find("GameCenter").SendMessage("OnWebBrowserClose");
					}
				}else if(CompName == "settingsMusicButton") { 
					// The Off image is flipped first, then the stored value: On becomes Off, and
					// anything else, including unset, becomes On.
					SettingsChangeStatusButton();
					if(PlayerPrefs.GetString("music") == "On"){
						PlayerPrefs.SetString("music", "Off");
					}else{
						PlayerPrefs.SetString("music", "On");
					}
				}else if(CompName == "settingsSoundButton") { 
					SettingsChangeStatusButton();
					if(PlayerPrefs.GetString("sound") == "On"){
						PlayerPrefs.SetString("sound", "Off");
					}else{
						PlayerPrefs.SetString("sound", "On");
					}
				}else if(CompName == "settingsVibroButton") { 
					SettingsChangeStatusButton();
					if(PlayerPrefs.GetString("vibro") == "On"){
						PlayerPrefs.SetString("vibro", "Off");
					}else{
						PlayerPrefs.SetString("vibro", "On");
					}
				}else if(CompName == "settingsOpenProgress") { 
				}
			}
		}
		// Undoes the touch-down label shift for the pressed button and destroys both highlight
		// objects.
		if(!exitAndroidStopAll){
			if(CompName == "PlayButton") { 
				textMainMenuPlay.transform.position = textMainMenuPlay.transform.position + textPosDelta;
			}else if(CompName == "MoreButton") { 
				textMainMenuMore1.transform.position = textMainMenuMore1.transform.position + textPosDelta;
				textMainMenuMore2.transform.position = textMainMenuMore2.transform.position + textPosDelta;
			}else if(CompName == "settingsLanguage") { 
				gameMenuGO = GameObject.Find("strLanguageNameGO");
				gameMenuGO.transform.position = gameMenuGO.transform.position + textPosDelta;
			}else if(CompName == "settingsClearProgress") { 
				gameMenuGO = GameObject.Find("strClearProgressGO1");
				gameMenuGO.transform.position = gameMenuGO.transform.position + textPosDelta;
				gameMenuGO = GameObject.Find("strClearProgressGO2");
				gameMenuGO.transform.position = gameMenuGO.transform.position + textPosDelta;
			}else if(CompName == "SettingsQuestionButtonYep" || CompName == "SettingsQuestionExit" || CompName == "HelpButtonBuyYep" || CompName == "HelpButtonLaunchYep" || CompName == "RateAppYep" || CompName == "WorldButtonBuyYep2" || CompName == "WorldButtonBuyYep3") {
				gameMenuGO = GameObject.Find("SettingsQuestionTextYep");
				gameMenuGO.transform.position = gameMenuGO.transform.position + textPosDelta;
			}else if(CompName == "SettingsQuestionButtonNo" || CompName == "HelpButtonBuyNo" || CompName == "WorldButtonBuyNo" || CompName == "RateAppNever") {
				gameMenuGO = GameObject.Find("SettingsQuestionTextNo");
				gameMenuGO.transform.position = gameMenuGO.transform.position + textPosDelta;
			}else if(CompName == "RateAppLater") {
				gameMenuGO = GameObject.Find("SettingsQuestionTextLater");
				gameMenuGO.transform.position = gameMenuGO.transform.position + textPosDelta;
			}else if(CompName == "MenuPauseButton" || CompName == "MenuReloadButton" || CompName == "MenuNextLevelButton") { 
				gameMenuGO = GameObject.Find (CompName+"Text");
				gameMenuGO.transform.position = gameMenuGO.transform.position + textPosDelta; 
			}else if(CompName == "MenuChooseLevelButton" || CompName == "MenuMainPageButton") { 
				gameMenuGO = GameObject.Find (CompName+"Text1");
				gameMenuGO.transform.position = gameMenuGO.transform.position + textPosDelta;
				gameMenuGO = GameObject.Find (CompName+"Text2");
				gameMenuGO.transform.position = gameMenuGO.transform.position + textPosDelta;
			}
			Destroy(currentTouchButton);
			Destroy(currentTouchButtonImage);
		}
		// An empty name marks no press in progress, which lets the multi-touch path accept the
		// next one.
		CompName = string.Empty;
	}
}
