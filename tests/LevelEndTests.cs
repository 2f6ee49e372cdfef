/*
 * Checks the level end screen of scenes 2 to 8: Clear loads a scene, turns off its Enemies and
 * shows the player object, after which the test reads the cleared flag, the drawn textures and the
 * scene that the screen's buttons load.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests : Game {
	// Empties the level: no active capsule collider is left under Enemies, and mplayers is shown.
	static void Clear(int scene) {
		Do("load " + scene, "wait 0.1");
		Find("Enemies").SetActive(false);
		Find(scene == 2 ? "PlayerCamp" : "Player").SetActive(true);
		Do("wait 0.1");
	}

	[Theory]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(6)]
	[InlineData(7)]
	[InlineData(8)]
	public void EachLevelEndRecordsItsLevelAndNextLoadsTheFollowingScene(int scene) {
		// The flag is named after the level, not the scene: scene 2 gives level1cleared, so
		// blanking it first shows that the end screen writes "true".
		string key = "level" + (scene - 1) + "cleared";
		PlayerPrefs.SetString(key, "");
		Clear(scene);
		Assert.Equal("true", PlayerPrefs.GetString(key));
		Assert.Contains(GUI.drawn, d => d.StartsWith("texture NextLevel"));
		Do("click 384 216");
		Assert.Equal(scene + 1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(2, "384 388")]
	[InlineData(5, "384 396")]
	public void ReplayReloadsTheLevelAndMenuLoadsTheMainMenu(int scene, string menu) {
		Clear(scene);
		GameObject end = Find("LevelEnd");
		Do("click 384 576");
		Assert.Equal(scene, Application.loadedLevel);
		// The reference was taken before the replay click, so it tests false only because the old
		// LevelEnd was destroyed.
		Assert.False(end);
		Clear(scene);
		Do("click " + menu);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void NoEndScreenWhileMplayersIsHiddenOrAnEnemyIsLeft() {
		Do("load 3", "wait 0.1");
		foreach (string name in new[] { "Sniper", "ReadySniper", "PointingSniper", "MachineGunEnemy" })
			Find(name).SetActive(false);
		Do("wait 0.1");
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("texture NextLevel"));
		Find("RifleEnemy").SetActive(false);
		Find("Player").SetActive(false);
		Do("wait 0.1");
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("texture NextLevel"));
		Find("Player").SetActive(true);
		Do("wait 0.1");
		Assert.Contains(GUI.drawn, d => d.StartsWith("texture NextLevel"));
	}
}
