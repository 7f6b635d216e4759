/*
 * Plays sprite-sheet animations by moving a material's texture offset across a grid of tiles.
 * Start picks the grid size and frame rate from the scene name, the object's name or tag, and the
 * device stored in PlayerPrefs. Start also does the one-time setup for explosion objects: sounds,
 * light messages, particles and an under-light. Update reruns the same scene, name and tag tests
 * to choose a mode: a scrolling menu background, a looping sprite, a one-shot explosion that
 * destroys itself, or a rocket flame that waits for OnRocketStartMove. AnimationStep is the shared
 * grid stepper and records curFrame for the explosion's end test.
 */
using UnityEngine;

public class PNGAnimation : MonoBehaviour {
	public float framesPerSecond;
	public float curFramesPerSecond;
	public float curFrame;
	public int uvAnimationTileX;
	public int uvAnimationTileY;
	private Vector2 uvOffset = Vector2.zero;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	public int index;
	public int indexTest;
	public float indexDelta;
	private float uIndex;
	private float vIndex;
    private Vector2 size;
    private Vector2 offset;
	public float sizeKoef;
	private string level;
    public bool bonusActiveMiddleOn;
	private bool sendMessageOk;
	private bool startTimeDeltaSet;
	public float startTimeDelta;
	public float curTimeDelta;
	private bool rocketLightResize;
	public float rocketResizeCounter;
	public int materialIndex;
	public GameObject particleBoom;
	public GameObject particleBoomStar;
	public GameObject underLight;
	public GameObject underShadow;
	public GameObject currentGO;
    public GameObject boomWhiteScreen;
	private bool iPadEnabledBool;
	private bool iPhone4EnabledBool;
	public bool rocketStartMove;
	public bool underLightEnabled;

	void Start () {
		
		// The device flags depend only on the stored "DeviceName" string and the screen size. They
		// gate the extra explosion effects below and the larger iPad tile counts for the menu.
		if(PlayerPrefs.GetString( "DeviceName" ) == "iPad"){
			iPadEnabledBool = true;
		}
		else{
			iPadEnabledBool = false;
		}
		
		// An iPhone counts as the higher-resolution kind when either screen side is over 500
		// pixels.
		if((PlayerPrefs.GetString( "DeviceName" ) == "iPhone") && ((Screen.width > 500) || (Screen.height > 500))){
			iPhone4EnabledBool = true;
		}
		else{
			iPhone4EnabledBool = false;
		}
		
        // Resetting here gives each spawned instance a fresh start-time capture in AnimationStep
        // and a cleared half-way flag for the explosion.
        index = 0;
		curFrame = 0;
        startTimeDelta = 0;
		indexDelta = 0;
        rocketResizeCounter = 0;
		startTimeDeltaSet = false;
		rocketLightResize = false;
		sendMessageOk = false;
		rocketStartMove = false;
		underLightEnabled = false;
        bonusActiveMiddleOn = false;
		level = Application.loadedLevelName;
		// Here the tile count is a scroll step count, not a grid. Update moves the offset by
		// 1/uvAnimationTileX per frame index. For example, 2000 tiles at 90 fps scroll 0.045
		// texture widths per second, one full cycle every 22.2 s. Larger iPad counts scroll more
		// slowly. Names not listed keep their Inspector values.
		if(( level == "__MainMenu" || level == "__ChooseWorld") && tag != "loadingAnimation"){
			if(tag != "loadingAnimation"){
				curFramesPerSecond = 10;
				if( name == "bgPlane" ){
					uvAnimationTileX = 2000;
					uvAnimationTileY = 1;
					framesPerSecond = 90;
					if(iPadEnabledBool){
						uvAnimationTileX = 3000;
					}
				}
				else if( name == "bgPlane2" ){
					uvAnimationTileX = 1700;
					uvAnimationTileY = 1;
					framesPerSecond = 90;
					if(iPadEnabledBool){
						uvAnimationTileX = 2550;
					}
				}
				
				if( name == "bgPlane3" ){
					uvAnimationTileX = 1400;
					uvAnimationTileY = 1;
					framesPerSecond = 90;
					if(iPadEnabledBool){
						uvAnimationTileX = 2100;
					}
				}
				
				if( name == "bgPlane4" ){
					uvAnimationTileX = 1000;
					uvAnimationTileY = 1;
					framesPerSecond = 90;
					if(iPadEnabledBool){
						uvAnimationTileX = 1700;
					}
				}

				if( name == "bgPlane5" ){
					uvAnimationTileX = 3000;
					uvAnimationTileY = 1;
					framesPerSecond = 90;
					if(iPadEnabledBool){
						uvAnimationTileX = 4500;
					}
				}

				if( name == "bgPlane6" ){
					uvAnimationTileX = 2000;
					uvAnimationTileY = 1;
					framesPerSecond = 90;
					if(iPadEnabledBool){
						uvAnimationTileX = 3000;
					}
				}
				
			}
		}
		else if( level == "__LogoGame" || tag == "loadingAnimation"){
			uvAnimationTileX = 5;
			uvAnimationTileY = 2;
			framesPerSecond = 30;
		}
		else if(name == "RocketFire"){
			uvAnimationTileX = 4;
			uvAnimationTileY = 4;
			framesPerSecond = 15;
			renderer.enabled = false;
			sizeKoef = 0.4f;
		}
		else if(name == "Bonus"){
			uvAnimationTileX = 6;
			uvAnimationTileY = 6;
			framesPerSecond = 20;
		}
		else if(name == "Splinters" || name == "ReflectorAnim"){
			uvAnimationTileX = 10;
			uvAnimationTileY = 1;
			framesPerSecond = 20;
		}
		else if(name == "ZippoAnimated"){
			uvAnimationTileX = 10;
			uvAnimationTileY = 1;
			framesPerSecond = 20;
		}
		else if(tag == "rocketSparcle"){
			uvAnimationTileX = 12;
			uvAnimationTileY = 1;
			framesPerSecond = 20;
		}
		else if(tag == "BonusActive"){
			// These explosions announce themselves once. The barrel variant plays a different
			// sound. The spotlight is moved over the explosion in x and z, keeping its own height,
			// before it is told to light up.
			if( name == "BonusBoom(Clone)" || name == "BonusBoom2(Clone)" || name == "BonusBoom3(Clone)" || name == "BonusBoom6(Clone)" || name == "BonusBoom7(Clone)" || name == "BonusBoom8(Clone)"){
				if(name == "BonusBoom(Clone)"){
					GameObject.Find("bgPlane").SendMessage("PlaySoundOneShot", "barellBoom");
				}
				else{
					GameObject.Find("bgPlane").SendMessage("PlaySoundOneShot", "rocketBoom");
				}
				GameObject.Find("__Directional light").SendMessage("OnBoom");
				GameObject currentSpotLight = GameObject.Find("__Spotlight");
				currentSpotLight.transform.position = new Vector3(transform.position.x, currentSpotLight.transform.position.y, transform.position.z);
				currentSpotLight.SendMessage("OnBoomLight");
				// The white flash appears only for the barrel explosion, and only on the flagged
				// devices.
				if(name == "BonusBoom(Clone)"){
					if(iPadEnabledBool || iPhone4EnabledBool){
						if(boomWhiteScreen){
							currentGO = (GameObject)Instantiate(boomWhiteScreen, new Vector3(0f, 3f,-2.168436f), new Quaternion(0, 0, 0, 1));
							currentGO.name = "boomWhiteScreen";
                        }
					}
				}
			}


			// For now sizeKoef scales the spawned under-light to 1.2 times this object's size. It
			// is replaced by 0.94 at the end of Start for the per-frame shrink in Update.
			sizeKoef = 1.2f;
			if(iPadEnabledBool || iPhone4EnabledBool){
				// Particles spawn only on the flagged devices, 1.8 units below the object. The
				// star burst is skipped on a first-generation iPad.
				if( particleBoom != null && name != "BonusActive(Clone)"){
					currentGO = (GameObject)Instantiate(particleBoom, new Vector3( transform.position.x, transform.position.y - 1.8f, transform.position.z), transform.rotation);
					if(!iPadEnabledBool || iPhoneSettings.generation != iPhoneGeneration.iPad1Gen){
						if(particleBoomStar){
							currentGO = (GameObject)Instantiate(particleBoomStar, new Vector3( transform.position.x, transform.position.y - 1.8f, transform.position.z), transform.rotation);
						}
					}
				}
			}



			// The under-light is the last object assigned to currentGO, so Update's shrinking acts
			// on it. Parenting it to this object removes it when this explosion destroys itself.
			currentGO = (GameObject)Instantiate(underLight, new Vector3( transform.position.x, transform.position.y - 1.8f, transform.position.z), transform.rotation);
			currentGO.transform.localScale = new Vector3(transform.localScale.x * sizeKoef, currentGO.transform.localScale.y, transform.localScale.z * sizeKoef );
			currentGO.transform.parent = transform;
			uvAnimationTileY = 1;
			framesPerSecond = 15;
			if(name == "BonusBoom2(Clone)"){
				uvAnimationTileX = 15;
			}
			else if(name == "BonusBoom3(Clone)"){
				uvAnimationTileX = 17;
			}
			else if(name == "BonusBoom(Clone)"){
				uvAnimationTileX = 4;
				uvAnimationTileY = 4;
				framesPerSecond = 20;
			}

			else if(name == "BonusBoom6(Clone)" || name == "BonusBoom7(Clone)" || name == "BonusBoom8(Clone)"){
				uvAnimationTileX = 4;
				uvAnimationTileY = 4;
				framesPerSecond = 20;
			}
			else{
				uvAnimationTileX = 10;
				framesPerSecond = 20;
			}
			sizeKoef = 0.94f;
		}

		// The scale selects one tile; a 4x4 grid gives (0.25, 0.25). In menus, Update overrides it
		// with (1, 1) every frame.
		size = new Vector2( 1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		renderer.material.SetTextureScale( "_MainTex", size);
	}
	void Update () {
		if(( level == "__MainMenu" || level == "__ChooseWorld") && tag != "loadingAnimation"){
			if(tag != "loadingAnimation"){
				if(curFramesPerSecond < framesPerSecond){
					curFramesPerSecond += 1;
				}
				else{
					curFramesPerSecond = framesPerSecond;
				}
				// The index wraps at uvAnimationTileX, so vIndex is always 0 and only the x offset
				// moves. With 2000 tiles at 90 fps and Time.time 30, index is 2700 % 2000 = 700,
				// giving an offset x of 0.35.
				index = (int)( Time.time * framesPerSecond );
				index = index % uvAnimationTileX;
				size = new Vector2(1.0f / uvAnimationTileX , 1);
				uIndex = index % uvAnimationTileX;
				vIndex = index / uvAnimationTileX;
				offset = new Vector2(uIndex * size.x ,- 1 * vIndex * size.y);
				// Pins the vertical offset for this one plane in the main menu.
				if( name == "bgPlane4" && level == "__MainMenu"){
					offset = new Vector2( offset.x, 0.99f);
				}
				renderer.material.SetTextureOffset( "_MainTex", offset);
				renderer.material.SetTextureScale( "_MainTex", new Vector2( 1.0f, 1.0f));
			}
			
		}
		else 
		if( level == "__LogoGame" || name == "Bonus" || tag == "rocketSparcle" || tag == "loadingAnimation" || name == "Splinters" || name == "ReflectorAnim" || name == "ZippoAnimated"){
			// Looping modes: the index wraps over the whole grid, so these objects animate
			// forever.
			AnimationStep();
			if(name == "Bonus"){
				// Bonus gets a random time shift in [0, 1] seconds after its first step, so
				// several Bonus objects don't animate in lockstep. It is drawn again only while it
				// is exactly 0.
				if(indexDelta == 0){
					indexDelta = Random.value;
				}
			}

		}
		else if(tag == "BonusActive"){
			// The test uses curFrame from the previous step. For a 4x4 grid the last frame is 15
			// and half-way is 16 / 2 = 8.
			if(curFrame != uvAnimationTileX * uvAnimationTileY - 1){
				AnimationStep();
				// Shrinks the under-light's x and z by 6% per rendered frame, so how fast it
				// shrinks depends on the frame rate.
				currentGO.transform.localScale = new Vector3(currentGO.transform.localScale.x * sizeKoef, currentGO.transform.localScale.y, currentGO.transform.localScale.z * sizeKoef );
                // Once past half-way, a later frame at or below 8 means the index wrapped past the
                // last frame without landing on it, so the object is destroyed then too.
                if(curFrame > uvAnimationTileX * uvAnimationTileY / 2){
                    bonusActiveMiddleOn = true;
                }
                else if(bonusActiveMiddleOn){
                    Destroy (gameObject);
                }
			}
			else{
				Destroy (gameObject);
			}
		}
		else if(rocketStartMove){
			// Until the rocket starts, framesPerSecond is held at 1 and no step runs, so the tile
			// stays where Start left it.
			framesPerSecond = 20;
			AnimationStep();
		}
		else{
			framesPerSecond = 1;
		}
	}
	void AnimationStep(){
		if(!startTimeDeltaSet){
			startTimeDeltaSet = true;
			startTimeDelta = Time.time;
		}
		// Time counts from the first call, so each instance starts on tile 0, shifted by
		// indexDelta. Example: 4x4 at 20 fps after 0.9 s gives index 18 % 16 = 2, uIndex 2, and
		// vIndex 0 by integer division.
		index = (int)( (Time.time - startTimeDelta + indexDelta) * framesPerSecond );
		index = index % (uvAnimationTileX * uvAnimationTileY);
		size = new Vector2( 1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		uIndex = index % uvAnimationTileX;
		vIndex = index / uvAnimationTileX;
		// Rows are counted down from the top, since UV v grows upward. Row 0 sits at 1 - size.y,
		// so the example above gets offset (0.5, 0.75).
		offset = new Vector2( uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		curFrame = index;//for Bonus animation end
		renderer.material.SetTextureOffset( "_MainTex", offset);
	}

	void OnTriggerEnter(Collider other){
		// Only the barrel explosion acts, once a rocket has launched; sendMessageOk is never set,
		// so every Player contact passes the check.
		if(RocketMove.firstLaunchOn){
			if(name == "BonusBoom(Clone)" && tag == "BonusActive" && !sendMessageOk && other.gameObject.CompareTag("Player")){
				
				// The rocket's sparkle child, if it has one, is told to end before the rocket
				// itself gets OnSparcleFireEnd.
				Transform rocketSparcle = other.transform.FindChild("RocketSparcle(Clone)");
				if(rocketSparcle){
					rocketSparcle.SendMessage("OnDestroy");
				}
				other.gameObject.SendMessage("OnSparcleFireEnd");
			}
		}
	}
	/// <summary>
	/// Sets the flag that moves Update into the 20 fps rocket branch and shows the renderer hidden
	/// in Start. Further calls change nothing.
	/// </summary>
	void OnRocketStartMove(){
		if(!rocketStartMove){
			rocketStartMove = true;
		}
		if(!renderer.enabled){
			renderer.enabled = true;
		}
	}
}
