using System;
using UnityEngine;
// Holds the movement direction, movement target and facing direction of a
// character.

// Within the script we are giving the script itself a name and defining what
// kind of script it is.  This script is extending off the class "MonoBehavior"
// it needs to be a MonoBehavior in order to be attached to a game object as a
// component.  There are other kinds of classes you can use but for our purposes
// this is the most common.
[Serializable]
public class MovementMotor : MonoBehaviour {

	[HideInInspector]
	public Vector3 movementDirection;

	[HideInInspector]
	public Vector3 movementTarget;

	[HideInInspector]
	public Vector3 facingDirection;
}
