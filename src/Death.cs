using System;
using UnityEngine;
// The death state is set on the animator and the death cry is played once from
// the audio source of the game object.

// Within the script we are giving the script itself a name and defining what
// kind of script it is.  This script is extending off the class "MonoBehavior"
// it needs to be a MonoBehavior in order to be attached to a game object as a
// component.  There are other kinds of classes you can use but for our purposes
// this is the most common.
[Serializable]
public class Death : MonoBehaviour {
	
	// audio for the death cry
	public AudioClip deathSound;
	
	// bool to check whether the death cry has played as to not repeat himself
	public bool die;
	
	public Death () {
		die = true;
	}
	
	// This function gets called every frame
	public virtual void Update () {
		// Set a reference to the animator
		var animatorComponent = (Animator)GetComponent (typeof(Animator));
		
		// Death state active via bool = true
		animatorComponent.SetBool ("Death", true);
		
		// If the bool for death is still true
		if (die) {
			// Call the function to play the death cry
			DeathCry ();
			
			// Set the bool for death to false so the death cry does not play
			// repeatedly
			die = false;
		}
	}
	
	public virtual void DeathCry () {
		// Play the death cry once from the audio source of the same game
		// object, scaled by the volume of the audio source.
		audio.PlayOneShot (deathSound,
			5 / audio.volume);
		
		// Set a reference to the animator
		var animatorComponent = (Animator)GetComponent (typeof(Animator));
		
		// Play the death animation clip
		animatorComponent.SetBool ("Death", true);
	}
}
