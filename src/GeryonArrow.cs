using System;
using System.Collections;
using UnityEngine;
// The turret on the middle of the body of Geryon will shoot projectiles.  The
// target will be pointed to at all times and the projectiles will be shot in
// the direction of the player.  The shootSpeed of the projectile defaults to
// 1500.

// Within the script we are giving the script itself a name and defining what
// kind of script it is.  This script is extending off the class "MonoBehavior"
// it needs to be a MonoBehavior in order to be attached to a game object as a
// component.  There are other kinds of classes you can use but for our purposes
// this is the most common.
[Serializable]
public class GeryonArrow : MonoBehaviour {
	
	// Reference to the character
	public Transform target;
	
	// Will the projectile shoot
	public bool shootProjectile;
	
	// Projectile wait time
	public bool canShoot;
	
	// Projectile sound
	public AudioClip projectileSound;
	
	// Projectile used by the turret
	public Transform projectile;
	public float shootSpeed;
	
	public GeryonArrow () {
		shootProjectile = true;
		canShoot = true;
		shootSpeed = 1500;
	}
	
	// Update is called once per frame
	// This funciton gets called every frame
	public virtual void Update () {
		// Shoot the projectile
		if (canShoot) {
				
			// THis function makes the projectile shoot and it travel down the
			// level.
			StartCoroutine (ShootWait ());
				
			canShoot = false;
		}
		transform.LookAt (target);
	}
	
	public virtual IEnumerator ShootWait () {
		// This creates an object
		Transform clone;
		
		// This plays the sound for the projectile
		audio.PlayOneShot (projectileSound);
		
		// This instantiates a new object to be shot 
		clone = (Transform)Instantiate (projectile, transform.position, transform.rotation);
		
		// This applies a force - the shootSpeed
		clone.rigidbody.AddForce (clone.transform.forward * shootSpeed);
		
		// time delay between shots
		yield return new WaitForSeconds (1);
		
		// Allow shooting again
		canShoot = true;
	}
}
