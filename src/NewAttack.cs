/*
 * The enemy's weapon. CanAttack(true) arms it and false disarms it: while armed, the player inside
 * its trigger takes damage through his PlayerInterface, and the hit disarms it, so one strike hits
 * once. ShootProjectile(true) shoots the projectile from the weapon along its forward with
 * shootSpeed.
 */
using UnityEngine;

[System.Serializable]
public class NewAttack : MonoBehaviour{
	public int damage = 10;
	public bool canAttack;
	public Transform projectile;
	public float shootSpeed = 1500;
	
	public virtual void  CanAttack ( bool attack  ){
		canAttack = attack;
	}
	
	public virtual void  OnTriggerStay ( Collider col  ){
		if(col.gameObject.tag == "Player" && canAttack){
			PlayerInterface target = col.gameObject.GetComponent(typeof(PlayerInterface)) as PlayerInterface;
			target.PlayerDamage(damage);
			canAttack = false;
		}
	}
	
	public virtual void  ShootProjectile ( bool shoot  ){
		if(shoot){
			Transform clone = Object.Instantiate(projectile, transform.position, transform.rotation) as Transform;
			clone.rigidbody.AddForce(clone.transform.forward * shootSpeed);
		}
	}
}
