/*
 * Checks the player's weapons, hits, pickups, scope, pause and game over in scene 3. Most tests
 * hold F through Until, which runs frames until a counter of PlayerFire or an object reaches the
 * wanted state, then assert on component fields, active objects, GUI.drawn, PlayerPrefs and
 * printed sounds. The fire field is set by Level or by the test itself before any of this.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerFireTests : Game {
	PlayerFire fire;

	/// <summary>
	/// Loads scene 3, turns the player with the given command and hides the sniper so that it takes
	/// no part.
	/// </summary>
	void Level(string turn) {
		Do("load 3", "wait 0.1", "turn " + turn);
		Find("Sniper").SetActive(false);
		fire = Find("Player").GetComponent<PlayerFire>();
	}

	[Fact]
	public void MachineGunPistolAndLauncherFireTheirRounds() {
		Level("20");
		Assert.Contains("label \"Score : 0\" (21.6, 115.2, 144, 144)", GUI.drawn);
		Until(() => fire.playerGunBurst == 1, fire: true);
		Until(() => fire.countReload == 60, fire: true);
		Assert.Equal(30, fire.playerGunBurst);
		// The magazine stays at 30 after key F 2.9 and has dropped after a further key F 1.5, so
		// firing resumes only between those two points.
		Do("key F 2.9");
		Assert.Equal(30, fire.playerGunBurst);
		Do("key F 1.5");
		Assert.True(fire.playerGunBurst < 30);

		Do("click 104 236");
		Assert.True(Active("GunTT") && !Active("GunMachine"));
		Until(() => fire.DplayerGunBurst == 1, fire: true);
		Until(() => fire.DplayerGunBurst == 8, fire: true);
		Assert.True(Find("GunTT").animation.IsPlaying("TTReload"));

		Do("click 104 344");
		Assert.True(Active("RL") && !Active("GunTT"));
		// Once the launcher is empty, firing on leaves counterRL at 0 and plays EmptyBurst
		// instead.
		Until(() => fire.counterRL == 0, fire: true);
		Do("key F 1.5");
		Assert.Equal(0, fire.counterRL);
		Assert.Contains("sound EmptyBurst", output.ToString());

		Do("click 104 455");
		Assert.True(Active("GunMachine") && !Active("RL"));
		Assert.Equal(fire.WEAPON_GUN, fire.SelWeapon);
	}

	[Fact]
	public void ReserveRunsOutAfterThreeReloads() {
		Level("20");
		// Both magazine and reserve at 0, and more firing changes neither.
		Until(() => fire.countReload == 0 && fire.playerGunBurst == 0, fire: true);
		Do("key F 5");
		Assert.Equal(0, fire.playerGunBurst);
		Assert.Equal(0, fire.countReload);
	}

	[Fact]
	public void EnemiesDieOnTheSecondHitAndTargetsAnswerByTag() {
		Do("load 3", "wait 0.1");
		fire = Find("Player").GetComponent<PlayerFire>();
		Until(() => !GameObject.Find("Sniper"), fire: true);
		Assert.True(GameObject.Find("EnemyRagdoll(Clone)"));
		Until(() => !Find("MachineGunEnemy").GetComponent<CapsuleCollider>().enabled, fire: true);
		Until(() => PlayerFire.count == 1, fire: true);
		GameObject rifle = Find("RifleEnemy");
		Assert.True(rifle.animation.IsPlaying("Daying_on_back") || rifle.animation.IsPlaying("Daying_on_belt"));
		Assert.Contains("label \"Score : 30\" (21.6, 115.2, 144, 144)", GUI.drawn);
		Do("wait 4");
		// Four seconds after its death the rifle enemy has been destroyed, so the reference tests
		// false.
		Assert.False(rifle);

		// Each turn of 40 brings the next target under the sights, so the order matters; a name
		// appears twice where two targets give the same effect.
		string[] effects = { "MetalEffect", "MetalEffect", "ConcreteEffect", "ConcreteEffect", "DirtEffect", "WaterEffect", "OilTankEffect" };
		foreach (string effect in effects) {
			Do("turn 40");
			Until(() => GameObject.Find(effect + "(Clone)"), fire: true);
		}
		Assert.Contains("sound metal", output.ToString());
		Assert.Contains("sound concrete", output.ToString());
		PlayerProperties.playerHealth = 300;
		Do("turn 40");
		Until(() => !Active("Health"), fire: true);
		// Shooting the Health pickup raises health from 300 to exactly 999.9999.
		Assert.Equal(999.9999f, PlayerProperties.playerHealth);
	}

	[Fact]
	public void EachEnemyDiesOnItsOwnSecondHit() {
		Do("load 3", "wait 0.1", "click 104 236");
		fire = Find("Player").GetComponent<PlayerFire>();
		// DplayerGunBurst counts pistol rounds, so each step is one shot: the first hits the
		// sniper, the sniper is moved aside so the second hits the machine gun, which survives one
		// hit, and the sniper put back dies from its own second hit.
		Until(() => fire.DplayerGunBurst == 7, fire: true);
		Place("Sniper", 50, 0);
		Until(() => fire.DplayerGunBurst == 6, fire: true);
		Assert.True(Find("MachineGunEnemy").GetComponent<CapsuleCollider>().enabled);
		Place("Sniper", 0, 20);
		Until(() => fire.DplayerGunBurst == 5, fire: true);
		Assert.False(GameObject.Find("Sniper"));
	}

	[Theory]
	[InlineData(1, "Daying_on_belt", 0.4f, 3.55f)]
	[InlineData(0, "Daying_on_back", 0.5f, 2.3f)]
	public void RifleEnemyPlaysItsDeathClipAtItsSpeedUntilRemoved(int seed, string clip, float speed, float removal) {
		Do("load 3", "wait 0.1");
		Place("RifleEnemy", 0, 5);
		// The seed picks the death clip: seed 1 plays Daying_on_belt at 0.4 and removes the enemy
		// near 3.55 s, seed 0 plays Daying_on_back at 0.5 near 2.3 s, checked 0.2 s before and 0.1
		// s after.
		Random.seed = seed;
		Until(() => PlayerFire.count == 1, fire: true);
		GameObject rifle = Find("RifleEnemy");
		Assert.Equal(speed, rifle.animation[clip].speed);
		Do("wait " + (removal - 0.2f));
		Assert.True(rifle && rifle.animation.IsPlaying(clip));
		Do("wait 0.3");
		Assert.False(rifle);
	}

	[Fact]
	public void RocketOnTankBodyCountsATankUnlessAWallStandsBefore() {
		Level("80");
		Do("click 104 344");
		// The wall gets a collider with the default radius of 0.5, placed between player and tank,
		// so the first rocket leaves counttank at 0.
		GameObject wall = new GameObject("Wall") { tag = "wall1" };
		wall.AddComponent<Collider>();
		Place("Wall", 4.9f, 0.9f);
		Until(() => fire.counterRL == 7, fire: true);
		Assert.Equal(0, PlayerFire.counttank);
		wall.SetActive(false);
		Do("wait 1");
		Until(() => fire.counterRL == 6, fire: true);
		Assert.Equal(1, PlayerFire.counttank);
		Do("wait 3");
		Assert.False(GameObject.Find("TankBody"));
	}

	[Fact]
	public void ScopeZoomsOnlyTheMachineGun() {
		Level("20");
		Do("click 1221 334");
		// Only the machine gun zooms to 10; after a second click, or with the pistol, the view
		// stays at 40.
		Assert.Equal(10, Find("Player").camera.fieldOfView);
		Assert.Contains(GUI.drawn, d => d.StartsWith("texture scope"));
		Do("click 1221 334");
		Assert.Equal(40, Find("Player").camera.fieldOfView);
		Do("click 104 236", "click 1221 334");
		Assert.True(PlayerFire.isSnipper);
		Assert.Equal(40, Find("Player").camera.fieldOfView);
	}

	[Fact]
	public void PauseMutesAndEachButtonRestores() {
		Level("0");
		Do("click 64 67");
		Assert.True(PlayerFire.isPause);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Find("Player").GetComponent<FirstPersonControl>().enabled);
		Do("click 1144 432");
		Assert.False(PlayerFire.isPause);
		Assert.Equal(1, AudioListener.volume);
		Do("key Escape", "click 1016 504");
		Assert.False(PlayerFire.isPause);
		// A restart gives the player a new PlayerFire and reloads scene 3.
		Assert.NotSame(fire, Find("Player").GetComponent<PlayerFire>());
		Assert.Equal(3, Application.loadedLevel);
		Do("key Escape", "click 1144 576");
		Assert.False(PlayerFire.isPause);
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(0, Application.loadedLevel);
		// With sound off, resuming from pause leaves the volume at 0.
		PlayerPrefs.SetString("SoundOn", "False");
		Do("load 3", "wait 0.1", "click 64 67", "click 1144 432");
		Assert.False(PlayerFire.isPause);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void GameOverStopsTheControlsAndSavesOnlyABeatenBest() {
		PlayerPrefs.SetInt("bestScore", 5);
		Do("load 3", "wait 0.1");
		fire = Find("Player").GetComponent<PlayerFire>();
		Until(() => !GameObject.Find("Sniper"), fire: true);
		fire.GameEndWrongly();
		Do("wait 0.1");
		Assert.False(fire.fpcScript.enabled || Active("JoystickBG") || Active("TouchPad"));
		Assert.Contains(GUI.drawn, d => d.StartsWith("texture gameOver"));
		// The best score of 5 is beaten by the 10 scored for the sniper and saved; the second game
		// over does not beat it, so 10 stays.
		Assert.Equal(10, PlayerPrefs.GetInt("bestScore"));
		Do("click 1016 504", "wait 0.1");
		Assert.True(PlayerProperties.playerHealth > 990);
		Find("Player").GetComponent<PlayerFire>().GameEndWrongly();
		Do("wait 0.1");
		Assert.Equal(10, PlayerPrefs.GetInt("bestScore"));
		Do("click 1144 576");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void HandlersWorkWhenCalled() {
		Level("160");
		Until(() => GameObject.Find("ConcreteEffect(Clone)"), fire: true);
		fire.BuildingFire();
		Assert.Equal(Find("Building").transform.position.z, GameObject.Find("BuildingFire(Clone)").transform.position.z);
		Assert.True(GameObject.Find("BuildingSmoke(Clone)"));
		fire.isPlayLevelExplosion = false;
		fire.LevelExplosionTrue();
		fire.ActivateNextZombiesCollection();
		Assert.True(fire.isPlayLevelExplosion && fire.collectionActivation);
	}
}
