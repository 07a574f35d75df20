/*
 * An enemy that each frame wakes or sleeps by its Z distance to PlayerBehavior.charPosZ, walks
 * along Z toward the player, stays on x = 0 and moves through a CharacterController with gravity.
 * Coroutines keep the timed state: AttackSwitch swaps foot and ranged mode, AttackTiming and
 * RangeAttackTiming raise the attack flags and later clear stationary, and WalkSoundTiming spaces
 * out footsteps. Update reads these flags on later frames to set Animator bools and to call
 * NewAttack.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Vindiluth : MonoBehaviour
{
	public AudioClip footsteps;
	public AudioClip swordSlash;
	public GameObject attackScript;
	public float waitTime = 1.0f;
	public float speed = 6.0f;
	public float jumpSpeed = 10.0f;
	public float gravity = 20.0f;
	public bool canJump = true;
	public float enemyPosZ;
	public float charPosZ;
	public float charPosY;
	public float playerDistance;
	public float attackDistance;
	public Transform other;
	public bool walkSoundPlay;
	public bool unsheathed;
	public bool attacking;
	public bool run;
	public bool walk;
	public float movement;
	public float enemyMove;
	public bool stationary;
	public float attackTiming = 0.12f;
	public float stationaryDuration = 0.2f;
	public float switchWait = 5.0f;
	public float stepTiming = 0.6f;
	public bool awake;
	public bool blocked;
	public bool footSoldier = true;
	public bool rangedSoldier;
	public bool rangeAttacking;
	public bool attackSwitchTiming;
	public bool canSwitchAttack = true;
	
	private Vector3 moveDirection = Vector3.zero;
	void Start(){}
	void Update()
	{
		// Only one AttackSwitch runs at a time, because it clears canSwitchAttack before its first
		// yield and later frames then skip this call.
		if(footSoldier == true && canSwitchAttack == true)
			StartCoroutine("AttackSwitch");
		Animator animate = GetComponent(typeof(Animator)) as Animator;
		CharacterController controller = GetComponent(typeof(CharacterController)) as CharacterController;
		charPosZ = transform.position.z;
		charPosY = transform.position.y;
		
		//formula to attack
		attackDistance = Vector3.Distance(other.position, transform.position);
		
		//enemy activates when relative distance with player Z pos is close enough
		charPosZ = transform.position.z;
		// The value is positive when the player is further along +Z. Between 30 and 50 units awake
		// keeps its last value, so a distance of 40 leaves an awake enemy awake and a sleeping one
		// asleep.
		playerDistance = PlayerBehavior.charPosZ - charPosZ;
		if(playerDistance < 30 && playerDistance > -30)
			awake = true;
		if(playerDistance > 50 || playerDistance < -50)
			awake = false;
			
		
		//Enemy movement
		if(footSoldier == true){
			if(awake == true && playerDistance > 6)
				enemyMove = 1;
			if(awake == true && playerDistance < -6)
				enemyMove = -1;
			// This check ignores awake, so any enemy within 6 units stops moving.
			if(playerDistance < 6 && playerDistance > -6)
				enemyMove = 0;
		}
			
		//prevents enemy sideways displacement
		if(transform.position.x > 0.01 || transform.position.x < -0.01){
			Vector3 pos = transform.position;
			pos.x = 0;
			transform.position = pos;
		}
		//moves enemy when on the ground
		if(controller.isGrounded && stationary == false){
			if(walkSoundPlay == true){
				walkSoundPlay = true;
				StartCoroutine("WalkingSounds");
				StartCoroutine("WalkSoundTiming");
			}

			//animations
			if(footSoldier == true){
				if(enemyMove > 0.01 || enemyMove < -0.01){
					walk = true;
					animate.SetBool("Locomotion", true);
				}
				else{
					walk = false;
					animate.SetBool("Locomotion", false);
				}

				if(walk == true)
					StartCoroutine("WalkingSounds");
			}
			
			
			if(footSoldier == true){
				// StartCoroutine runs AttackTiming up to its first yield right away, so attacking
				// is already true when it is passed to CanAttack.
				if(attackDistance > 4 && attackDistance < 6){
					stationary = true;
					StartCoroutine("AttackTiming");
					NewAttack script = attackScript.GetComponent(typeof(NewAttack)) as NewAttack;
					script.CanAttack(attacking);
				}
				if(attacking == true)
					animate.SetBool("Attack", true);
				if(attacking == false)
					animate.SetBool("Attack", false);
			}
			if(rangedSoldier == true){
				// The ranged band is 4 to 30 units, and RangeAttackTiming keeps rangeAttacking
				// true for 4 seconds.
				if(attackDistance > 4 && attackDistance < 30){
					stationary = true;
					StartCoroutine("AttackTiming");
					StartCoroutine("RangeAttackTiming");
					NewAttack script = attackScript.GetComponent(typeof(NewAttack)) as NewAttack;
					script.ShootProjectile(attacking);
				}
				if(rangeAttacking == true)
					animate.SetBool("RangedAttack", true);
				else
					animate.SetBool("RangedAttack", false);
				
				if(rangeAttacking == false)
					animate.SetBool("RangedAttack", false);
			}
			if(blocked == true)
				animate.SetBool("Blocked", true);
			if(blocked == false)
				animate.SetBool("Blocked", false);
			
			// While stationary, speed is not applied, so z stays at enemyMove (−1, 0 or 1) instead
			// of ±speed.
			moveDirection = new Vector3(0, 0, enemyMove);
			if(stationary == false)
				moveDirection *= speed;
			// A Slerp with t = 1 turns the enemy straight to face its move direction, and the size
			// check keeps a zero vector out of LookRotation.
			if ((moveDirection.sqrMagnitude > 0.01) && (stationary == false))
        		transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (moveDirection), 1);
    	}
		else 
			animate.SetBool("Locomotion", false);
		
		// With gravity 20 at 60 fps, about 0.33 is taken from y each frame.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
		
		if(rangeAttacking == false)
			animate.SetBool("RangedAttack", false);
	}
	
	
	IEnumerator WalkingSounds(){
		if(walkSoundPlay == true && walk == true && canJump == true)
			audio.PlayOneShot(footsteps, 10/audio.volume);
		yield return new WaitForSeconds(waitTime);
	}
	IEnumerator SwordSound(){
		audio.PlayOneShot(swordSlash);
		yield return new WaitForSeconds(waitTime);
	}
	/// <summary>
	/// This clears walkSoundPlay for stepTiming seconds (0.4 when running, 0.6 when walking) and
	/// only runs when canJump is true.
	/// </summary>
	IEnumerator WalkSoundTiming(){
		if(run == true)
			stepTiming = 0.4f;
		else 
			stepTiming = 0.6f;
		if(canJump == true){
			walkSoundPlay = false;
			yield return new WaitForSeconds(stepTiming);
			walkSoundPlay = true;
		}
			
	}
	/// <summary>
	/// With the default values, stationary is cleared 0.32 seconds after the attack starts, once
	/// both waits have passed.
	/// </summary>
	IEnumerator AttackTiming(){
		attacking = true;
		yield return new WaitForSeconds(attackTiming);
		attacking = false;
		yield return new WaitForSeconds(stationaryDuration);
		stationary = false;
	}
	
	/// <summary>
	/// This stores the shield state, which is copied to the Blocked animator bool on each grounded
	/// frame.
	/// </summary>
	void Blocked(bool shieldStatus){
		blocked = shieldStatus;
	}
	
	IEnumerator RangeAttackTiming(){
		rangeAttacking = true;
		yield return new WaitForSeconds(4);
		rangeAttacking = false;
		stationary = false;
	}
	
	/// <summary>
	/// The enemy stays ranged for 4 seconds, then fights as a foot soldier and waits switchWait
	/// seconds before the next switch, which makes a 9-second cycle with the defaults.
	/// </summary>
	IEnumerator AttackSwitch(){
		enemyMove = 0;
		canSwitchAttack = false;
		rangedSoldier = true;
		footSoldier = false;
		yield return new WaitForSeconds(4);
		rangedSoldier = false;
		footSoldier = true;
		stationary = false;
		yield return new WaitForSeconds(switchWait);
		canSwitchAttack = true;
	}
}
