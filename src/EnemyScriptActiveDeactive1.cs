/*
 * Switches an enemy from its patrol script to its AI script once the player comes within
 * attackDistance or a death animation is playing; the AI starts disabled and nothing here switches
 * it back.
 */
using UnityEngine;
[System.Serializable]
public class EnemyScriptActiveDeactive1 : MonoBehaviour {
	public PatrolBehavior2 patrolScript;
	public StaticEnemyAI AIscript;
	public int dis;
	public Transform player;
	public Transform enemy;
    public int attackDistance;
    public EnemyScriptActiveDeactive1()
    {
        attackDistance = 20;
    }
	public virtual void  Start(){
		AIscript.enabled = false;
	}
	
	public virtual void  Dealyit(){
	}
	
	
	public virtual void  Update(){	
		// dis truncates the distance (19.9 becomes 19) only for printing; the check below compares
		// the float distance with attackDistance.
		dis = (int)Vector3.Distance(enemy.position,player.position);	
		print(dis);				
		if(Vector3.Distance(enemy.position , player.position) <= attackDistance|| animation.IsPlaying("Daying_on_belt") ||animation.IsPlaying("Daying_on_back")||animation.IsPlaying("MG_Die_on_back")||animation.IsPlaying("MG_Die_on_belt")){
			patrolScript.enabled = false;
		 	AIscript.enabled = true;
		}
	}
}
