using System;
using System.Collections;
using UnityEngine;
// The enemy behavior is the primary method of attack for the enemy.  The
// footsoldier is the primary front-end ai attacker that attacks the player in a
// melee method when the player is between 4 and 6 units away.  The
// rangedsoldier will shoot a projectile when the player is between 4 and 30
// units away.  The enemy wakes up when the player comes close and walks
// towards the player until he is in range, stays stationary while attacking and
// waits aiAttackWaitTime between attacks.  The enemy is moved with the
// character controller under gravity:
// controller.Move(moveDirection*Time.deltaTime);  The enemy animations are
// driven through the bools Locomotion, Attack, RangedAttack and Blocked of the
// animator.  Adjusting the speed variable will adjust the speed of the enemies
// walking as well.

// Within the script we are giving the script itself a name and defining what
// kind of script it is.  This script is extending off the class "MonoBehavior"
// it needs to be a MonoBehavior in order to be attached to a game object as a
// component.  There are other kinds of classes you can use but for our purposes
// this is the most common.
[Serializable]
public class EnemyBehavior : MonoBehaviour
{
	
	public AudioClip footsteps;
	public AudioClip swordSlash;

	// Reference to the attacks
	public GameObject attackScript;

	public float waitTime = 1;
	public float speed = 6;
	public float jumpSpeed = 10;
	public float gravity = 20;
	public bool canJump = true;
		
	// declaring for certain calculations
	public float enemyPosZ;
	public float charPosZ;
	public float charPosY;
	
	// playerDistance is the distance from the player along the z axis.
	// basically how far are u away player?
	public float playerDistance;
	public float attackDistance;
		
	// Reference to the player's transform object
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
	public float stepTiming = 0.6f;
	public bool awake;
	public bool blocked;
	public bool footSoldier = true;
	public bool rangedSoldier;
	public float aiAttackWaitTime = 0.1f;
	public bool aiAttackWaitBool;
	public bool rangeAttacking;
	public bool canTime;
	
	// Character controller stuff
	private Vector3 moveDirection = Vector3.zero;
	
	// Use this for initialization
	// This function gets called once by Unity when the script loads
	public virtual void Start ()
	{
	}

	// This gets called every frame
	public virtual void Update ()
	{
		// Animation is active while update because of the attack timing.
		var animatorComponent = (Animator)GetComponent (typeof(Animator)); 
			
		var controller = (CharacterController)GetComponent (typeof(CharacterController));
			
		charPosZ = transform.position.z;
		charPosY = transform.position.y;
			
		// Distance to the player for attacking
		other = PlayerBehavior.playerTransform;
		attackDistance = Vector3.Distance (other.position, transform.position);
			
		// Getting the z position of the enemyBehavior object
		charPosZ = transform.position.z;
			
		// Maths
		playerDistance = PlayerBehavior.charPosZ - charPosZ;
			
		// Checking the playerDistance to get the enemy to awaken below 30
		// units and fall asleep again beyond 50 units.
		if (playerDistance < 30 && playerDistance > -30)
			awake = true;
		if (playerDistance > 50 || playerDistance < -50)
			awake = false;
			
		// enemyMove float will equal 1 if the enemy is awake and the player is
		// more than 6 units ahead.  enemyMove will become minus one if the
		// player is more than 6 units behind, and 0 in between.
		
		// 'Set the directions.  If the character is determined to be a footman
		// then he will adjust his position to within 6 units from the player
		if (footSoldier) {
			if (awake && playerDistance > 6)
				enemyMove = 1;
			if (awake && playerDistance < -6)
				enemyMove = -1;
			if (playerDistance < 6 && playerDistance > -6)
				enemyMove = 0;
		}

		// This resets the motion on the x axis so that he does not turn into
		// the level and fly away.
		if (transform.position.x > 0.01f || transform.position.x < -0.01f) {
			transform.position = new Vector3(0, transform.position.y, transform.position.z);
		}
	
		// Checking the characters ground zone
		if (controller.isGrounded && !stationary) {
			
			// Play the walking sound and restart its timing
			if(walkSoundPlay) 
			{
				walkSoundPlay = true;
				StartCoroutine(WalkingSounds ());
				StartCoroutine(WalkSoundTiming ());
			}
			
			// Make sure you walk and play animation if you are moving forward +
			// backwards
			if (footSoldier) {
				if (enemyMove > 0.01f || enemyMove < -0.01f) {
					walk = true;
					animatorComponent.SetBool ("Locomotion", true);
				} else {
					// Should not be walking anymore
					walk = false;
					animatorComponent.SetBool ("Locomotion", false);
				}
					
				if (walk)
					StartCoroutine(WalkingSounds ());
			}
			

				// If the distance from the character is between 4 and 6
				// units.  Play the attack animation.  While the enemy is
				// attacking he will not be shifting.  The attack waits for
				// aiAttackWaitTime to prevent the enemy from attacking the
				// player too quickly.
			if (footSoldier && attackDistance > 4 && attackDistance < 6) {
					
				// stationary = true stops the enemy from shifting while he is
				// in his attack.
				stationary = true;
					
				// Determining whether the ai is attacking or not.
				if (canTime) {
						
					canTime = false;
						
					// The enemy has to wait a moment whenever he wants to
					// attack.
					StartCoroutine (TheAiNeedsToWait ());
				}
					
				// Basically enter the true statement when the ai is ready to
				// attack after having waited.	Then after having attacked
				// wait to go back to doing the attacking stuff again.
				if (aiAttackWaitBool) {
					if (attacking) {
						var attack = (NewAttack)attackScript.GetComponent (typeof(NewAttack));
						attack.CanAttack (attacking);
						attacking = false;
					}
					// Enemy plays attack ability in this situation
					animatorComponent.SetBool ("Attack", true);
				} else
					animatorComponent.SetBool ("Attack", false);
			}
				
			if (rangedSoldier) {
				if (attackDistance > 4 && attackDistance < 30) {
						
					// stationary = true stops the enemy from shifting while he
					// is in his attack.
					stationary = true;
						
					// Having set the constant timing for this script to allow
					// when he can attack.
					StartCoroutine (AttackTiming ());
					StartCoroutine (RangeAttackTiming ());
					var attack = (NewAttack)attackScript.GetComponent (typeof(NewAttack));
					attack.ShootProjectile (attacking);
				}
					
				// Resetting the range attack
				if (rangeAttacking)
					animatorComponent.SetBool ("RangedAttack", true);
				else
					animatorComponent.SetBool ("RangedAttack", false);
					
				if (!rangeAttacking)
					animatorComponent.SetBool ("RangedAttack", false);
			}
				
			// Enemy blocks the melee attack of the player from damaging himself
			if (blocked)
				animatorComponent.SetBool ("Blocked", true);
			if (!blocked)
				animatorComponent.SetBool ("Blocked", false);
				
			// Setting the facing direction of the character along the z-axis
				
			moveDirection = new Vector3 (0, 0, enemyMove);
				
			// Apply the speed amount to the moveDirection
				
			if (!stationary)
				moveDirection *= speed;
				
			// Rotate the character to face the direction of movement when it
			// is not close to 0
			if (moveDirection.sqrMagnitude > 0.01f && !stationary)
				transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (moveDirection), 1);
		} else
			// You dont have to keep setting bools
			animatorComponent.SetBool ("Locomotion", false);
			
		// When enemy is in space and has not grounded the enemy can be seen
		// falling.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move (moveDirection * Time.deltaTime);
		
		// Resetting the cycle again
		if (!rangeAttacking)
			animatorComponent.SetBool ("RangedAttack", false);
	}
		
	// Actual sounds
	public virtual IEnumerator WalkingSounds ()
	{
		// plays the footstep sound while the enemy is walking.
		if (walkSoundPlay && walk && canJump)
			// Handles the volume setting for each of the walking sounds.
			audio.PlayOneShot (footsteps, 10 / audio.volume);
		// this is a wait timer on the walking
		yield return new WaitForSeconds (waitTime);
	}
		
	public virtual IEnumerator SwordSound ()
	{
		// plays sound for sword slashing
		audio.PlayOneShot (swordSlash);
		yield return new WaitForSeconds (waitTime);
	}
		
	// Walk sound timer
	public virtual IEnumerator WalkSoundTiming ()
	{
		// if the enemy is sprinting or walking the 'stepTiming' will adjust the
		// time between steps
		if (run)
			stepTiming = 0.4f;
		else
			stepTiming = 0.6f;
			
		// when the walking sounds are true you wait stepTiming
		if (canJump) {
			// Reset the sound
			walkSoundPlay = false;
				
			// wait to re-allow the walking sound to play
			yield return new WaitForSeconds (stepTiming);
				
			// Change polarity back
			walkSoundPlay = true;
		}
	}

	// Attack Timing and stationary motion redirect bool attacks
	public virtual IEnumerator AttackTiming ()
	{
		// enemy is attacking
		attacking = true;
		// stops movment so enemy can attack with bools
		yield return new WaitForSeconds (attackTiming);
			
		// attacking set to false and wait for attack to finish
		attacking = false;
			
		// having this set to true allows the next attack wait to start
		canTime = true;
			
		// stationaryDuration is a small delay before attack cycle repeats
		// itself
		yield return new WaitForSeconds (stationaryDuration);
			
		// stationary is normal movment back towards player
		stationary = false;
	}
		
	// When shield is attacked do not damage the enemy with sword attack effect
	public virtual void Blocked (bool shieldStatus)
	{
		blocked = shieldStatus;
	}
		
	// Range attack timing
	public virtual IEnumerator RangeAttackTiming ()
	{
		// the enemy will remain in the ranged attack position which after a
		// certain time will reset
		rangeAttacking = true;
		// time delay between ranged attacks
		yield return new WaitForSeconds (1);
		// enemy rangedattacking will equal false
		rangeAttacking = false;
	}
		
	// This timing function is built to have a time wait for both the times that
	// he attacks adn when he stops attacking
	public virtual IEnumerator TheAiNeedsToWait ()
	{
		// Determining whether or not the ai is attacking
		attacking = true;
		aiAttackWaitBool = true;
			
		// Allow the ai to attack for aiAttackWaitTime
		yield return new WaitForSeconds (aiAttackWaitTime);
			
		// Understanding that the ai has stopped attacking and allowing the
		// wait to start again.
		aiAttackWaitBool = false;
		canTime = true;
			
		// stationary is normal movment back towards player
		stationary = false;
	}
}
