/*
 * Drives one enemy each frame by comparing its distance to the player against two ranges: close
 * enough, it fights, with a looping attack animation, bursts of rigidbody bullets and a health
 * drain; farther out, it only plays aiming animations. Update picks the branch, and Attack is the
 * only path into the Invoke-scheduled callbacks: Spark for the muzzle flame, BulletFire for shots
 * and ZombieHitPlayer for the attack sound. The static flags isattack, isCameraChange and
 * enemiesStop are shared with every other instance of this class. While PlayerFire.isPause is set,
 * the enemy's animations stop and its rigidbody is frozen.
 */
using UnityEngine;

[System.Serializable]
public class SniperEnemyAI : MonoBehaviour
{
	public AnimationClip walkAnim;
	
	public AnimationClip runAnim;
	
	public AnimationClip pointingGunAnim;
	
	public AnimationClip fireStandingAnim;
	
	public AnimationClip fireWalkingAnim;
	
	public AnimationClip fireRunningAnim;
	
	public AnimationClip fireSittingAnim;
	
	public AnimationClip fromStandToSquatAnim;
	
	public AnimationClip fromSquatToStandAnim;
	
	public AnimationClip dyingOnBackAnim;
	
	public AnimationClip dyingOnBeltAnim;
	
	public AnimationClip idleAnim;
	
	public AnimationClip attackAnim;
	
	public AnimationClip fireReadyAnim;
	
	public GameObject damageGO;
	
	public Transform bullet;
	
	public Transform bulletPosition;
	
	public AudioClip enemyAudio;
	
	private float nextFire;
	
	/// <summary>
	/// Minimum number of seconds between two shots inside a burst.
	/// </summary>
	private float fireRate = 0.2F;
	
	private float bulletSpeed = 10f;
	
	/// <summary>
	/// Time in whole seconds before which Attack will not start another burst.
	/// </summary>
	private int nextBurstTime;
	
	/// <summary>
	/// Shots fired in the current burst; BulletFire resets it after the fifteenth shot.
	/// </summary>
	private int countBullets;
	
	private bool isMachineFire;
	
	public PlayerRotation SPlayerRotation;
	
	public AudioClip zombieFootStep;
		
	public AudioClip zombieAttack1;
	
	public AudioClip zombieAttack2;
		
	public AudioClip playerHit1;
		
	public AudioClip playerHit2;
	
	public Transform player;
	
	public Transform model;
	
	private Transform _me;
		
	public Transform enemyForDist;
	
	public Transform playerForDist;

	public Transform checkHitByEnemy;	
	
	public Transform flamePos;
	
	[System.NonSerialized]
	public static bool isattack;
		
	/// <summary>
	/// Holds the walking speed from Start so it can be restored when the player leaves attack
	/// range.
	/// </summary>
	private float tempspeed;
		
	public float localSpeed = 5f;
		
	public float attackDist = 5;
	
	private float time;
	
	private float alpha;
		
	public float sniperOutRange;
	
	private bool isZombieHit;
	
	private bool isZombieRun;

	[System.NonSerialized]
	public static bool isZombieHitPlayer;
	
	public bool isDrawBloodTexture;
	
	[System.NonSerialized]
	public static bool isCameraChange;

	[System.NonSerialized]
	public static bool enemiesStop;
	
	public Texture bloodTexture;
	
	public int enemyActivationDistance = 30;
	
	public GameObject flame;
		
	public PlayerProperties PlayerPropertiesVar;
	
	private float damage = .5f;
	
	/// <summary>
	/// Looks up the object named "Player" and caches the speed and transform. It loops the aim and
	/// attack clips and makes idle play once, then loads the "damage" texture from Resources.
	/// </summary>
	void Start ()
	{	
		isCameraChange = true;
		
		enemiesStop = false;
		
		player = GameObject.Find ("Player").transform;
		
		tempspeed = localSpeed;
		
		if (!_me){
			_me = transform;
		}
				
		model.animation[fireReadyAnim.name].wrapMode = WrapMode.Loop;
		
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;
		
		bloodTexture =(Texture)Resources.Load("damage",typeof(Texture));
	}

	void Update ()
	{
		if (PlayerFire.isPause) {
			
			model.animation.Stop();
			
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
						
		}
		
		else if (PlayerProperties.playerHealth <= 0) {
			
			model.animation.Stop (attackAnim.name);
			
			model.animation.Play (idleAnim.name);
					
		}
				
		else if (Vector3.Distance (playerForDist.position, enemyForDist.position) <= enemyActivationDistance && Vector3.Distance (playerForDist.position, enemyForDist.position) > sniperOutRange) {
			
			// This branch runs when the player is farther than sniperOutRange but no farther than
			// enemyActivationDistance. During a death clip all movement is frozen; otherwise only
			// X/Z movement and rotation are locked.
			if (!transform.Find ("model").animation.IsPlaying (dyingOnBackAnim.name)
			    && !transform.Find ("model").animation.IsPlaying (dyingOnBeltAnim.name)) {
					
				rigidbody.constraints = RigidbodyConstraints.FreezeRotation
										| RigidbodyConstraints.FreezePositionX
										| RigidbodyConstraints.FreezePositionZ;
					
			}
			
			if (transform.Find ("model").animation.IsPlaying (dyingOnBackAnim.name)
			    || transform.Find ("model").animation.IsPlaying (dyingOnBeltAnim.name)) {
					
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
					
			}
						
			// If an aiming clip is still playing, both are stopped and this frame ends, so
			// attacking starts no earlier than the next frame.
			if (transform.Find ("model").animation.IsPlaying (pointingGunAnim.name)
			    || transform.Find ("model").animation.IsPlaying (fireReadyAnim.name)) {
					
				model.animation.Stop (pointingGunAnim.name);
				
				model.animation.Stop (fireReadyAnim.name);
				
				return;
			
			}	
			
			// Within attackDist the enemy stops moving and calls Attack every frame, unless a
			// death clip is playing.
			if (Vector3.Distance (_me.position, player.position) <= attackDist) {
					
				localSpeed = 0;
					
				if (!model.animation.IsPlaying ("Daying_on_belt")
				    && !model.animation.IsPlaying ("Daying_on_back"))
					Attack ();
					
				rigidbody.constraints =	RigidbodyConstraints.FreezeRotation
											| RigidbodyConstraints.FreezePositionX
											| RigidbodyConstraints.FreezePositionZ;
					
				return;
	
			}
				
			else {
					
				// Out of attack range, the attack clip drops to layer -1, under the aiming clips
				// on layers 2 and 3, and the stored speed comes back.
				model.animation [attackAnim.name].layer = -1;
					
				localSpeed = tempspeed;
					
			}
				
		}
			
		else if (Vector3.Distance (_me.position, player.position) <= sniperOutRange) {
					
			model.animation [pointingGunAnim.name].layer = 2;
					
			if (!model.animation.IsPlaying ("Daying_on_back"))
				model.animation.Play (pointingGunAnim.name);
					
		} else {
					
			// When the enemy-to-player distance is beyond enemyActivationDistance, it holds its
			// place and loops the fire-ready clip on layer 3.
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation
									| RigidbodyConstraints.FreezePositionX
									| RigidbodyConstraints.FreezePositionZ;
					
			model.animation [fireReadyAnim.name].layer = 3;
					
			if (!model.animation.IsPlaying ("Daying_on_back"))
				model.animation.Play (fireReadyAnim.name);
				
		}
		
	}	
	
	public virtual void Attack()
	{
		isattack = true;
		
		// Health drops by one on every call, before the hit-animation check, so it keeps falling
		// for as long as the player stays in attack range.
		PlayerProperties.playerHealth--;
		
		if (model.animation.IsPlaying ("fallBack") || model.animation.IsPlaying ("fallToFace") || model.animation.IsPlaying ("hit1"))
			return;
		

		model.animation.Play (attackAnim.name);
		
		Invoke("Spark",.5f);
		
		// A new burst may start only once Time.time passes nextBurstTime.
		if (Time.time > nextBurstTime){
			Invoke("BulletFire",0);	
		}
		
		model.animation [attackAnim.name].layer = 1;
		
		if (model.animation.IsPlaying("hit1")){
			print ("Hit by player");
		}
				
		// Turns a fraction of the way toward the player each frame, then zeroes pitch and roll so
		// the model stays upright.
		model.rotation = Quaternion.Slerp (model.rotation, 
						Quaternion.LookRotation (player.position - model.position), 
						Time.deltaTime * 9);
				
		model.eulerAngles = new Vector3 (0, model.eulerAngles.y, 0);

				
		// The flag lets only one ZombieHitPlayer call be pending at a time; the call clears it 2
		// seconds later.
		if (!isZombieHit) {
			isZombieHit = true;
			Invoke ("ZombieHitPlayer", 2);
		}
		
		damageGO.SetActive(true);			
				
	}
	
	public virtual void ZombieHitPlayer(){
		
		audio.PlayOneShot (zombieAttack1, 2);
		
		isZombieHit = false;
		
	}

	public virtual void ZombieRun(){
		
	}	
	
	public virtual void PlayerHit(){
		
		audio.PlayOneShot (playerHit1, 2);
		
	}
	
	public virtual void ForDrawingBloodTexture()
	{
		isDrawBloodTexture = false;
	}
	
	/// <summary>
	/// Spawns a short-lived flame at flamePos and schedules itself again after 10 seconds.
	/// </summary>
	public virtual void Spark(){
		
		GameObject flameOne = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
		
		Destroy(flameOne,0.00000007f);
		
		Invoke("Spark",10);
		
	}
	
	public virtual void StartOldCamera()
	{	
		isCameraChange = false;
		
		enemiesStop = false;
		
		print("camera changed");
	}
	
	/// <summary>
	/// Fires at most once per fireRate seconds. The bullet's local velocity (0, -32, bulletSpeed +
	/// 100) is turned into world space by the enemy's transform.
	/// </summary>
	public virtual void BulletFire()
	{
		if (Time.time > nextFire){
		isMachineFire = true;
		nextFire = Time.time + fireRate;
		Transform clone;
		clone = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
		clone.rigidbody.velocity = transform.TransformDirection(new Vector3(0,-32, bulletSpeed + 100));
		Destroy(clone.gameObject,2.5F);
		countBullets++;
		
		// The fifteenth shot ends the burst. For example, at Time.time 12.7 the next burst may
		// begin after 15, because the sum is truncated to an int.
		if (countBullets > 14){
			countBullets = 0;
			nextBurstTime = (int)(3+Time.time);
			isMachineFire = false;
		}
}
	}
	
}
