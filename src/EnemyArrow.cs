using System;
using System.Collections;
using UnityEngine;
// This script is used for enemy arrows.  The arrow will either hit the player
// and stick to him while damaging him, fly away from the player after he has
// already been hit, stick to anything else it hits, or be destroyed by contact
// with a spear.  The arrow is destroyed after a short delay.

// Within the script we are giving the script itself a name and defining what
// kind of script it is.  This script is extending off the class "MonoBehavior"
// it needs to be a MonoBehavior in order to be attached to a game object as a
// component.  There are other kinds of classes you can use but for our purposes
// this is the most common.
[Serializable]
public class EnemyArrow : MonoBehaviour {
	
	public int damage;
	public float meleeRange;
	public bool spearHit;
	public bool damaging;
	public float spearSpeed;
	public Transform bloodSplatter;
	
	public EnemyArrow () {
		meleeRange = 20f;
		spearHit = true;
		damaging = true;
		spearSpeed = 1000;
	}
	
	// What do I do when I hit something?
	public virtual void OnCollisionEnter (Collision col) {
		// Reference to script to call damage function
		PlayerInterface healthScript;
		
		// Getting position of the object that is being hit
		Transform enemyPos;
		
		// Spear does not damage if it hits a spear
		if (col.gameObject.tag == "Spear") {
			Destroy (this.gameObject);
		}
		
		// If the spear enters the player and this is its first time
		// striking the player.  Then the spear sticks to the player and the
		// player receives damage.
		if (col.gameObject.tag == "Player" && damaging) {
			// Set damaging property to false in order to prevent repeated
			// damage of the spear hitting.
			damaging = false;
			
			// References script inside of the player so the player can take
			// damage
			healthScript = (PlayerInterface)col.gameObject.GetComponent (typeof(PlayerInterface));
			
			// Send what the amount is that the player should take in damage.
			healthScript.PlayerDamage (damage);
			bloodSplatter = (Transform)Instantiate (bloodSplatter, transform.position, Quaternion.identity);
			
			// Getting position of the object the arrow is hitting
			enemyPos = col.gameObject.transform;
			
			// The object becomes the parent meaning the projectile spear will
			// stay with the player.
			transform.parent = enemyPos;
			
			// Destroys the rigidbody so the arrow stops moving
			Destroy (this.rigidbody);
			
			// Disables the box collider doing this prevents the player from
			// sticking to the arrow.
			collider.enabled = false;
			
			// Destroy the arrow after a wait timer
			StartCoroutine (DestroyWait ());
		} else if (col.gameObject.tag == "Player") {
			// Spear goes flying off backwards away from the player
			rigidbody.AddForce (transform.forward * -100);
			
			// The arrow self destruct timer is set to start on his way.
			StartCoroutine (DestroyWait ());
			
			// Having this in the script prevents it from getting inside the
			// player
			damaging = false;
		} else {
			// If the projectile spear hit something that isn't the player he
			// sticks with it constantly
			// Getting position of the object the arrow is hitting
			enemyPos = col.gameObject.transform;
			
			// The object becomes the parent meaning the projectile spear will
			// stay with it.
			transform.parent = enemyPos;
			
			// Destroys the rigidbody so the arrow stops moving
			Destroy (this.rigidbody);
			
			// Disables the box collider doing this prevents the player from
			// sticking to the arrow.
			collider.enabled = false;
			
			// Destroy the arrow after a wait timer
			StartCoroutine (DestroyWait ());
		}
	}
	
	public virtual IEnumerator DestroyWait () {
		yield return new WaitForSeconds (3.5f); 
		Destroy (this.gameObject);
	}
	
	public virtual void DamagePlayer () {
		damaging = false;
	}
}
