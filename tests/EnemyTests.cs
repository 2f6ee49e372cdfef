/*
 * Checks how the rifle, machine gun and sniper enemies of scene 3 react to the player's distance,
 * to their own death clips, to pausing and to direct calls of the sniper's handlers. Each test
 * loads the level with the Game helpers, moves the Player with Place or plays a clip on an enemy's
 * Animation, then advances time with wait commands or single Engine.Frame calls before reading
 * component flags, GUI.drawn entries or the printed output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Game {
	/// <summary>
	/// Each name is added as a clip to the enemy's Animation just before it is played.
	/// </summary>
	static readonly string[] deaths = { "Daying_on_back", "Daying_on_belt", "MG_Die_on_back", "MG_Die_on_belt" };

	[Fact]
	public void RifleEnemyAttacksWhenNearOrDyingAndPatrolsOtherwise() {
		Do("load 3", "wait 0.1");
		GameObject rifle = Find("RifleEnemy");
		PatrolBehavior patrol = rifle.GetComponent<PatrolBehavior>();
		StaticEnemyAI ai = rifle.GetComponent<StaticEnemyAI>();
		Assert.True(ai.enabled && !patrol.enabled);
		Place("Player", 0, -10);
		Do("wait 0.1");
		Assert.True(patrol.enabled && !ai.enabled);
		foreach (string death in deaths) {
			rifle.animation.AddClip(new AnimationClip(death, 1), death);
			rifle.animation.Play(death);
			Do("wait 0.1");
			Assert.True(ai.enabled && !patrol.enabled);
			rifle.animation.Stop();
			Do("wait 0.1");
			Assert.True(patrol.enabled && !ai.enabled);
		}
	}

	[Fact]
	public void MachineGunEnemyAttacksForGoodWhenNearOrDying() {
		// The scene is reloaded for every clip because after a death clip the machine gun enemy
		// keeps attacking, with patrol off, even once the clip is stopped.
		foreach (string death in deaths) {
			Do("load 3");
			Place("Player", 0, -10);
			Do("wait 0.1");
			GameObject enemy = Find("MachineGunEnemy");
			StaticEnemyAI ai = enemy.GetComponent<StaticEnemyAI>();
			Assert.False(ai.enabled);
			enemy.animation.AddClip(new AnimationClip(death, 1), death);
			enemy.animation.Play(death);
			Do("wait 0.1");
			enemy.animation.Stop();
			Do("wait 0.1");
			Assert.True(ai.enabled && !enemy.GetComponent<PatrolBehavior2>().enabled);
		}
		Do("load 3");
		Place("Player", 0, 5);
		Do("wait 0.1");
		Assert.True(Find("MachineGunEnemy").GetComponent<StaticEnemyAI>().enabled);
		// Carriage returns are removed first so that 20 on a line of its own is found whatever the
		// line ending.
		Assert.Contains("\n20\n", output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void SniperFiresBurstsOf15AndHurtsThePlayerUntilItDies() {
		Do("load 3");
		List<float> shots = new List<float>();
		HashSet<GameObject> seen = new HashSet<GameObject>();
		int bloodFrames = 0;
		// Each new Bullet(Clone) is logged once at its Time.time, since HashSet.Add returns false
		// for a bullet already seen.
		for (int frame = 1; frame <= 240; frame++) {
			Engine.Frame();
			foreach (GameObject bullet in Engine.objects.Where(o => o.name == "Bullet(Clone)" && seen.Add(o))) shots.Add(Time.time);
			bloodFrames += GUI.drawn.Count(d => d.StartsWith("texture bloods"));
		}
		// Exactly 240 health is lost over 240 frames; the 15th shot comes less than 3.3 s after
		// the 1st and the 16th waits 2 to 3.3 s more, which is the gap between bursts.
		Assert.Equal(1000 - 240, PlayerProperties.playerHealth);
		Assert.True(bloodFrames > 30);
		Assert.True(Find("Damage").activeSelf);
		Assert.True(shots[14] - shots[0] < 3.3f);
		Assert.InRange(shots[15] - shots[14], 2f, 3.3f);
		Assert.Equal(3, output.ToString().Split('\n').Count(l => l.StartsWith("sound sniperAttack")));
		Until(() => PlayerProperties.playerHealth <= 0);
		Assert.Contains(GUI.drawn, d => d.StartsWith("texture gameOver"));
		Do("wait 0.1");
		Animation model = Find("model").animation;
		Assert.True(model.IsPlaying("idle") && !model.IsPlaying("attack"));
	}

	[Fact]
	public void SniperPointsWithinOutRangeStandsReadyBeyondActivationFreezesWhilePausedAndHoldsFireWhileDying() {
		Do("load 3");
		Animation model = Find("model").animation;
		SniperEnemyAI sniper = Find("Sniper").GetComponent<SniperEnemyAI>();
		// An out range of 21 keeps the sniper pointing without damage; at 0, with the player at
		// (0, -20), it only stands ready.
		sniper.sniperOutRange = 21;
		Do("wait 0.1");
		Assert.True(model.IsPlaying("pointing_gun"));
		Assert.Equal(1000, PlayerProperties.playerHealth);
		sniper.sniperOutRange = 0;
		Place("Player", 0, -20);
		Do("wait 0.1");
		Assert.True(model.IsPlaying("fire_ready") && !model.IsPlaying("attack"));
		Place("Player", 0, 0);
		// Escape pauses, which stops the model's clips and freezes the sniper's body; the click at
		// 1144 432 resumes before the reload.
		Do("key Escape", "wait 0.5");
		Assert.False(model.isPlaying);
		Assert.Equal(RigidbodyConstraints.FreezeAll, sniper.rigidbody.constraints);
		Assert.Equal(1000, PlayerProperties.playerHealth);
		Do("click 1144 432", "load 3");
		Find("model").animation.Play("Daying_on_back");
		Do("wait 0.5");
		Assert.Equal(1000, PlayerProperties.playerHealth);
	}

	[Fact]
	public void SniperHandlersWorkWhenCalled() {
		Do("load 3", "wait 0.1");
		SniperEnemyAI sniper = Find("Sniper").GetComponent<SniperEnemyAI>();
		sniper.isDrawBloodTexture = true;
		sniper.ForDrawingBloodTexture();
		sniper.StartOldCamera();
		sniper.PlayerHit();
		Assert.False(sniper.isDrawBloodTexture || SniperEnemyAI.isCameraChange);
		Assert.Contains("sound playerHit", output.ToString());
	}
}
