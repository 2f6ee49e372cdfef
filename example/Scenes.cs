// The start's scenes, built in code as the engine's scene files would be: each creates the objects that the
// scripts' public fields name and assigns them, with blank placeholder textures, clips and skins.
using System;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Indexed by scene - 2, one type per battle scene: scene 2 takes gameover and scene 8 takes
	/// gameover6, so the seven entries must stay in level order.
	/// </summary>
	static readonly Type[] levelEnds = { typeof(gameover), typeof(gameover1), typeof(gameover2), typeof(gameover3), typeof(gameover4), typeof(gameover5), typeof(gameover6) };

	// Scene 0 main menu, 1 army and weapon preview, 2 to 8 battle levels 1 to 7, 9 coming soon.
	public static void Build(int scene) {
		// Scenes 2 to 8 all go to Battle, which uses the scene number to pick level-specific
		// parts; every number above 8 builds the coming-soon screen.
		if (scene == 0) MainMenu();
		else if (scene == 1) Preview();
		else if (scene <= 8) Battle(scene);
		else ComingSoon();
	}

	public static void MainMenu() {
		GameObject menu = Obj("MainMenu", null, 0);
		menu.AddComponent<AudioSource>();
		PlayButton play = menu.AddComponent<PlayButton>();
		play.background = Tex("background");
		play.MainTitle = Tex("MainTitle");
		play.GameMenuBack = Tex("GameMenuBack");
		play.mySkin = Skin(8);
		play.buttonClick = Sound("buttonClick");
	}

	public static void Preview() {
		GameObject mainCam = Camera("MainCamera", null), armyCam = Camera("ArmyCamera", null), weaponCam = Camera("WeaponCamera", null);
		// Only the weapon camera starts active, so its preview script is the one the frame loop
		// starts and updates. The main and army cameras wait switched off.
		mainCam.SetActive(false);
		armyCam.SetActive(false);
		weaponCam.AddComponent<AudioSource>();
		ArWaeponcam1 preview = weaponCam.AddComponent<ArWaeponcam1>();
		preview.armywepanmain = Tex("armywepanmain");
		preview.mySkin = Skin(7);
		preview.buttonClick = Sound("buttonClick");
		preview.mainCam = mainCam;
		preview.ArmyCam = armyCam;
		// ArmyCam and ArmyCamera are two fields that hold the same camera object.
		preview.ArmyCamera = armyCam;
		preview.weaponCam = weaponCam;
		preview.Heli = Obj("Heli", null, 0);
		preview.Perashoot = Obj("Perashoot", null, 0);
		preview.Jeeps = Obj("Jeeps", null, 0);
		preview.Rocket = Obj("Rocket", null, 0);
		preview.Gun = Obj("Gun", null, 0);
		preview.AK = Obj("AK", null, 0);
		preview.gunEnemy = Obj("gunEnemy", null, 0);
		preview.FlameThrougherEnemy = Obj("FlameThrougherEnemy", null, 0);
		preview.RifleEnemy = Obj("RifleEnemy", null, 0);
	}

	// The player at the origin facing +z; the enemies ahead of it, sniper first, two more snipers at 20 and -20
	// degrees; the targets at 40, 80, ... 320 degrees.
	public static void Battle(int scene) {
		GameObject prefabs = Obj("Prefabs", null, 0);
		// Switched off at once; the effects, ragdoll, bullets and muzzle flashes made below are
		// parented to it.
		prefabs.SetActive(false);
		GameObject player = Camera("Player", null);
		player.tag = "MainCamera";
		player.AddComponent<AudioSource>();
		PlayerProperties properties = player.AddComponent<PlayerProperties>();
		// Clip lengths are in seconds: the machine gun's Fire lasts 0.1 and its Reload 2, against
		// 0.25 and 1 for the TT gun.
		properties.GunMachine = Clips(Obj("GunMachine", player, 0), "Fire", 0.1f, "Reload", 2f);
		properties.GunTT = Clips(Obj("GunTT", player, 0), "TTFire", 0.25f, "TTReload", 1f);
		// GunTT and RL start switched off, which leaves the machine gun as the only weapon object
		// active at the start.
		properties.GunTT.SetActive(false);
		properties.RL = Obj("RL", player, 0);
		properties.RL.SetActive(false);
		PlayerFire fire = player.AddComponent<PlayerFire>();
		fire.SPlayerProperties = properties;
		fire.character = player.AddComponent<CharacterController>();
		fire.fpcScript = player.AddComponent<FirstPersonControl>();
		fire.radarScript = player.AddComponent<RadarSystem>();
		fire.JoystickBG = Obj("JoystickBG", null, 0);
		fire.JoystickGameObj = Obj("Joystick", null, 0);
		fire.touchPad = Obj("TouchPad", null, 0);
		fire.damageGO = Obj("Damage", null, 0);
		fire.damageGO.SetActive(false);
		fire.rlRocket = fire.rocket = Obj("LauncherRocket", properties.RL, 0);
		fire.rocket.AddComponent<Rigidbody>();
		fire.prefebRLPartical = Obj("RocketParticles", properties.RL, 0);
		fire.prefebRLPartical.SetActive(false);
		fire.metalEffect = Obj("MetalEffect", prefabs, 0);
		fire.concreteEffect = Obj("ConcreteEffect", prefabs, 0);
		fire.dirtEffect = Obj("DirtEffect", prefabs, 0);
		fire.watereffect = Obj("WaterEffect", prefabs, 0);
		fire.oiltankeffect = Obj("OilTankEffect", prefabs, 0);
		fire.bloodEffect = Obj("BloodEffect", prefabs, 0);
		fire.enemyRegdollPrefab = Obj("EnemyRagdoll", prefabs, 0);
		fire.prefabBuildingFire = Obj("BuildingFire", prefabs, 0);
		fire.prefabBuildingSmoke = Obj("BuildingSmoke", prefabs, 0);
		// Battle scenes are numbered one above their level: scene 2 loads texture level1 and scene
		// 8 loads level7.
		fire.leveltexture = Tex("level" + (scene - 1));
		fire.bloods = Tex("bloods");
		fire.snipper = Tex("scope");
		fire.gameOver = Tex("gameOver");
		fire.GamePauseBack = Tex("GamePauseBack");
		fire.guiSkin = Skin(6);
		fire.ReloadSound = Sound("Reload");
		fire.FireSound = Sound("Fire");
		fire.TTFireSound = Sound("TTFire");
		fire.EmptyBurstSound = Sound("EmptyBurst");
		fire.RLFireSound = Sound("RLFire");
		fire.woodSound = Sound("wood");
		fire.metalSound = Sound("metal");
		fire.concreteSound = Sound("concrete");
		fire.enemyDie1 = Sound("enemyDie1");
		fire.enemyDie2 = Sound("enemyDie2");
		fire.buttonClick = Sound("buttonClick");
		fire.explosionSound = Sound("explosion");

		GameObject enemies = Obj("Enemies", null, 0);
		// Place puts the first sniper at (0, 0, 20), within the attackDist of 25 that every sniper
		// gets. ReadySniper lands near (12.0, 0, 32.9), 35 away, and PointingSniper near (-7.5, 0,
		// 20.7), 22 away, with a sniperOutRange of 40.
		Sniper("Sniper", enemies, fire, prefabs, 0, 20, 0);
		Sniper("ReadySniper", enemies, fire, prefabs, 20, 35, 0);
		Sniper("PointingSniper", enemies, fire, prefabs, -20, 22, 40);

		// Enemy sets only z here: 25 for this enemy and 28 for the rifle enemy, on the line the
		// player faces at the start.
		GameObject gunEnemy = Enemy("MachineGunEnemy", "StaticEnemyGun", enemies, 25, "MG_Die_on_back", "MG_Die_on_belt");
		EnemyScriptActiveDeactive1 gunSwitch = gunEnemy.AddComponent<EnemyScriptActiveDeactive1>();
		// Each switch script holds the patrol and AI components of its own object, plus the player
		// and enemy transforms. EnemyScriptActiveDeactive1 pairs with PatrolBehavior2, and
		// EnemyScriptActiveDeactive pairs with PatrolBehavior.
		gunSwitch.patrolScript = gunEnemy.AddComponent<PatrolBehavior2>();
		gunSwitch.AIscript = gunEnemy.AddComponent<StaticEnemyAI>();
		gunSwitch.player = player.transform;
		gunSwitch.enemy = gunEnemy.transform;

		GameObject rifleEnemy = Enemy("RifleEnemy", "StaticEnemyRifle", enemies, 28, "Daying_on_back", "Daying_on_belt");
		EnemyScriptActiveDeactive rifleSwitch = rifleEnemy.AddComponent<EnemyScriptActiveDeactive>();
		rifleSwitch.patrolScript = rifleEnemy.AddComponent<PatrolBehavior>();
		rifleSwitch.AIscript = rifleEnemy.AddComponent<StaticEnemyAI>();
		rifleSwitch.player = player.transform;
		rifleSwitch.enemy = rifleEnemy.transform;

		string[] targets = { "Metal", "TankBody", "Concrete", "Building", "Dirt", "water", "oiltank", "Health" };
		for (int i = 0; i < targets.Length; i++) {
			// Bearings step by 40 degrees at 10 units: i = 0 puts Metal at 40 degrees, about (6.4,
			// 0, 7.7), and i = 7 puts Health at 320. No target sits at bearing 0, where the first
			// sniper stands.
			GameObject target = Place(Obj(targets[i], null, 0), (i + 1) * 40, 10);
			target.tag = targets[i];
			target.AddComponent<Collider>();
		}

		GameObject mplayers = player;
		// mplayers, which the level end receives, is the player in every battle scene except level
		// 1. There it is the PlayerCamp that LevelOne returns switched off.
		if (scene == 2) mplayers = LevelOne(player, enemies);
		// levelEnd is dynamic because its type is picked at run time. The five assignments below
		// bind then, so each of the seven types needs all five members, or the assignment throws.
		dynamic levelEnd = Obj("LevelEnd", null, 0).AddComponent(levelEnds[scene - 2]);
		levelEnd.Enemies = enemies;
		levelEnd.mplayers = mplayers;
		levelEnd.guiskins = Skin(4);
		levelEnd.NextLevelTexture = Tex("NextLevel");
		levelEnd.buttonClick = Sound("buttonClick");
	}

	// A sniper at a bearing and distance from the player: the first attacks, the others stand beyond the
	// activation range, fire-ready, or within their sniperOutRange, pointing their guns.
	static void Sniper(string name, GameObject enemies, PlayerFire fire, GameObject prefabs, float bearing, float distance, float outRange) {
		// With no death names, Enemy gives the sniper's own Animation no clips; Place then
		// replaces the z of 0 with the bearing and distance.
		GameObject sniper = Place(Enemy(name, "SniperEnemy", enemies, 0), bearing, distance);
		sniper.AddComponent<AudioSource>();
		// The model child carries all fourteen clips: the two dying clips last 3 seconds and the
		// rest last 1.
		GameObject model = Clips(Place(Obj("model", sniper, 0), bearing, distance), "walk", 1f, "run", 1f, "pointing_gun", 1f, "fire_standing", 1f, "fire_walking", 1f, "fire_running", 1f, "fire_sitting", 1f,
			"stand_to_squat", 1f, "squat_to_stand", 1f, "Daying_on_back", 3f, "Daying_on_belt", 3f, "idle", 1f, "attack", 1f, "fire_ready", 1f);
		SniperEnemyAI ai = sniper.AddComponent<SniperEnemyAI>();
		// These are fresh clips of length 1 that share only their names with the model's states.
		ai.walkAnim = Clip("walk");
		ai.runAnim = Clip("run");
		ai.pointingGunAnim = Clip("pointing_gun");
		ai.fireStandingAnim = Clip("fire_standing");
		ai.fireWalkingAnim = Clip("fire_walking");
		ai.fireRunningAnim = Clip("fire_running");
		ai.fireSittingAnim = Clip("fire_sitting");
		ai.fromStandToSquatAnim = Clip("stand_to_squat");
		ai.fromSquatToStandAnim = Clip("squat_to_stand");
		ai.dyingOnBackAnim = Clip("Daying_on_back");
		ai.dyingOnBeltAnim = Clip("Daying_on_belt");
		ai.idleAnim = Clip("idle");
		ai.attackAnim = Clip("attack");
		ai.fireReadyAnim = Clip("fire_ready");
		ai.model = model.transform;
		ai.enemyForDist = sniper.transform;
		// fire sits on the player object, so this is the player's transform.
		ai.playerForDist = fire.transform;
		ai.attackDist = 25;
		ai.sniperOutRange = outRange;
		ai.damageGO = fire.damageGO;
		// Each sniper gets its own Bullet, with a Rigidbody, and its own MuzzleFlash under the
		// switched-off Prefabs. The bullet and flame positions are children of the sniper, placed
		// at its spot.
		ai.bullet = Obj("Bullet", prefabs, 0).transform;
		ai.bullet.gameObject.AddComponent<Rigidbody>();
		ai.bulletPosition = Place(Obj("BulletPosition", sniper, 0), bearing, distance).transform;
		ai.flamePos = Place(Obj("FlamePosition", sniper, 0), bearing, distance).transform;
		ai.flame = Obj("MuzzleFlash", prefabs, 0);
		ai.zombieAttack1 = Sound("sniperAttack");
		ai.playerHit1 = Sound("playerHit");
	}

	// Level 1's intro and flow: the player and the army come after the intro; shooting the vehicle enemies
	// sends the helicopter to the camp, where the enemies that the level end waits for stand. Returns the camp.
	static GameObject LevelOne(GameObject player, GameObject enemies) {
		// The main enemy group starts switched off in level 1; the same object becomes EnemyCamp
		// and the level end's Enemies.
		enemies.SetActive(false);
		GameObject army = Obj("ArmyEnemy", null, 0);
		GameObject vehicleEnemies = Obj("VehicleEnemies", army, 0);
		Enemy("VehicleEnemy1", "PatrolEnemy", vehicleEnemies, 10, "Daying_on_back", "Daying_on_belt");
		Enemy("VehicleEnemy2", "PatrolEnemy", vehicleEnemies, 12, "Daying_on_back", "Daying_on_belt");
		GameObject playerCamp = Obj("PlayerCamp", null, 0);
		playerCamp.SetActive(false);

		ActvatorVeh_To_Player intro = Obj("Intro", null, 0).AddComponent<ActvatorVeh_To_Player>();
		intro.vehcalsEnemy = Obj("IntroVehicles", null, 0);
		intro.ArmyEnemy = army;
		intro.Player = player;
		intro.Cam1 = Camera("Cam1", null);
		intro.Cam2 = Camera("Cam2", null);
		intro.Cam3 = Camera("Cam3", null);

		EnemyCheckKilled flow = Obj("LevelFlow", null, 0).AddComponent<EnemyCheckKilled>();
		flow.HeliToCamp = Obj("HeliToCamp", null, 0);
		flow.heliToCampCam = Camera("HeliToCampCamera", flow.HeliToCamp);
		flow.aicoming = flow.HeliToCamp.AddComponent<HeliAI>();
		flow.aiback = flow.HeliToCamp.AddComponent<HeliAIReturn>();
		// The frame loop skips disabled behaviours, so of the two helicopter scripts on
		// HeliToCamp, only HeliAI starts and updates until HeliAIReturn is enabled.
		flow.aiback.enabled = false;
		flow.HeliVehcal = Obj("HeliVehicle", null, 0);
		flow.EnemyHeli1 = Obj("EnemyHeli", null, 0);
		flow.EnemyHeliCam1 = Camera("EnemyHeliCamera", null);
		flow.perashootEnemy1 = Obj("ParachuteEnemy1", flow.EnemyHeli1, 0);
		flow.perashootEnemy2 = Obj("ParachuteEnemy2", flow.EnemyHeli1, 0);
		flow.perashootEnemy3 = Obj("ParachuteEnemy3", flow.EnemyHeli1, 0);
		flow.ScriptAiPerashootEnemy1 = flow.perashootEnemy1.AddComponent<StaticEnemyAI>();
		flow.ScriptAiPerashootEnemy2 = flow.perashootEnemy2.AddComponent<StaticEnemyAI>();
		flow.ScriptAiPerashootEnemy3 = flow.perashootEnemy3.AddComponent<StaticEnemyAI>();
		flow.JoyStickText = Obj("JoyStickText", null, 0);
		flow.JoyStickText1 = Obj("JoyStickText1", null, 0);
		flow.EnemiesVeh = vehicleEnemies;
		flow.EnemiesCamp = flow.EnemyCamp = enemies;
		flow.PlayerCamp = playerCamp;
		flow.PlayerVehcals = Obj("PlayerVehicles", army, 0);
		return playerCamp;
	}

	public static void ComingSoon() {
		h screen = Obj("ComingSoon", null, 0).AddComponent<h>();
		screen.bg = Tex("comingSoon");
		screen.mySkin = Skin(6);
	}

	/// <summary>
	/// Creates the named object, hangs it under parent when one is given, and sets only the z of
	/// its position; every other helper starts from this.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float z) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.position.z = z;
		return o;
	}

	// Puts the object at a bearing in degrees and a distance from the origin.
	static GameObject Place(GameObject o, float bearing, float distance) {
		// Bearing 0 points along +z and 90 along +x, on the ground plane: bearing 90 at 10 units
		// gives about (10, 0, 0). The whole position is replaced, including any z that Obj set.
		o.transform.position = new Vector3(distance * (float)Math.Sin(bearing * Math.PI / 180), 0, distance * (float)Math.Cos(bearing * Math.PI / 180));
		return o;
	}

	static GameObject Camera(string name, GameObject parent) {
		GameObject o = Obj(name, parent, 0);
		// Camera here is the engine's component type, because a type argument looks up types only,
		// not this method of the same name.
		o.AddComponent<Camera>();
		return o;
	}

	static GameObject Enemy(string name, string tag, GameObject parent, float z, params string[] deaths) {
		GameObject o = Obj(name, parent, z);
		o.tag = tag;
		o.AddComponent<CapsuleCollider>();
		o.AddComponent<Rigidbody>();
		o.AddComponent<Animation>();
		// Each death clip lasts 3 seconds and is stored under its own name; with no names given,
		// the Animation stays empty.
		foreach (string death in deaths) o.animation.AddClip(new AnimationClip(death, 3f), death);
		return o;
	}

	// Adds clips given as name, length pairs.
	static GameObject Clips(GameObject o, params object[] clips) {
		Animation animation = o.AddComponent<Animation>();
		// Pairs are read as (string, float), so each length must be a float such as 2f: a boxed
		// int or double fails the cast, and an odd count runs past the array's end.
		for (int i = 0; i < clips.Length; i += 2) animation.AddClip(new AnimationClip((string)clips[i], (float)clips[i + 1]), (string)clips[i]);
		return o;
	}

	static AnimationClip Clip(string name) { return new AnimationClip(name, 1f); }

	static Texture Tex(string name) { return new Texture(name, 64, 64); }

	static AudioClip Sound(string name) { return new AudioClip(name, 1f); }

	static GUISkin Skin(int count) {
		// customStyles gets exactly count entries, each a new default style, so indexes 0 to count
		// - 1 are never null.
		GUISkin skin = new GUISkin { customStyles = new GUIStyle[count] };
		for (int i = 0; i < count; i++) skin.customStyles[i] = new GUIStyle();
		return skin;
	}
}
