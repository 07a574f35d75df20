/*
 * On a Fire1 press, spawns a spear clone and pushes it forward along its facing, and a collision
 * makes the object stick to whatever it hit.
 */
using UnityEngine;

[System.Serializable]
public class projectile : MonoBehaviour
{
	public Transform spear;
	public float throwSpeed = 1500;
	
	[System.NonSerialized]
	static public bool spearThrow = true;
	[System.NonSerialized]
	static public bool canSpear = true;
	
	void Update()
	{
		if(canSpear == true && spearThrow == true)
			if(Input.GetButtonDown("Fire1")){
			Transform newSpearClone;
			newSpearClone = Object.Instantiate(spear, transform.position, transform.rotation) as Transform;
			newSpearClone.rigidbody.AddForce(newSpearClone.transform.forward * throwSpeed);
			canSpear = false;
		}
	}
	
	void OnCollisionEnter(Collision col) 
	{
		// Parenting to the hit object and then removing the rigidbody and this script leaves the
		// object fixed in place on its target.
		transform.parent = col.gameObject.transform;
		Destroy(rigidbody);
		Destroy(this);
	}
}
