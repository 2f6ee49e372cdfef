/*
 * Each frame, this switches an enemy between patrolling and its combat AI. The AI script runs
 * while the player is closer than StaticEnemyAI.enemyActivationDistance, or while any of four
 * death animations is playing; otherwise the patrol script runs.
 */
using UnityEngine;

[System.Serializable]
public class EnemyScriptActiveDeactive : MonoBehaviour {
	public PatrolBehavior patrolScript;
	public StaticEnemyAI AIscript;
	public Transform player;
	public Transform enemy;
	
	public virtual void Start () {
		patrolScript.enabled = true;
		AIscript.enabled = false;
	}
	
	public virtual void Dealyit () {
		patrolScript.enabled = true;
		AIscript.enabled = false;
	}
	
	public virtual void Update () {
		// Both scripts' enabled flags are rewritten every frame, so any other code that changes
		// them is overridden.
		if (Vector3.Distance(enemy.position, player.position) < StaticEnemyAI.enemyActivationDistance || animation.IsPlaying("Daying_on_belt") || animation.IsPlaying("Daying_on_back") || animation.IsPlaying("MG_Die_on_back") || animation.IsPlaying("MG_Die_on_belt")) {
			patrolScript.enabled = false;
			AIscript.enabled = true;
		}
		else {
			patrolScript.enabled = true;
			AIscript.enabled = false;
		}
	}
	
}
