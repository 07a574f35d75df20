using System;
using System.Collections;
using UnityEngine;
// The game object this script is attached to is destroyed after deathClock
// seconds.

// Within the script we are giving the script itself a name and defining what
// kind of script it is.  This script is extending off the class "MonoBehavior"
// it needs to be a MonoBehavior in order to be attached to a game object as a
// component.  There are other kinds of classes you can use but for our purposes
// this is the most common.
[Serializable]
public class DestroyShit : MonoBehaviour {
	
	public float deathClock;
	
	public DestroyShit () {
		deathClock = 0.2f;
	}

	public virtual void Start () {
	
	}

	public virtual void Update () {
		StartCoroutine (DieForever ());
	}
	
	// After the given wait time purge the game object from the game
	public virtual IEnumerator DieForever () {
		yield return new WaitForSeconds (deathClock);
		Destroy (gameObject);
	}
}
