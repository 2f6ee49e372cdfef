/*
 * Moves the level from the vehicle fight to the camp fight. Start sets up the hidden starting
 * state. Each frame, Update checks whether any capsule colliders are left under EnemiesVeh. Once
 * none remain while PlayerVehcals is active, it hides the player's vehicles and schedules three
 * methods by name through Invoke: onPlayer at 4 s, EnemyHeli at 15 s and activeFalsePerashoot at
 * 24 s. Start calls onPlayer after one second only if isEnemyKilled is already true when it runs,
 * for example when it is set in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class EnemyCheckKilled : MonoBehaviour {
	public GameObject heliToCampCam;
	public HeliAI aicoming;
	public HeliAIReturn aiback;
	public StaticEnemyAI ScriptAiPerashootEnemy1;
	public StaticEnemyAI ScriptAiPerashootEnemy2;
	public StaticEnemyAI ScriptAiPerashootEnemy3;
	public GameObject perashootEnemy1;
	public GameObject perashootEnemy2;
	public GameObject perashootEnemy3;
	public GameObject EnemyHeliCam1;
	public GameObject EnemyHeli1;
	public GameObject EnemyCamp;
	public GameObject JoyStickText;
	public GameObject JoyStickText1;
	public GameObject EnemiesVeh;
	public GameObject EnemiesCamp;
	public bool isEnemyKilled  = false;
	public GameObject PlayerCamp;
	public GameObject PlayerVehcals;
	public GameObject HeliToCamp;
	public GameObject HeliVehcal;
	
	public virtual void Start () {
		JoyStickText.SetActive(false);
		JoyStickText1.SetActive(false);
		ScriptAiPerashootEnemy1.enabled = false;
		ScriptAiPerashootEnemy2.enabled = false;
		ScriptAiPerashootEnemy3.enabled = false;
		EnemyHeli1.SetActive(false);
		EnemyHeliCam1.SetActive(false);
		EnemyHeli1.SetActive(false);
		JoyStickText.SetActive(false);
		JoyStickText1.SetActive(false);
		HeliToCamp.SetActive(false);
		if (isEnemyKilled == true) {
			Invoke("onPlayer",1);
		}
	}
	
	public virtual void EnemyHeli () {
		EnemyHeli1.SetActive(true);
		EnemyHeliCam1.SetActive(true);
		// The enemy helicopter camera is shown for only half a second before DisactiveCam turns it
		// off again.
		Invoke("DisactiveCam",0.5f);
	}
	
	public virtual void DisactiveCam () {
		EnemyHeliCam1.SetActive(false);
	}
	
	public virtual void Update () {
		// Turning PlayerVehcals off inside this block makes the condition false on later frames,
		// so the invokes are scheduled only once. GetComponentsInChildren without includeInactive
		// skips inactive GameObjects, so an enemy whose object has been deactivated counts as
		// dead.
		if (EnemiesVeh.GetComponentsInChildren<CapsuleCollider>().Length == 0 && PlayerVehcals.activeInHierarchy == true) {
			PlayerVehcals.SetActive(false);
			print("level 1 enemies dead");
			isEnemyKilled = true;
			HeliVehcal.SetActive(false);
			HeliToCamp.SetActive(true);
			Invoke("onPlayer", 4);
			Invoke("EnemyHeli",15);
			Invoke("activeFalsePerashoot", 24);
		}
	}
	
	public virtual void activeFalsePerashoot () {
		perashootEnemy1.SetActive(false);
		perashootEnemy2.SetActive(false);
		perashootEnemy3.SetActive(false);
		ScriptAiPerashootEnemy1.enabled = true;
		ScriptAiPerashootEnemy2.enabled = true;
		ScriptAiPerashootEnemy3.enabled = true;
		perashootEnemy2.SetActive(false);
		perashootEnemy3.SetActive(false);
		ScriptAiPerashootEnemy3.enabled = true;
	}
	
	public virtual void onPlayer () {
		JoyStickText.SetActive(true);
		JoyStickText1.SetActive(true);
		PlayerCamp.SetActive(true);
		aicoming.enabled = false;
		aiback.enabled = true;
		heliToCampCam.SetActive(false);
		EnemiesCamp.SetActive(true);
	}
	
}
