/*
 * Runs a chain of three logo scenes, holding each for a timed delay before loading the next
 * asynchronously and ending at "__MainMenu". Only in "__LogoSyladex" does Start pick a device
 * profile and aspect ratio, reset PlayerPrefs to defaults when their completion marker is absent,
 * and choose a language. Every logo scene then resizes its background plane from the ratio read
 * back out of PlayerPrefs. "__LogoGame" also moves its "Loading" object using that same ratio. The
 * ratio used is the one stored at the last reset, not necessarily the one computed in this run.
 */
using UnityEngine;
 
public class StartUp : MonoBehaviour {
    /// <summary>
    /// Seconds left before the next scene loads. Update lowers it each frame by the frame time.
    /// </summary>
    private float timeToClose;
    private string level;
    private string currentDevice;
    private int currentDeviceNumber;
	private bool multiTouchOn;
	private bool lightVersionOn;
	private float deviceResolution;
	/// <summary>
	/// Set once a load has started so that Update, which keeps running after the timer expires,
	/// does not call LoadLevelAsync again on later frames.
	/// </summary>
	public bool loadOn;
	private GameObject currentGO;
 
    void Start () {
		// Collects, waits for finalizers, then collects again, so objects released by finalizers
		// during the wait are reclaimed by the second pass.
		System.GC.Collect();
        System.GC.WaitForPendingFinalizers();
        System.GC.Collect();
		level  = Application.loadedLevelName;
		loadOn = false;
		// Only the first logo scene configures the device and PlayerPrefs; the other two scenes
		// just set their delay.
		if (level == "__LogoSyladex") {
			timeToClose        = 1.0f;
			currentDeviceNumber = 2;
			currentDevice = "iPhone";
			multiTouchOn=false;
			lightVersionOn=false;
			if(iPhoneSettings.generation == iPhoneGeneration.iPad2Gen){	
				QualitySettings.antiAliasing=0;
			}
			else{
				QualitySettings.antiAliasing=0;
			}			
			// With the fixed profile above (number 2, "iPhone"), the second branch is taken and
			// the ratio is 480/320 = 1.5.
			if(currentDeviceNumber==1 && currentDevice=="iPad"){
				deviceResolution=1024.0f/768.0f;
			}
			else if(currentDeviceNumber==2 && currentDevice=="iPhone"){
				deviceResolution=480.0f/320.0f;
			}
			else if(currentDeviceNumber==3 && currentDevice=="htc800"){
				deviceResolution=800.0f/480.0f;
			}
			else if(currentDeviceNumber==4 && currentDevice=="htc960"){
				deviceResolution=960.0f/540.0f;
			}
			else{
				deviceResolution=480.0f/320.0f;
			}	
			// On Android the profile ratio is replaced by the real screen's long side over its
			// short side, capped at 2. For example, 1280x720 gives 1.777…, while 2960x1440 gives
			// 2.055 and is clamped to 2.0.
			if(Application.platform==RuntimePlatform.Android){ 
				float widthPlayerScreen = Screen.width;
				float heightPlayerScreen = Screen.height;
				if(widthPlayerScreen>heightPlayerScreen){
					deviceResolution=widthPlayerScreen/heightPlayerScreen;
				}
				else{
					deviceResolution=heightPlayerScreen/widthPlayerScreen;
				}
				if(deviceResolution>2.0f)deviceResolution=2.0f;
			}
			if(currentDevice=="iPhone" || currentDevice=="iPad"){		
				iPhoneKeyboard.autorotateToPortrait              = false;
				iPhoneKeyboard.autorotateToPortraitUpsideDown    = false;
				iPhoneKeyboard.autorotateToLandscapeLeft         = false;
				iPhoneKeyboard.autorotateToLandscapeRight        = false;
			}			
			if(multiTouchOn){
				Input.multiTouchEnabled=true;
			}
			else{
				Input.multiTouchEnabled=false;
			}
			// Must run before InitLocalizationTexts, which reads "autoLocalization", a key this
			// reset writes as "On".
			InitPlayerPrefs();
			InitLocalizationTexts();
		}		
		else if (level == "__LogoSelretor") {
			timeToClose=1.0f;
		}	
        else if (level == "__LogoGame") {
			timeToClose=3.0f;
		}
		// Runs in every scene and reads the ratio back from PlayerPrefs. In "__LogoSyladex" it
		// therefore sees any value InitPlayerPrefs has just stored.
		PortationForCurrentDevice();
    }
 
    void  Update () {
        // Example: in "__LogoGame" the timer starts at 3 seconds, and on the first frame it is no
        // longer positive, "__MainMenu" is loaded once.
        if(timeToClose>0.0f){
			timeToClose-=Time.deltaTime;
		}
		else{
			if(!loadOn){
				if(level=="__LogoSyladex"){
					loadOn=true;
					Application.LoadLevelAsync("__LogoSelretor");
				}
				else if(level=="__LogoSelretor"){
					loadOn=true;
					Application.LoadLevelAsync("__LogoGame");
				}
				else if(level=="__LogoGame"){
					loadOn=true;
					Application.LoadLevelAsync("__MainMenu");
				}
			}	
		}
    }
 
    /// <summary>
    /// Resets everything when "initPrefs" is not "Yes" or "PlayerPrefsOkFull" is not 100. Because
    /// the second marker is written last, a reset cut off partway through is repeated on the next
    /// launch.
    /// </summary>
    void InitPlayerPrefs() {
        if (PlayerPrefs.GetString("initPrefs") != "Yes" || PlayerPrefs.GetFloat("PlayerPrefsOkFull")!=100.0f) {
            // Any saved progress is wiped before the defaults are written.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("initPrefs", "Yes");
            PlayerPrefs.SetString("LoadLevelName", "None");
            PlayerPrefs.SetString("sound", "On");
            PlayerPrefs.SetString("music", "On");
            PlayerPrefs.SetString("vibro", "Off");		
            if(Application.platform==RuntimePlatform.IPhonePlayer){
            }
            PlayerPrefs.SetString("firstLaunchApp", "Off");
            PlayerPrefs.SetString("autoLocalization", "On");
            PlayerPrefs.SetString("systemLanguage", "English");
			PlayerPrefs.SetInt("progressReloadCounter", 0);
			PlayerPrefs.SetInt("progressOpenCounter", 0);
			PlayerPrefs.SetString("outroViewCredits", "Off");
			if(multiTouchOn){
			    PlayerPrefs.SetString("multiTouchOn", "On");
			}
			else{
				PlayerPrefs.SetString("multiTouchOn", "Off");
			}
			if(lightVersionOn){
			    PlayerPrefs.SetString("lightVersionOn", "On");
			}
			else{
				PlayerPrefs.SetString("lightVersionOn", "Off");
			}
			PlayerPrefs.SetInt("worldHelp1", 0);
			PlayerPrefs.SetInt("worldHelp2", 0);
			PlayerPrefs.SetInt("worldHelp3", 0);
			PlayerPrefs.SetInt("worldHelp4", 0);
			PlayerPrefs.SetInt("worldHelp5", 0);
			// Only world 1 starts open. The star thresholds written next rise by 100 per world,
			// from 0 to 400.
			PlayerPrefs.SetInt("worldOpen1", 1);
			PlayerPrefs.SetInt("worldOpen2", 0);
			PlayerPrefs.SetInt("worldOpen3", 0);
			PlayerPrefs.SetInt("worldOpen4", 0);
			PlayerPrefs.SetInt("worldOpen5", 0);
			PlayerPrefs.SetInt("worldOpenStars1", 0);
			PlayerPrefs.SetInt("worldOpenStars2", 100);
			PlayerPrefs.SetInt("worldOpenStars3", 200);
			PlayerPrefs.SetInt("worldOpenStars4", 300);
			PlayerPrefs.SetInt("worldOpenStars5", 400);
			PlayerPrefs.SetInt("allStars", 0);
			PlayerPrefs.SetInt("worldStars1", 0);
			PlayerPrefs.SetInt("worldStars2", 0);
			PlayerPrefs.SetInt("worldStars3", 0);
			PlayerPrefs.SetInt("worldStars4", 0);
			PlayerPrefs.SetInt("worldStars5", 0);
		    PlayerPrefs.SetFloat("AllScorePoints", 0.0f);
			PlayerPrefs.SetInt("WorldHelpCount", 5);	
			PlayerPrefs.SetFloat("WorldBuyOpen", 0);
			PlayerPrefs.SetInt("LevelWinCol", 0);
			PlayerPrefs.SetInt("LevelWinNeed", 20);			
			PlayerPrefs.SetInt("RateAppOff", 0);			
			int worldNumber;
			float levelCount;
			levelCount = 75.0f;
			float worldCount = 5.0f;
			// Writes 75 levels for each of the 5 worlds; worlds 4 and 5 keep the 75 left in
			// levelCount. Keys look like "__world2-level1" and "__world2-level1Points". Level 1 of
			// each world gets 2 and the rest get 0, for 375 levels and 750 keys in total.
			for(worldNumber=0; worldNumber<worldCount; worldNumber++){
			    switch(worldNumber){ 
				    case 0: 
						levelCount = 75.0f;
					break;
					case 1: 
						levelCount = 75.0f;
					break;
					case 2: 
						levelCount = 75.0f;
					break;
				}			
				for(float levelNumber=0.0f; levelNumber<levelCount; levelNumber++){	
				    if(levelNumber==0){
						PlayerPrefs.SetInt("__world" + (worldNumber+1).ToString() + "-level" + (levelNumber+1.0f).ToString(), 2);
					}
					else{
						PlayerPrefs.SetInt("__world" + (worldNumber+1).ToString() + "-level" + (levelNumber+1.0f).ToString(), 0);
					}
					PlayerPrefs.SetFloat("__world" + (worldNumber+1).ToString() + "-level" + (levelNumber+1.0f).ToString() + "Points", 0.0f);
				}				
			}	
			// Stored here and read by PortationForCurrentDevice, so this value drives background
			// sizing until the next reset.
			PlayerPrefs.SetFloat("DeviceResolutionRatio",deviceResolution);
			PlayerPrefs.SetFloat("DeviceResolutionSizeZ",10.0f);
			PlayerPrefs.SetString("DeviceName",currentDevice);	
			if(currentDevice=="iPad"){
				PlayerPrefs.SetString("ResizeGameHud","Yes");	
			}
			else{
				PlayerPrefs.SetString("ResizeGameHud","No");		
			}
			// Uses the same profile test as Start. The iPhone profile, and the fallback, give 2.7
			// and 14.5.
			if(currentDeviceNumber==1 && currentDevice=="iPad"){
				PlayerPrefs.SetFloat("RocketDistanceX",2.5f);	
				PlayerPrefs.SetFloat("WorldDistanceX",13.5f);					
			}
			else if(currentDeviceNumber==2 && currentDevice=="iPhone"){
				PlayerPrefs.SetFloat("RocketDistanceX",2.7f);	
				PlayerPrefs.SetFloat("WorldDistanceX",14.5f);	
			}
			else if(currentDeviceNumber==3 && currentDevice=="htc800"){
				PlayerPrefs.SetFloat("RocketDistanceX",3.0f);	
				PlayerPrefs.SetFloat("WorldDistanceX",15.8f);	
			}
			else if(currentDeviceNumber==4 && currentDevice=="htc960"){
				PlayerPrefs.SetFloat("RocketDistanceX",3.2f);	
				PlayerPrefs.SetFloat("WorldDistanceX",16.4f);	
			}
			else{
				PlayerPrefs.SetFloat("RocketDistanceX",2.7f);	
				PlayerPrefs.SetFloat("WorldDistanceX",14.5f);	
			}		
			// Written after all other defaults so its presence shows the reset finished.
			PlayerPrefs.SetFloat("PlayerPrefsOkFull",100.0f);
	     	PlayerPrefs.Save();
        }
    }	
	/// <summary>
	/// When "autoLocalization" is "On", compares the system language's enum name against seven
	/// languages and falls back to "English". This overwrites "systemLanguage" on every start of
	/// the first scene.
	/// </summary>
	void InitLocalizationTexts() {
		if(PlayerPrefs.GetString("autoLocalization")=="On"){
			string systemLanguage = Application.systemLanguage.ToString();
			if(systemLanguage==SystemLanguage.Russian.ToString()){
		        PlayerPrefs.SetString("systemLanguage", "Russian");
	        }
		    else if(systemLanguage==SystemLanguage.Czech.ToString()){
		        PlayerPrefs.SetString("systemLanguage", "Czech");
	        }	
		    else if(systemLanguage==SystemLanguage.Polish.ToString()){
		        PlayerPrefs.SetString("systemLanguage", "Polish");
	        }	
			else if(systemLanguage==SystemLanguage.Spanish.ToString()){
		        PlayerPrefs.SetString("systemLanguage", "Spanish");
	        }	
			else if(systemLanguage==SystemLanguage.German.ToString()){
		        PlayerPrefs.SetString("systemLanguage", "German");
	        }
			else if(systemLanguage==SystemLanguage.Italian.ToString()){
		        PlayerPrefs.SetString("systemLanguage", "Italian");
	        }
			else if(systemLanguage==SystemLanguage.French.ToString()){
		        PlayerPrefs.SetString("systemLanguage", "French");
	        }			
	        else{
		        PlayerPrefs.SetString("systemLanguage", "English");
	        }
		}
    }	
	/// <summary>
	/// The first two scenes set the "bgPlane" x scale to its z scale times 4/3 whenever a nonzero
	/// ratio is stored, whatever that ratio is. For example, z = 10 gives x ≈ 13.33.
	/// </summary>
	void PortationForCurrentDevice() {
		if(level == "__LogoSyladex") {
			currentGO = GameObject.Find("bgPlane");
			float deviceResolutionRatio  = 0;
			deviceResolutionRatio        = PlayerPrefs.GetFloat("DeviceResolutionRatio");
			if(currentGO && deviceResolutionRatio!=0) {
				currentGO.transform.localScale = new Vector3(currentGO.transform.localScale.z*4.0f/3.0f,
				currentGO.transform.localScale.y, currentGO.transform.localScale.z); 				
			}
		}
	    else if(level == "__LogoSelretor") {
			currentGO = GameObject.Find("bgPlane");
			float deviceResolutionRatio  = 0;
			deviceResolutionRatio        = PlayerPrefs.GetFloat("DeviceResolutionRatio");
			if(currentGO && deviceResolutionRatio!=0) {
				currentGO.transform.localScale = new Vector3(currentGO.transform.localScale.z*4.0f/3.0f,
				currentGO.transform.localScale.y, currentGO.transform.localScale.z); 				
			}
		}
		else if(level == "__LogoGame") {
			currentGO = GameObject.Find("bgPlane");
			float deviceResolutionRatio  = 0;
			deviceResolutionRatio        = PlayerPrefs.GetFloat("DeviceResolutionRatio");
			if(currentGO && deviceResolutionRatio!=0) {
				// Uses 16/9 unless the stored ratio is wider. With z = 10, a ratio of 1.5 gives x
				// ≈ 17.78, while a ratio of 2.0 gives x = 20.
				float bgDevRatio             = 16.0f/9.0f;
				if(deviceResolutionRatio>bgDevRatio){
					bgDevRatio=deviceResolutionRatio;
				}
				currentGO.transform.localScale = new Vector3(currentGO.transform.localScale.z*bgDevRatio ,
				currentGO.transform.localScale.y, currentGO.transform.localScale.z); 				
			}
			// The x position becomes sizeZ × ratio / 2 − 1.2; for example, 10 × 1.5 / 2 − 1.2 =
			// 6.3. If "DeviceResolutionSizeZ" is stored as 0, the existing x is kept.
			currentGO = GameObject.Find("Loading");
			if(currentGO && deviceResolutionRatio!=0) {	
				float deviceResolutionSizeZ  = 0;
				deviceResolutionSizeZ        = PlayerPrefs.GetFloat("DeviceResolutionSizeZ");
				Vector3 position = currentGO.transform.position;	
				float posX=position.x; 
				if(deviceResolutionSizeZ!=0) {
				    posX = (deviceResolutionSizeZ*deviceResolutionRatio)/2.0f-1.2f;
				}
				currentGO.transform.position     = new Vector3(posX, currentGO.transform.position.y, currentGO.transform.position.z);
	        }
	    }		
	}
}
