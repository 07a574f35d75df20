using System;
using UnityEngine;
// The camera will follow the player character around the level as he moves
// through the area.  It gives the feel of 2D orthographical 'sidescroller'.

// dampTime sets the intensity of the dampening effect when the character is
// first engaged in motion such that the camera does not go any faster than in
// the direction the character is going for a brief moment.  It then uses that
// same dampTime value to slightly hover back to the center of the characters
// position when no input is given.

// Within the script we are giving the script itself a name and defining what
// kind of script it is.  This script is extending off the class "MonoBehavior"
// it needs to be a MonoBehavior in order to be attached to a game object as a
// component.  There are other kinds of classes you can use but for our purposes
// this is the most common.
[Serializable]
public class CameraScript : MonoBehaviour {
	public float dampTime = 0.3f;
	private Vector3 velocity = Vector3.zero;
	public Transform target;
	public float characterDirection;
	public float movementDistance;
	
	public CameraScript () {
		// The value 0.2f places the character at 20% of the screen horizontally
		characterDirection = 0.2f;
		movementDistance = 50f;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Depending on the direction of movement, the character is placed on a
		// different side of the screen
		if (Input.GetKey ("a"))
			characterDirection = 0.6f;
		if (Input.GetKey ("d"))
			characterDirection = 0.4f;
		if (Input.GetKeyDown ("a") || Input.GetKeyDown ("d"))
			movementDistance = 46f;
		if (Input.GetKeyUp ("a") || Input.GetKeyUp ("d"))
			movementDistance = 48f;
		
		// This checks if the camera itself actually has a reference target to follow
		if (target) {
		
			// Find the current position of the target on the screen
			var point = camera.WorldToViewportPoint (target.position);
			
			// Using the x-axis is decided by the character
			// if statements in the update
			var delta = target.position - camera.ViewportToWorldPoint (new Vector3 (characterDirection, 0.5f, movementDistance));
			
			// Find where the camera needs to be
			var destination = transform.position + delta;
			
			// Smoothly move the camera towards its destination
			transform.position = Vector3.SmoothDamp (transform.position, destination, ref velocity, dampTime);
		}
	}
}
