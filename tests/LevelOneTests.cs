/*
 * Checks scene 2's intro and camp timeline by loading the scene, waiting set times or running
 * frames until a condition holds, then reading which named objects are active in the hierarchy.
 */
using UnityEngine;
using Xunit;

public class LevelOneTests : Game {
	[Fact]
	public void IntroSwitchesCamerasThenBringsThePlayerAndTheArmyAt13Seconds() {
		// The waits add up: Cam3 at 1 s, Cam2 at 3.5 s, Cam1 at 6.5 s, intro vehicles at 12.8 s,
		// and player and army at 13.3 s.
		Do("load 2", "wait 1");
		Assert.True(Active("Cam3") && !Active("Cam2") && !Active("Cam1") && !Active("Player") && !Active("ArmyEnemy"));
		Do("wait 2.5");
		Assert.True(Active("Cam2") && !Active("Cam3"));
		Do("wait 3");
		Assert.True(Active("Cam1") && !Active("Cam2"));
		Do("wait 6.3");
		Assert.True(Active("IntroVehicles") && !Active("Player"));
		Do("wait 0.5");
		Assert.True(Active("Player") && Active("ArmyEnemy") && !Active("IntroVehicles"));
	}

	[Fact]
	public void KillingTheVehicleEnemiesSendsTheHeliToTheCampAndRunsTheTimeline() {
		Do("load 2", "wait 13.3");
		Until(() => PlayerFire.count == 2, fire: true);
		Until(() => output.ToString().Contains("level 1 enemies dead"));
		Assert.True(!Active("PlayerVehicles") && !Active("HeliVehicle") && Active("HeliToCamp") && !Active("PlayerCamp"));
		Do("wait 4.1");
		Assert.True(Active("JoyStickText") && Active("JoyStickText1") && Active("PlayerCamp") && Active("Enemies") && !Active("HeliToCampCamera"));
		Assert.False(Find("HeliToCamp").GetComponent<HeliAI>().enabled);
		Assert.True(Find("HeliToCamp").GetComponent<HeliAIReturn>().enabled);
		Do("wait 11");
		Assert.True(Active("EnemyHeli") && Active("EnemyHeliCamera") && Active("ParachuteEnemy1"));
		Do("wait 0.5");
		Assert.False(Active("EnemyHeliCamera"));
		Do("wait 8.5");
		foreach (string name in new[] { "ParachuteEnemy1", "ParachuteEnemy2", "ParachuteEnemy3" }) {
			Assert.False(Active(name));
			Assert.True(Find(name).GetComponent<StaticEnemyAI>().enabled);
		}
	}

	[Fact]
	public void IsEnemyKilledSetInTheSceneStartsTheCampPhaseAfterOneSecond() {
		Do("load 2");
		Find("LevelFlow").GetComponent<EnemyCheckKilled>().isEnemyKilled = true;
		// Setting the flag at once gives a window: no camp at 0.9 s, camp and enemies by 1.1 s.
		Do("wait 0.9");
		Assert.False(Active("PlayerCamp"));
		Do("wait 0.2");
		Assert.True(Active("PlayerCamp") && Active("Enemies") && Active("JoyStickText"));
	}
}
