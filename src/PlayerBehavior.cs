/*
 * The player's controller, moved through its CharacterController. "a" and "d" walk him along -z
 * and +z at speed, turning him to face the way he walks. With the ladder permission that a
 * LadderVolume gives and W held he climbs at climbSpeed; otherwise he falls under gravity. The
 * enemies read his z position and his transform from the two statics.
 */
using UnityEngine;

[System.Serializable]
public class PlayerBehavior : MonoBehaviour{
	public float speed = 6;
	public float climbSpeed = 4;
	public float gravity = 20;
	public bool ladderPermission;
	
	// The player's z position, written every frame
	public static float charPosZ;
	// The player's transform, written at start so that an enemy has it from its first frame
	public static Transform playerTransform;
	
	private Vector3 moveDirection = Vector3.zero;
	
	public virtual void  Start (){
		playerTransform = transform;
	}
	
	public virtual void  Update (){
		CharacterController controller = GetComponent(typeof(CharacterController)) as CharacterController;
		float walk = 0;
		if(Input.GetKey("a"))
			walk = -1;
		if(Input.GetKey("d"))
			walk = 1;
		// Face the way he walks
		if(walk != 0)
			transform.rotation = Quaternion.LookRotation(new Vector3(0, 0, walk));
		moveDirection.z = walk * speed;
		
		// Climb while the ladder allows it and W is held, else fall from where he stands
		if(ladderPermission && Input.GetKey(KeyCode.W))
			moveDirection.y = climbSpeed;
		else{
			if(controller.isGrounded)
				moveDirection.y = 0;
			moveDirection.y -= gravity * Time.deltaTime;
		}
		controller.Move(moveDirection * Time.deltaTime);
		charPosZ = transform.position.z;
	}
	
	// True while he is inside a ladder volume holding W, false once he leaves it
	public virtual void  LadderPermission ( bool permission  ){
		ladderPermission = permission;
	}
}
