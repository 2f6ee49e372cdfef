using UnityEngine;

[System.Serializable]
public class PlayerProperties : MonoBehaviour {
	// On the 1000-point scale that PlayerFire's health bar reads.
	public static float playerHealth;
	public GameObject GunMachine;
	public GameObject GunTT;
	public GameObject RL;
	
	public virtual void loadPlayerProperties() {
		playerHealth = 1000;
	}
}
