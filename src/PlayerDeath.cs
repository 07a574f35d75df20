/*
 * The death of a clone: KillPlayer(true) takes the clone out of the game, false leaves it alive.
 */
using UnityEngine;

[System.Serializable]
public class PlayerDeath : MonoBehaviour{
	
	public virtual void  KillPlayer ( bool kill  ){
		if(kill)
			Destroy(gameObject);
	}
}
