using System;
using System.Collections;
using UnityEngine;
// BowManAim points for each frame to the target.  The bowman will be seen
// constantly turning towards the player.  Each turn happens lookWait seconds
// after the frame that requested it.

// Within the script we are giving the script itself a name and defining what
// kind of script it is.  This script is extending off the class "MonoBehavior"
// it needs to be a MonoBehavior in order to be attached to a game object as a
// component.  There are other kinds of classes you can use but for our purposes
// this is the most common.
[Serializable]
public class BowManAim : MonoBehaviour
{
	// The target object we wish to aim at
	public Transform target;
	
	public float lookWait;

	public BowManAim ()
	{
		lookWait = 0.1f;
	}
	
	// This function gets called every frame
	public virtual void Update ()
	{
		StartCoroutine (Wait ());
	}

	public virtual IEnumerator Wait ()
	{
		yield return new WaitForSeconds (lookWait);

		// This is the function that does the magic of aiming at the target
		transform.LookAt (target);
	}

	// When there is a trigger collider on a game object, this function is called
	// for every object that enters the space defined by the trigger collider.

	// The collider from the object that has entered the collider attached to the
	// current Game Object has been passed in here to take this action.
	public virtual void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player") {
			// If the tag on the object that has entered is 'Player' set the
			// transform of the object that has entered as the current target of
			// the bow man such that he will be seen aiming at the player.
			target = col.gameObject.transform;
		}
	}
}
