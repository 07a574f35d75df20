using System;
using UnityEngine;
// Spikes kill a clone that touches them and send the player back to the
// current respawn point.  The death sound is played in both cases.

// Within the script we are giving the script itself a name and defining what
// kind of script it is.  This script is extending off the class "MonoBehavior"
// it needs to be a MonoBehavior in order to be attached to a game object as a
// component.  There are other kinds of classes you can use but for our purposes
// this is the most common.
[Serializable]
public class Spikes : MonoBehaviour {
	public Transform currentRespawn;
	public AudioClip deathSound;
	
	public virtual void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Clone") {
			// Death function for the clone
			var deathManager = (PlayerDeath)col.GetComponent (typeof(PlayerDeath));
			deathManager.KillPlayer (true);
				
			PlayDeathSound ();
		}
		if (col.gameObject.tag == "Player" && col.gameObject.tag != "Clone") {
			// Allows the player to spawn in the same location
			col.transform.position = currentRespawn.position;
				
			PlayDeathSound ();
		}
	}
	
	public virtual void PlayDeathSound() {
		// Play the death cry
		audio.PlayOneShot (deathSound, 10 / audio.volume);
	}
}
