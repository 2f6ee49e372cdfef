using UnityEngine;

/// <summary>
/// The attack AI of a static enemy, switched on and off by EnemyScriptActiveDeactive,
/// EnemyScriptActiveDeactive1 and EnemyCheckKilled.
/// </summary>
[System.Serializable]
public class StaticEnemyAI : MonoBehaviour {
	public static float enemyActivationDistance = 30;
}
