/*
 * Drives the player's weapons and on-screen interface in a Unity first-person shooter. Start
 * resets static state, loads HUD textures and sizes the layout from the screen height, and OnGUI
 * then draws the HUD, game-over screen, health bar and either the gameplay controls or the pause
 * menu. A held fire input in DrawGamePlayGUI starts the CameraJerk coroutine, which plays the
 * weapon's animation and sound, spends ammo, calls checkHit and calls ReloadWeapon when a clip
 * runs out. checkHit casts a ray from the screen centre into the shared hit field and dispatches
 * on the collider's tag to impact effects, pickups or the enemy and tank handlers, which all read
 * that field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlayerFire : MonoBehaviour 
{
	public GameObject prefebFireEffect;
	
	public GameObject prefebMetal;
	
	public GameObject prefebWood;
	
	public GameObject prefebTerrain;
	
	public GameObject rlRocket;
	
	public GameObject prefebRLPartical;
	
	public GameObject gunFireFlamePos;
	
	public GameObject gunFireFlame;
	
	/// <summary>
	/// Holds the most recent rocket spawned by CameraJerk; each rocket shot overwrites it.
	/// </summary>
	private GameObject prefebRL;
	
	public GameObject prefabExplosion;
	
	public GameObject enemyRegdollPrefab;
				
	public GameObject enemyFirePos;
	
	public GameObject zombie; 
	
	public GameObject JoystickBG;
	
	public GameObject JoystickGameObj;
	
	public GameObject touchPad;
	
	public GameObject metalEffect;
	
	public GameObject concreteEffect;
	
	public GameObject dirtEffect;
	
	public GameObject watereffect;
	
	public GameObject oiltankeffect;
	
	public GameObject bloodEffect;
	
	public GameObject brokenWall1;
	
	public GameObject brokenWall2;
	
	public GameObject brokenWall3;
	
	public GameObject wall1;
	
	public GameObject wall2;
	
	public GameObject wall3;
	
	public GameObject prefabBuildingFire;
	
	public GameObject prefabBuildingSmoke;
	
	public GameObject wall1Effect;
	
	public GameObject drums1;
	
	public Texture leveltexture;
	
	public GameObject wall2Effect;	
		
	public GameObject drums2;
	
	public GameObject wall3Effect;
	
	public GameObject drums3;
	
	public GameObject rocket;
	
	public GameObject[] level;
	
	public GameObject damageGO;

	/// <summary>
	/// Static kill counter shown in the HUD; Start zeroes it because static fields keep their
	/// values when the scene is reloaded. Within this class only HitStaticEnemyRifle increments it,
	/// so the StaticEnemyRifle and PatrolEnemy tags are counted.
	/// </summary>
	public static int count;

	private Vector2 touchDeltaPosition;
	
	public object y;
	
	public object x;
	
	public float speed = 0.8f;

	/// <summary>
	/// Scratch value for the hit handlers: TryGetValue writes the stored count into it, it is
	/// decremented and written back, and it is set back to 2 after a kill.
	/// </summary>
	public int enemyPower = 2;

	/// <summary>
	/// Maps each enemy collider to its remaining hits. A collider with no entry starts at 2, so the
	/// first hit stores 1 and the second stores 0 and kills.
	/// </summary>
	private Dictionary<Collider, int> enemyPowers = new Dictionary<Collider, int>();

	/// <summary>
	/// Rounds left in the machine-gun clip; ReloadWeapon refills it to 30.
	/// </summary>
	public int playerGunBurst = 30;
	
	/// <summary>
	/// Rounds left in the TT clip; ReloadWeapon refills it to 8, and the HUD shows the reserve as
	/// infinite.
	/// </summary>
	public int DplayerGunBurst = 8;
	
	/// <summary>
	/// Rocket loaded in the launcher, either 1 or 0; ReloadWeapon sets it back to 1.
	/// </summary>
	public int rlGunBurst = 1;

	/// <summary>
	/// Time.time after which the machine gun may fire, switch in or toggle the scope again.
	/// ReloadWeapon truncates it to whole seconds, so a reload at 12.7 s stores 16 and the lockout
	/// lasts 3.3 s.
	/// </summary>
	public int timeReload;
	
	public int DtimeReload;
	
	/// <summary>
	/// Earliest time for the next rocket shot or empty click; the rocket launcher sets it one
	/// second ahead.
	/// </summary>
	public float DFireTime;
	
	/// <summary>
	/// Machine-gun reserve; each reload subtracts 30. Starting from 90, three reloads are possible,
	/// and at 0 CameraJerk stops reloading.
	/// </summary>
	public int countReload = 90;
	
	/// <summary>
	/// Rockets left; Start sets it to 8, which matches the fixed "/ 8" on the HUD.
	/// </summary>
	public int counterRL;
	
	private int score;
	
	private int bestScore;

	public int tankHealth;

	public int levelActive;
	
	public static int mapActive;
	
	public static int stage;
	
	/// <summary>
	/// Result of the last checkHit raycast. Every Hit* handler and BuildingFire reads it, so they
	/// are only valid right after that raycast.
	/// </summary>
	public RaycastHit hit;

	public bool isLog;
	
	/// <summary>
	/// Scope state. With the machine gun selected, DrawGamePlayGUI narrows the field of view to 10
	/// and draws the scope overlay while this is true.
	/// </summary>
	public static bool isSnipper;
	
	public static bool isPause;
	
	public bool isRL;
	
	public bool isReloadSec;
	
	public bool isReloadDef;
	
	public bool isReloadRL;
	
	public static bool isRocketFire;
	
	/// <summary>
	/// Set to false while fire is held so the fire button is drawn 5 pixels larger for that pass.
	/// </summary>
	public bool istexFire = true;
	
	public bool isAdsPause = true;
	
	public bool collectionActivation;

	public bool isDeathAds = true;
	
	public bool isPlayLevelExplosion = true;

	public static float rotationSpeed = 130f;

	public Texture bloods;
	
	public static int counttank;
	
	public static bool correctWallHit;

	private bool pauseAdds;
	
	public Texture snipper;

	
	public GUIText uiText;

	public PlayerProperties SPlayerProperties; 

	//Player's Sounds
	public AudioClip ReloadSound;
	
	public AudioClip FireSound;
	
	public AudioClip TTFireSound;
	
	public AudioClip EmptyBurstSound;
	
	public AudioClip RLFireSound;
	
	public AudioClip woodSound;
	
	public AudioClip metalSound;
	
	public AudioClip concreteSound;
	
	public AudioClip enemyDie1;
	
	public AudioClip enemyDie2;

	public AudioClip buttonClick;

	public AudioClip birdsAudio;

	public AudioClip crowAudio;

	public AudioClip windCrossing;
	
	public AudioClip explosionSound;

	public AudioClip playerBreathe;

	public AnimationClip aniFire;

	public AnimationClip aniReload;

	public AnimationClip aniGetHit;

	public AnimationClip hit1;

	public AnimationClip hit2;

	
	/// <summary>
	/// Captured once, when the component is created, and used for most layout rectangles. Sizes are
	/// mostly fractions of SH, so buttons keep their proportions on any aspect ratio.
	/// </summary>
	private float SW = Screen.width; 
	
	private float SH = Screen.height; 

	public Texture gameOver;
	
	public GUISkin guiSkin;

	private Texture texPause;

	private Texture texFire;

	private Texture texReload;
	
	private Texture texSnipper;

	private Texture texRL;

	private Texture texSecGun;

	private Texture texDifGun;

	private Texture texStand;

	private Texture texSit;
	
	private Texture targetPointer;

	private Texture texDReload;

	private Texture clockBG;
	
	private Texture clockFG;
	
	private Texture texResume;
	
	private Texture texRestart;
	
	private Texture texMenu;
	
	public Texture GamePauseBack;

	private Texture checkpointClear;
	
	private Texture texZombie;

	private Texture texPlayerBlood;
	
	private Texture pause;

	public float clockFGMaxWidth;
	
	/// <summary>
	/// Health value used for the bar: 100 at start, then a copy of PlayerProperties.playerHealth
	/// (0–1000 scale) whenever that is not exactly 1000.
	/// </summary>
	public float currentHealth;

	private float startTime;

	/// <summary>
	/// Health-bar frame geometry, computed in Start from SH.
	/// </summary>
	private int btnHealthX;
	private int btnHealthY;
	private int btnHealthWidth;
	private int btnHealthHeight;
	
	public GameObject cameraPos;
	public Vector3 cameraVec;
	
	/// <summary>
	/// Weapon ids that SelWeapon is compared against everywhere.
	/// </summary>
	public int WEAPON_TT = 1;
	public int WEAPON_GUN = 2;
	public int WEAPON_RL = 3;
	
	public int SelWeapon;
	
	private Rect rectFire;

	public int zombieactive1;
	public int zombieactive2;
	public int zombieactive3;
	public int zombieactive4;

	public CharacterController character;

	public FirstPersonControl fpcScript;

	public RadarSystem radarScript;

	public static AndroidJavaClass pluginClassP;

	public static AndroidJavaObject jObjectP;

	public PlayerFire()
	{
		SelWeapon = WEAPON_GUN;
	}

	public virtual void Start()
	{
		// Static flags are reset here because they outlive the scene reloads done by the restart
		// buttons.
		count = 0;
		counttank = 0;
		stage=1;
		isSnipper=false;
		counterRL=8;
		mapActive=1;
		correctWallHit=false;
		
		// Each ambient-audio callback re-schedules itself, so these three calls start repeating
		// loops.
		Invoke("ForBirdsAudio", 1f);

		Invoke("ForCrowAudio", 20f);

		Invoke("ForWindCrossingAudio", 9f);

		SelWeapon=WEAPON_GUN;
		
		// Fire area in Input.mousePosition coordinates, whose origin is bottom-left. On a
		// 1080-pixel-high screen it spans about 108 to 341 pixels above the bottom, which overlaps
		// the fire texture drawn 756 to 989 pixels from the top (about 91 to 324 above the
		// bottom).
		rectFire = new Rect(SW - (SH * 0.237f),SH - (SH * 0.9f), SH * 0.216f, SH * 0.216f);

		// loadResources must run before clockFG.width is read below, or that read would find no
		// texture.
		SPlayerProperties.loadPlayerProperties();
	    loadResources();
		tankHealth = 0;

        startTime = 10f;
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		btnHealthWidth = (int)(SH*0.332f);
		btnHealthHeight = (int)(SH*0.043f);
		btnHealthX = (int)(SH*0.17f);
		btnHealthY = (int)(SH*0.065f);
		// Font sizes scale with screen height so text matches the SH-based layout.
		guiSkin.customStyles[0].fontSize=(int)(SH*0.035f);
		guiSkin.customStyles[1].fontSize=(int)(SH*0.055f);
		guiSkin.customStyles[2].fontSize=(int)(SW*0.05f);

		// Only a stored "False" mutes. Any other value, including none, is rewritten as "True"
		// with full volume.
		if(PlayerPrefs.GetString("SoundOn")=="False")
			AudioListener.volume = 0;
		else{
			PlayerPrefs.SetString("SoundOn", "True");
			AudioListener.volume = 1f;
		}
		
	}

	/// <summary>
	/// Loads HUD textures by name from a Resources folder; a missing asset leaves its field null.
	/// </summary>
	public virtual void loadResources()
	{
		texPause = (Texture)Resources.Load("texPause", typeof(Texture));
		
		texFire = (Texture)Resources.Load("texFire", typeof(Texture));
		
		texReload = (Texture)Resources.Load("texReload", typeof(Texture));
		
		texSnipper = (Texture)Resources.Load("texSnipper", typeof(Texture));
		
		texRL = (Texture)Resources.Load("texRL", typeof(Texture));
		
		texSecGun = (Texture)Resources.Load("texSecGun", typeof(Texture));
		
		texDifGun = (Texture)Resources.Load("texDifGun", typeof(Texture));
		
		texStand = (Texture)Resources.Load("texStand", typeof(Texture));
		
		texSnipper = (Texture)Resources.Load("texSnipper", typeof(Texture));
		
		texSit = (Texture)Resources.Load("texSit", typeof(Texture));
		
		targetPointer = (Texture)Resources.Load("targetPointer", typeof(Texture));
		
		texDReload = (Texture)Resources.Load("texDReload", typeof(Texture));
		
		clockBG = (Texture)Resources.Load("clockBG", typeof(Texture));
		
		clockFG = (Texture)Resources.Load("clockFG", typeof(Texture));
		
		texResume = (Texture)Resources.Load("texResume", typeof(Texture));
		
		texRestart = (Texture)Resources.Load("texRestart", typeof(Texture));
		
		texMenu = (Texture)Resources.Load("texMenu", typeof(Texture));
		
		// The checkpoint texture is loaded from the asset named texNextLevel.
		checkpointClear = (Texture)Resources.Load("texNextLevel", typeof(Texture));

		texZombie = (Texture)Resources.Load("texZombie", typeof(Texture));
		
		texPlayerBlood = (Texture)Resources.Load("texPlayerBlood", typeof(Texture));
		
		pause = (Texture)Resources.Load("paused", typeof(Texture));
	}
	
	public virtual void Update()
	{
		// Health is on a 0–1000 scale, so this flag turns on below half health.
		if(PlayerProperties.playerHealth < 500)
			isbreathe =true;

		if(!SPlayerProperties.GunMachine.animation.isPlaying && SelWeapon == WEAPON_GUN)
		{
			var y = character.transform.position.y;
			var v3=character.transform.position;
			v3.y = y;
			character.transform.position = v3;
		}
	}

	private bool zombieActive;
	
	public bool isPlayBirdsAudio;

	public bool isPlayCrowAudio;

	public bool isPlayWindCrossingAudio;

	public bool isbreathe;

	/// <summary>
	/// Unity calls OnGUI for several events per frame, so every step here, including the style font
	/// sizes, runs repeatedly. Order: level badge, crosshair, counters, hit flash, game over,
	/// health bar, then gameplay controls or the pause dialog.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		guiSkin.customStyles[2].fontSize = Screen.width/40;
		guiSkin.customStyles[3].fontSize = Screen.width/10;
		guiSkin.customStyles[4].fontSize = Screen.width/50;
		guiSkin.customStyles[5].fontSize = Screen.width/40;

		GUI.DrawTexture(new Rect(Screen.width*0.62f, Screen.height*0.001f, Screen.width*0.2f, Screen.height*0.2f), leveltexture);
		
		
		// The plain crosshair is hidden when dead, scoped or paused.
		if(PlayerProperties.playerHealth > 0 && isSnipper == false && isPause == false)
		{
			GUI.DrawTexture(new Rect((SW/2 - targetPointer.width/3.7f), (SH/2 - targetPointer.height/3.4f), targetPointer.width/2, targetPointer.height/2), targetPointer);
		}

		GUI.Label(new Rect(SH*0.6f,SH*0.02f,SH*0.2f,SH*0.2f), "Enemy Died : " + count, guiSkin.customStyles[5]);
		
		GUI.Label(new Rect(SH*0.03f,SH*0.16f,SH*0.2f,SH*0.2f), "Score : " + score, guiSkin.customStyles[5]); 				
		
		GUI.Label(new Rect(SH*0.03f,SH*0.21f,SH*0.2f,SH*0.2f), "Best   : " + PlayerPrefs.GetInt("bestScore"), guiSkin.customStyles[5]); 

		
		// Flashes a full-screen blood texture while a sniper attack flag is set; bloodwait clears
		// the flag 0.2 s later.
		if(SniperEnemyAI.isattack) 
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bloods);
			Invoke("bloodwait",0.2f);
		}


		// On death, movement, radar, joystick and touch pad are disabled, and the best score is
		// saved if it was beaten.
		if(PlayerProperties.playerHealth <= 0)
		{
			fpcScript.enabled = false;
			radarScript.enabled=false;
			JoystickBG.SetActive(false);
			JoystickGameObj.SetActive(false);
			touchPad.SetActive(false);
		
			if(isDeathAds == true)
				isDeathAds = false;
				
			// Compares against both the cached and the stored best. For example, score 40 with a
			// stored best of 30 saves 40; score 20 saves nothing.
			if(score > Mathf.Max(bestScore, PlayerPrefs.GetInt("bestScore")))
			{
				bestScore = score;
				PlayerPrefs.SetInt("bestScore",bestScore);
				PlayerPrefs.Save();
			}
		    
			GUI.DrawTexture(new Rect(Screen.width*0.68f,Screen.height*0.05f,Screen.width*0.3f,Screen.height*0.9f),gameOver);		
			
			// Restart reloads the current scene. The Load coroutine only shows an activity
			// indicator before LoadLevel.
			if(GUI.Button(new Rect(SW*0.71f,SH*0.65f,SH*0.3f,SH*0.1f),"", guiSkin.customStyles[2]))
			{
			StartCoroutine(Load());
			isPause = false;
			Application.LoadLevel(Application.loadedLevel);
		}
			
			// Returns to the scene at build index 0.
			if(GUI.Button(new Rect(SW*0.81f,SH*0.75f,SH*0.3f,SH*0.1f),"", guiSkin.customStyles[3]))
			{
			StartCoroutine(Load());
			Application.LoadLevel(0);
		}	
	}

		// Bar width is health fraction × frame width ÷ 1.23. With SH = 1080, btnHealthWidth is
		// 358; health 500 gives 0.5 × 358 ÷ 1.23 ≈ 146 px. At exactly 1000 it uses currentHealth /
		// 100 instead, giving 100 / 100 × 358 ÷ 1.23 ≈ 291 px.
		float healthBarWidth;
	if (PlayerProperties.playerHealth == 1000){
			healthBarWidth = (currentHealth/100)* btnHealthWidth/1.23f;	
			
		}
			else { currentHealth = PlayerProperties.playerHealth;
			healthBarWidth = (currentHealth/1000)* btnHealthWidth/1.23f;
			
		
			}
		
		// The fill is drawn before the frame texture, so the frame is painted over it.
		GUI.DrawTexture(new Rect(SH*0.21f, btnHealthY + (btnHealthY * 0.55f) ,healthBarWidth, btnHealthHeight-(btnHealthHeight * 1.6f)), clockFG);
		GUI.DrawTexture(new Rect(btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight), clockBG);
	
	
		
		
		// When enemies are stopped, the joystick is hidden and gameplay controls are not drawn.
		if(SniperEnemyAI.enemiesStop == true)
		{JoystickBG.SetActive(false);
			JoystickGameObj.SetActive(false);
		}
		
		if(isPause == false && PlayerProperties.playerHealth > 0 && !SniperEnemyAI.enemiesStop)
			DrawGamePlayGUI();
			
		
		if(isPause == true && PlayerProperties.playerHealth > 0)
		{
			DrawPauseDialog();
			if(pauseAdds == false)
				pauseAdds = true;
		}	
	
	}

	public virtual void bloodwait(){
		SniperEnemyAI.isattack=false;
	}
	
	/// <summary>
	/// Disables player input on every pass while paused; DrawGamePlayGUI re-enables it once play
	/// resumes.
	/// </summary>
	public virtual void DrawPauseDialog()
	{
		fpcScript.enabled = false;
		radarScript.enabled=false;
		JoystickBG.SetActive(false);
		JoystickGameObj.SetActive(false);
		touchPad.SetActive(false);
		
		// The slider style is sized like the health bar.
		guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
		guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
		guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth*0.1f;
		guiSkin.horizontalSliderThumb.fixedHeight = btnHealthHeight;
		
		GUI.DrawTexture(new Rect(Screen.width*0.68f,Screen.height*0.05f,Screen.width*0.3f,Screen.height*0.9f),GamePauseBack);
		
		guiSkin.customStyles[0].fontSize = Screen.width/10;
		
		// Resume clears isPause, so the next OnGUI pass draws the gameplay controls again.
		if(GUI.Button(new Rect(SW*0.81f,SH*0.55f,SH*0.3f,SH*0.1f),"", guiSkin.customStyles[1]))
		{
			// Pausing sets the volume to 0, so resuming restores it here when the stored setting
			// has sound on. The click sound also depends on that setting.
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioListener.volume = 1f;
			if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
			isPause = false;
		
			isAdsPause = true;
		}
		
		if(GUI.Button(new Rect(SW*0.71f,SH*0.65f,SH*0.3f,SH*0.1f),"", guiSkin.customStyles[2]))
		{
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioListener.volume = 1f;
			if(PlayerPrefs.GetString("SoundOn")=="True")
				audio.PlayOneShot(buttonClick,2);
			StartCoroutine(Load());
			isPause = false;
			Application.LoadLevel(Application.loadedLevel);
		
			isAdsPause = true;
		}
		
		if(GUI.Button(new Rect(SW*0.81f,SH*0.75f,SH*0.3f,SH*0.1f),"", guiSkin.customStyles[3]))
		{
			audio.PlayOneShot(buttonClick,2);
			
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioListener.volume = 1f;
			
			StartCoroutine(Load());
			isPause = false;
			Application.LoadLevel(0);
			
			isAdsPause = true;
		}
	}
	
	/// <summary>
	/// Draws the scope or crosshair, scope and weapon buttons and ammo labels. It also reads fire
	/// input and draws the pause button.
	/// </summary>
	public virtual void DrawGamePlayGUI()
	{
		if(isSnipper == true)
		{
			if(SelWeapon==WEAPON_GUN){
			camera.fieldOfView = 10;
		GUI.DrawTexture(new Rect(0,0,SW,SH),snipper, ScaleMode.StretchToFill);
			} else {
				GUI.DrawTexture(new Rect((SW/2 - targetPointer.width/3.7f), (SH/2 - targetPointer.height/3.4f), targetPointer.width/2, targetPointer.height/2), targetPointer);
			}
		} else  {
				camera.fieldOfView = 40;
			}
		
		
	
		
		// Scope toggling is blocked until the machine-gun reload lockout ends.
		if(GUI.Button(new Rect(SW-(SH*0.146f), SH*0.401f, SH*0.128f, SH*0.128f), texSnipper, guiSkin.customStyles[5]))
			if (Time.time > timeReload) 
				isSnipper = !isSnipper;
		
		// Re-enables the controls that pause and death disable, on every pass.
		fpcScript.enabled = true;
		radarScript.enabled=true;
		JoystickBG.SetActive(true);
		JoystickGameObj.SetActive(true);
		touchPad.SetActive(true);
		
		
		
		// Switching to TT or the rocket launcher always drops the scope; switching to the machine
		// gun keeps it.
		if(GUI.Button(new Rect(SH*0.03f,SH*0.27f,SH*0.23f,SH*0.116f), texDifGun, guiSkin.customStyles[5]))
		{
			SelWeapon=WEAPON_TT;
			isSnipper = false;
			changeWeapon();
		}
		
		
		if(GUI.Button(new Rect(SH*0.03f,SH*0.575f,SH*0.23f,SH*0.116f), texSecGun, guiSkin.customStyles[5]))
		{
			SelWeapon=WEAPON_GUN;
			changeWeapon();
		}


		if(GUI.Button(new Rect(SH*0.03f,SH*0.42f,SH*0.23f,SH*0.116f), texRL, guiSkin.customStyles[5]))
		{
			SelWeapon=WEAPON_RL;
			changeWeapon();
			isSnipper = false;
		}


		GUI.Label(new Rect(SH*0.15f,SH*0.34f,SH*0.25f,SH*0.25f), DplayerGunBurst+" / ∞", guiSkin.customStyles[4]);
		
		GUI.Label(new Rect(SH*0.15f,SH*0.48f,SH*0.25f,SH*0.25f), counterRL+" / 8", guiSkin.customStyles[4]);

		GUI.Label(new Rect(SH*0.13f,SH*0.645f,SH*0.25f,SH*0.25f), playerGunBurst+" / "+countReload, guiSkin.customStyles[4]);


	
		// Checked on every OnGUI pass while fire is held, so the rate is limited by the gun
		// animation still playing or, for rockets, by DFireTime.
		if ((rectFire.Contains(Input.mousePosition) && Input.GetMouseButton(0)) || Input.GetKey(KeyCode.F) )
		{
			istexFire = false;
			if(SelWeapon ==WEAPON_TT )
				if(DtimeReload >= 0 )
					if(DplayerGunBurst > 0 )
						if(SPlayerProperties.GunTT.animation.isPlaying == false){
					// Moves the player to Ignore Raycast before the shot so checkHit's ray passes
					// through the player's own collider.
					this.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
					StartCoroutine(CameraJerk());}
				
				if(SelWeapon ==WEAPON_GUN)
					if (Time.time > timeReload)
						if(countReload >= 0)
							if(playerGunBurst > 0)
								if(SPlayerProperties.GunMachine.animation.isPlaying == false){
					this.gameObject.layer = LayerMask.NameToLayer ("Ignore Raycast");
					StartCoroutine(CameraJerk());}
			
			// With no rockets left, a held fire plays an empty click once per second; otherwise
			// one rocket fires per second. For example, an empty click at 5.2 s allows the next at
			// 6.2 s.
			if(SelWeapon==WEAPON_RL)
				if(counterRL <=0 && Time.time > DFireTime) {
					// The next rocket or empty click is allowed one second later.
					DFireTime = Time.time + 1;
					if(PlayerPrefs.GetString("SoundOn")=="True")
						AudioSource.PlayClipAtPoint(EmptyBurstSound, transform.position);
				}
				else if(Time.time > DFireTime)
					{DFireTime = Time.time + 1;
					StartCoroutine(CameraJerk());}
			
			// istexFire was just set false, so the pressed, enlarged button is drawn and the flag
			// is restored.
			if(!istexFire)
			{
				istexFire = true;
				GUI.DrawTexture(new Rect(SW-(SH*0.237f)-5f, (SH*0.7f)-5f, SH*0.236f,SH*0.236f), texFire);
			}
			else GUI.DrawTexture(new Rect(SW-(SH*0.237f), SH*0.7f, SH*0.216f,SH*0.216f), texFire);
		}
		else
			istexFire = true;
		
		
		
		if(!istexFire)
		{
			istexFire = true;
			GUI.DrawTexture(new Rect(SW-(SH*0.237f)-5f, (SH*0.7f)-5f, SH*0.236f,SH*0.236f), texFire);
		}
		else GUI.DrawTexture(new Rect(SW-(SH*0.237f), SH*0.7f, SH*0.216f,SH*0.216f), texFire);

		
		
		// Escape pauses like the button. Global volume drops to 0, and the pause dialog's buttons
		// restore it when sound is on.
		if(PlayerProperties.playerHealth > 0)
			if(GUI.Button(new Rect(SW*0.02f, SH*0.04f, SH*0.108f, SH*0.108f), texPause, guiSkin.customStyles[5])||  Input.GetKeyDown(KeyCode.Escape))
			{
				
				if(PlayerPrefs.GetString("SoundOn")=="True")
					audio.PlayOneShot(buttonClick,2);
				isPause = true;
				
				
				AudioListener.volume = 0;
				
				
				if(isAdsPause == true)
					isAdsPause = false;
			}
	
	}

	
	/// <summary>
	/// Fires one shot of the selected weapon. Only the rocket path yields, waiting one second after
	/// a shot before showing the launcher's rocket again.
	/// </summary>
	public virtual IEnumerator CameraJerk()
	{
		if(SelWeapon==WEAPON_GUN){
		SPlayerProperties.GunMachine.animation.Play("Fire");
		if(PlayerPrefs.GetString("SoundOn")=="True")
			AudioSource.PlayClipAtPoint(FireSound,transform.position);
		
		
		
		// A machine-gun round is spent and traced, and the character is lifted 0.05 above this
		// object's height as recoil.
		if(playerGunBurst > 0)
		{  
			playerGunBurst --;
			checkHit();
			
			var v3 = character.transform.position;
			
			var y = transform.position.y + 0.05f ;
			v3.y = y;
			character.transform.position = v3;
			
			
			
				}
				
		// Auto-reloads when the clip is empty, the reserve is above 0 and no reload lockout is
		// running.
		if(Time.time > timeReload)
			if(playerGunBurst <= 0)
				if(countReload>0)
					ReloadWeapon();
		}


		if(SelWeapon == WEAPON_TT)
		{
			DFireTime = Time.time + 0.5f;
			if(DplayerGunBurst > 0)
			{
				
				SPlayerProperties.GunTT.animation.Play("TTFire");
				AudioSource.PlayClipAtPoint(TTFireSound,transform.position);
		
				
				checkHit();
				var y = transform.position.y; 
				var v3 = character.transform.position;
				v3.y = y;
				character.transform.position = v3;
				DplayerGunBurst --;
										
				// The TT has no reserve: an empty clip always refills to 8.
				if(DplayerGunBurst <= 0)
					ReloadWeapon();
				}
				
				
				// Restores the layer changed before the TT shot.
				this.gameObject.layer = LayerMask.NameToLayer ("Default");
			}
		
		// The launcher rocket stays kinematic except while firing. A copy of rlRocket is spawned
		// at its current pose and spends one of counterRL.
		if(SelWeapon==WEAPON_RL)
		{rocket.rigidbody.isKinematic = false;
			counterRL--;
			prefebRLPartical.gameObject.SetActive(true);
			prefebRL = (GameObject)Instantiate (rlRocket, rlRocket.transform.position, rlRocket.transform.rotation);
			
			// The force is given in this object's local axes and turned into world space, so it is
			// mostly forward (5000) with a small left and up push.
			prefebRL.rigidbody.AddForce(transform.TransformDirection(new Vector3(-75,75,1000*5)));
			
			
			
			
			var y = transform.position.y+0.035f;
			var v3 = character.transform.position;
			v3.y = y;
			character.transform.position = v3;
			
			
			// rlGunBurst is 1 here, so the hit is traced and the launcher drops to 0, which
			// triggers the reload block below.
			if(rlGunBurst >0)
			{
				checkHit();
				print("true");
				rlGunBurst--;
			
			}
			
			if(rlGunBurst <=0)
			{
				// Hides the launcher's rocket for one second while ReloadWeapon reloads it and
				// hides the particle effect.
				rlRocket.gameObject.SetActive(false);
				ReloadWeapon();
				rocket.rigidbody.isKinematic = true;
				yield return new WaitForSeconds(1);
				rlRocket.gameObject.SetActive(true);
	
			}
			
			// Runs after the one-second wait, so when no rockets remain the rocket model is hidden
			// again after it reappears.
			if(counterRL == 0)
				rlRocket.gameObject.SetActive(false);
		}
		
	}
	
	
	public virtual void changeWeapon()
	{
		// All three weapons are hidden first, then only the selected one is shown. Guns are shown
		// only outside the reload lockout.
		SPlayerProperties.GunTT.SetActive(false);
		
		SPlayerProperties.GunMachine.SetActive(false);
		
		SPlayerProperties.RL.SetActive(false);
		
		isRL = false;
		
		if(SelWeapon==WEAPON_RL)
		{
			isRL = true;
			SPlayerProperties.RL.SetActive(true);
		}
		
		if( (Time.time > timeReload) && (SelWeapon==WEAPON_TT) ){
			// Only the TT choice is written to the SelectedGun preference.
			PlayerPrefs.SetInt("SelectedGun", 1);
			PlayerPrefs.Save();
			SPlayerProperties.GunTT.SetActive(true);
		}
		
		if( (Time.time > timeReload) && (SelWeapon==WEAPON_GUN)  )
			SPlayerProperties.GunMachine.SetActive(true);
		
	}
	
	
	
	/// <summary>
	/// Refills the clip of the selected weapon.
	/// </summary>
	public virtual void ReloadWeapon()
	{
		if(SelWeapon==WEAPON_GUN)
		{
			if(PlayerPrefs.GetString("SoundOn")=="True")
				AudioSource.PlayClipAtPoint(ReloadSound,transform.position);
			
			SPlayerProperties.GunMachine.animation.Play("Reload");
			// Truncation to int means the lockout ends on a whole second, between 3 and 4 seconds
			// from now.
			timeReload = (int)(Time.time + 4);
			isReloadSec = true;
			// Each machine-gun reload takes 30 from the reserve and refills the clip to 30.
			countReload -= 30;
			playerGunBurst = 30;
		}
		
		if(SelWeapon==WEAPON_TT)
		{
			
			SPlayerProperties.GunTT.animation.Play("TTReload");
			DplayerGunBurst = 8;
		}
		
		if(SelWeapon==WEAPON_RL)
		{
			
			prefebRLPartical.gameObject.SetActive(false);
			
			rlGunBurst = 1;  
		}
	}
	
	
	public virtual void checkHit()
	{
		// The ray goes through the viewport centre, where the crosshair is drawn, with no range
		// limit.
		Ray ray = Camera.main.ViewportPointToRay (new Vector3(0.5f,0.5f,0));
		
		if (Physics.Raycast (ray, out hit) )
		{
			// Gun shots react by tag. Enemy tags go to their handlers, surfaces spawn a
			// short-lived impact effect with sound, and Health is a pickup.
			if (SelWeapon == WEAPON_TT || SelWeapon == WEAPON_GUN) {
				Debug.DrawLine (transform.position, hit.point, Color.red);
				print(hit.collider.tag);
				GameObject effect;
				switch (hit.collider.tag)
														
				{
				case ("StaticEnemyRifle"):
					HitStaticEnemyRifle ();
					break;
					
				case ("StaticEnemyGun"):
					HitStaticEnemyGun ();
					break;
				// Patrol enemies share the rifle handler, so they also take two hits and add to
				// count.
				case ("PatrolEnemy"):
					HitStaticEnemyRifle ();
					break;	
					
				case ("SniperLyingEnemy"):
					
					HitSniperLyingEnemy ();
					break;	
				case ("SniperEnemy"):
					
					HitSniperEnemy ();
					break;
					
					case ("Metal"):
					effect = (GameObject)Instantiate (metalEffect, hit.point, transform.rotation);
					Destroy (effect, 1);
					AudioSource.PlayClipAtPoint(metalSound, transform.position);
					break;
					
					case ("TankBody"):
					effect = (GameObject)Instantiate (metalEffect, hit.point, transform.rotation);
					Destroy (effect, 1);
					AudioSource.PlayClipAtPoint(metalSound, transform.position);
					break;
					
					case ("Concrete"):
					effect = (GameObject)Instantiate (concreteEffect, hit.point, transform.rotation);
					Destroy (effect, 0.7f);
					AudioSource.PlayClipAtPoint(concreteSound, transform.position);
					break;
					
					case ("Building"):
					effect = (GameObject)Instantiate (concreteEffect, hit.point, transform.rotation);
					Destroy (effect, 0.7f);
					AudioSource.PlayClipAtPoint(concreteSound, transform.position);
					break;
					
					case ("Dirt"):
					effect = (GameObject)Instantiate (dirtEffect, hit.point, transform.rotation);
					Destroy (effect, 1.0f);
					break;
					
					case ("water"):
					effect = (GameObject)Instantiate (watereffect, hit.point, transform.rotation);
					Destroy (effect, 1);
					break;
					
					case ("oiltank"):
					effect = (GameObject)Instantiate (oiltankeffect, hit.point, transform.rotation);
					Destroy (effect, 2);
					break;
					
					case ("Health"):
					
					// Set just under 1000 so OnGUI takes the playerHealth branch and shows a
					// nearly full bar.
					PlayerProperties.playerHealth = 999.9999f;
					hit.collider.gameObject.SetActive(false);
					break;
				}
			}
			// Rocket hits on the three wall tags do nothing. A tank body is destroyed after 3
			// seconds and counted.
			if (SelWeapon == WEAPON_RL) {
				Debug.DrawLine (transform.position, hit.point, Color.red);
				
				switch (hit.collider.tag)
				{
				case ("wall1"):return;
					
					case ("wall2"):
					return;
				
				case ("wall3"):return;
				case ("TankBody"):
				Destroy (hit.collider.gameObject, 3);
				
				HitTank();
				break;
				
				}
			}
			
		}
	}

	public virtual void CheckpointClear()
	{
	}
	
	//================================================================================================================
	
	public virtual void HitStaticEnemyRifle()
	{
		// Damages a rifle or patrol enemy: blood effect, one hit spent, and on the second hit a
		// kill with 10 points and one of two death animations.
		damageGO.SetActive(false);
		GameObject effect = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
		Destroy (effect, 0.5f);
		// Each enemy's hits left are kept in enemyPowers, so an enemy dies on its own second
		// body hit, whatever else was hit in between.
		if(!enemyPowers.TryGetValue(hit.collider, out enemyPower))
			enemyPower = 2;
		enemyPower--;
		enemyPowers[hit.collider] = enemyPower;
		// Disabling the collider lets later rays pass through the dying body.
		if (enemyPower == 0) {
			hit.collider.enabled = false;
			
			count++;
			print("enemy died"+ count);
			score = score + 10;
			// Random.Range with int bounds excludes the maximum, so this is 0 or 1 with even odds.
			var randomValue = Random.Range(0,2);
			
			if(randomValue == 1)
			{
				PlayAudioClip(enemyDie1, hit.point, 1.0f, 15);
				hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
				hit.collider.animation["Daying_on_back"].speed = 0.5f;
				hit.collider.gameObject.animation.Play("Daying_on_back");
				
				hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				
				// The object is destroyed after a fixed delay that matches the slowed death
				// animation.
				Destroy(hit.collider.gameObject, 2.3f);
			}
			else{
				PlayAudioClip(enemyDie2, hit.point, 1.0f, 25);
				
				hit.collider.gameObject.animation["Daying_on_belt"].layer = 4;
				hit.collider.animation["Daying_on_belt"].speed = 0.4f;
				hit.collider.gameObject.animation.Play("Daying_on_belt");
				
				hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				
				Destroy(hit.collider.gameObject, 3.55f);
				
			}
			
			enemyPower = 2;
		}
	}
	
	//====================================================================================================================
	
	public virtual void HitStaticEnemyGun()
	{
		// Same two-hit rule as the rifle handler, but kills here do not add to count, and damageGO
		// is hidden only on a kill.
		GameObject effect = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
		Destroy (effect, 0.5f);
		if(!enemyPowers.TryGetValue(hit.collider, out enemyPower))
			enemyPower = 2;
		enemyPower--;
		enemyPowers[hit.collider] = enemyPower;
		if (enemyPower == 0) {
			hit.collider.enabled = false;
			
			audio.PlayOneShot(enemyDie1,2);
			score += 10;
			var randomValue = Random.Range(0,2);
			
			if(randomValue == 1)
			{
				PlayAudioClip(enemyDie1, hit.point, 1.0f, 15);
				
				hit.collider.gameObject.animation["MG_Die_on_back"].layer = 3;
				hit.collider.animation["MG_Die_on_back"].speed = 0.5f;
				hit.collider.gameObject.animation.Play("MG_Die_on_back");
				
				hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				
				Destroy(hit.collider.gameObject, 2.3f);
			
			}
			else{
				
				
				
				
				PlayAudioClip(enemyDie2, hit.point, 1.0f, 25);
				
				
				hit.collider.gameObject.animation["MG_Die_on_belt"].layer = 4;
				hit.collider.animation["MG_Die_on_belt"].speed = 0.8f;
				hit.collider.gameObject.animation.Play("MG_Die_on_belt");
				
				hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				
				Destroy(hit.collider.gameObject, 3.55f);
				
				
				
				
			}
			damageGO.SetActive(false);
			
			enemyPower = 2;
		}
	}
	
	//====================================================================================================================
	
	public virtual void HitSniperLyingEnemy()
	{ 
		// Lying snipers take two hits and play a single slow death animation.
		damageGO.SetActive(false);
		GameObject effect = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
		Destroy (effect, 0.5f);
		if(!enemyPowers.TryGetValue(hit.collider, out enemyPower))
			enemyPower = 2;
		enemyPower--;
		enemyPowers[hit.collider] = enemyPower;
		if (enemyPower == 0) {
			hit.collider.enabled = false;
			audio.PlayOneShot(enemyDie1,2);
			score = score + 10;
			
			
			
			PlayAudioClip(enemyDie1, hit.point, 1.0f, 15);
			
			hit.collider.gameObject.animation["Daying_lying"].layer = 3;
			hit.collider.animation["Daying_lying"].speed = 0.2f;
			hit.collider.gameObject.animation.Play("Daying_lying");
			
			hit.collider.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
			Destroy(hit.collider.gameObject, 2.0f);
			enemyPower = 2;
		}
	}
	
	/// <summary>
	/// Standing snipers take two hits. On a kill the enemy is replaced by a ragdoll that is removed
	/// after 5 seconds.
	/// </summary>
	public virtual void HitSniperEnemy()
	{ 
		
		GameObject effect = (GameObject)Instantiate (bloodEffect, hit.point, transform.rotation);
		Destroy (effect, 0.5f);
		if(!enemyPowers.TryGetValue(hit.collider, out enemyPower))
			enemyPower = 2;
		enemyPower--;
		enemyPowers[hit.collider] = enemyPower;
		if (enemyPower == 0) {
			hit.collider.enabled = false;
			audio.PlayOneShot(enemyDie1,2);
			score = score + 10;
			
			
			
			PlayAudioClip(enemyDie2, hit.point, 1.0f, 15);
			Destroy(hit.collider.gameObject);
			
			
			
			// Destroy is deferred to the end of the frame, so the destroyed enemy's rotation can
			// still be read here.
			GameObject enemyRegdollPrefabInGame = (GameObject)Instantiate (enemyRegdollPrefab, hit.point, hit.collider.gameObject.transform.rotation);
			Destroy(enemyRegdollPrefabInGame,5);
			damageGO.SetActive(false);
			enemyPower = 2;
		}
	}

	//====================================================================================================================
	
	public virtual void HitTank()
	{
		
		// Static tank counter; reset in Start like the other statics.
		counttank++;
		print("tank destroy us "+ counttank);
		
		
		
		
	}
	
	
	
	public virtual void BuildingFire()
	{
		
		// Uses the shared hit field, so it must follow a raycast that hit a building.
		Instantiate (prefabBuildingSmoke, hit.collider.transform.position, hit.collider.transform.rotation);
		Instantiate (prefabBuildingFire, hit.collider.transform.position, hit.collider.transform.rotation);
		
	}



	public virtual void ActivateNextZombiesCollection()
	{
		collectionActivation = true;
		zombieActive = false;
	}


	/// <summary>
	/// Sets the birds flag, first 1 s after Start and then every 15 s; the crow and wind loops
	/// repeat every 20 s and 9 s.
	/// </summary>
	public virtual void ForBirdsAudio()
	{
		isPlayBirdsAudio = true;
		Invoke("ForBirdsAudio",15);
	}

	public virtual void ForCrowAudio()
	{
		isPlayCrowAudio = true;
		Invoke("ForCrowAudio",20);
	}

	public virtual void ForWindCrossingAudio()
	{
		isPlayWindCrossingAudio = true;
		Invoke("ForWindCrossingAudio",9);
	}

	public virtual void GameEndWrongly()
	{
		// Zero health makes the next OnGUI pass show the game-over screen.
		PlayerProperties.playerHealth = 0;
	}

	public virtual void LevelExplosionTrue()
	{
		isPlayLevelExplosion = true;
	}
	
	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume, float distance) {
	// Plays the clip from a temporary object at the given point. minDistance sets the radius of
	// full volume, and the object is destroyed once the clip's length in seconds has passed.
	GameObject go = new GameObject ("One shot audio");
	go.transform.position = position;
	
	AudioSource source = (AudioSource)go.AddComponent (typeof(AudioSource));  
	source.clip = clip;
	source.volume = volume;
	source.minDistance = distance;
	
	source.Play ();
	
	// The clip is also played on this object's own source at twice the volume scale.
	audio.PlayOneShot(clip,2);
	Destroy (go, clip.length);
	
	return source;
	}

	public virtual IEnumerator Load() {
	 // StartCoroutine runs this body up to its first yield at once, so the indicator starts before
	 // the caller's LoadLevel.
	 Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
	 Handheld.StartActivityIndicator();
	 yield return new WaitForSeconds(0);
	}

}
