/*
 * Runs a timed intro. Vehicle enemies are shown while the view passes from Cam3 to Cam2 to Cam1,
 * three seconds apart. After that, the vehicle enemies are swapped for the player and the army
 * enemies.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ActvatorVeh_To_Player : MonoBehaviour {
	public GameObject vehcalsEnemy;
	public GameObject ArmyEnemy;
	public GameObject Player;
	public GameObject Cam1;
	public GameObject Cam2;
	public GameObject Cam3;
	
	public virtual IEnumerator Start () {
		Cam3.SetActive(true);
		vehcalsEnemy.SetActive(true);
		Cam1.SetActive(false);
		Cam2.SetActive(false);
		ArmyEnemy.SetActive(false);
		Player.SetActive(false);
		yield return new WaitForSeconds(3);		
		Cam2.SetActive(true);
		Cam3.SetActive(false);
		yield return new WaitForSeconds(3);		
		Cam1.SetActive(true);
		Cam2.SetActive(false);
		// Invoke finds DelayCallToPlayer by its name, so renaming the method silently stops the
		// swap. This delay counts from here, so the swap comes about 13 seconds after Start began.
		Invoke("DelayCallToPlayer",7);
	}
	
	public virtual void DelayCallToPlayer () {
		vehcalsEnemy.SetActive(false);
		Player.SetActive(true);
		ArmyEnemy.SetActive(true);
	}
	
}
