/*
 * Destroys objects tagged Clone that stay inside this trigger, but only after the player has once
 * left it.
 */
using UnityEngine;

[System.Serializable]
public class KillEveryone : MonoBehaviour{
	public bool canKill = false;
	
	public virtual void  OnTriggerExit ( Collider col  ){
		// Once set, this flag is never cleared.
		if(col.gameObject.tag == "Player")
			canKill = true;
	}
	
	public virtual void  OnTriggerStay ( Collider col  ){
		if(col.gameObject.tag == "Clone" && canKill){
			Destroy(col.gameObject);
		}
	}
}
