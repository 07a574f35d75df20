using UnityEngine;
using System;
using System.Collections;

// The following is a component script This means it must be attached
// to a game object in order to access the game object's components
// Components are such objects as colliders rigid body and meshes.

// Within the script we are giving the script itself a name and defining what
// kind of script it is.  This script is extending off the class "MonoBehavior"
// it needs to be a MonoBehavior in order to be attached to a game object as a
// component.  There are other kinds of classes you can use but for our purposes
// this is the most common.
[Serializable]
public class BeeDamage : MonoBehaviour {
	
	// These are member variables for this script
	public float damage = 1;
	public float damageTime = 0.5f;
	public bool withinRange;
	public bool canDamage = true;
	public GameObject target;

	// Use this for initialization
	// The swarm destroys itself after a few seconds
	public virtual void Start () {
		StartCoroutine(Suicide ());
		}
	
	// Update is called once per frame
	// This function gets called every frame
	public virtual void Update () 
	{
		// Damage the target while it is within range and the damage timer allows it
		if ( withinRange && canDamage )
		{
			Health targetHealth = (Health)target.GetComponent (typeof(Health));
			targetHealth.HealthDamage ((int)damage); 
			StartCoroutine(DoDamage());
			canDamage = false;
		}
	}	
	
	// If an object enters the trigger zone step through this function	
	public virtual void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Enemy" || col.gameObject.tag == "Player") {
			target = col.gameObject;
			withinRange = true;
		}
	}
	
	public virtual void OnTriggerStay (Collider col) {
		if (col.gameObject.tag == "Enemy" || col.gameObject.tag == "Player") {
			target = col.gameObject;
			withinRange = true;
		}
	}
	// If an object leaves the trigger zone step through this function	
	public virtual void OnTriggerExit () {
		withinRange = false;
	}
	
	public virtual IEnumerator DoDamage() {
		yield return new WaitForSeconds (damageTime);
		canDamage = true;
	}
	
	public virtual IEnumerator Suicide() {
		yield return new WaitForSeconds (7); 
		Destroy(this.gameObject);
	}
}
