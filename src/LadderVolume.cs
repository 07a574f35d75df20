/*
 * A hidden trigger that grants ladder climbing. While the player is inside and holding W, it
 * passes true to the player's PlayerBehavior.LadderPermission, and leaving passes false.
 */
using UnityEngine;
[System.Serializable]
public class LadderVolume : MonoBehaviour{
	public bool goClimb;
	
	public virtual void  Start (){
		// The volume is hidden so only its collider matters.
		renderer.enabled = false;
	}
	public virtual void  OnTriggerEnter ( Collider col  ){
		if(col.collider.gameObject.tag == "Player" && Input.GetKey(KeyCode.W)){
			goClimb = true;
			PlayerBehavior grab = col.gameObject.GetComponent(typeof(PlayerBehavior)) as PlayerBehavior;
			grab.LadderPermission(goClimb);
		}
	}
	
	public virtual void  OnTriggerStay ( Collider col  ){
		// Stay repeats the grant each frame, so pressing W after entering still works. Releasing W
		// does not revoke the grant until the player exits.
		if(col.collider.gameObject.tag == "Player" && Input.GetKey(KeyCode.W)){
			goClimb = true;
			PlayerBehavior grab = col.gameObject.GetComponent(typeof(PlayerBehavior)) as PlayerBehavior;
			grab.LadderPermission(goClimb);
		}
	}
	
	public virtual void  OnTriggerExit ( Collider col  ){
		if(col.collider.gameObject.tag == "Player"){
			goClimb = false;
			PlayerBehavior grab = col.gameObject.GetComponent(typeof(PlayerBehavior)) as PlayerBehavior;
			grab.LadderPermission(goClimb);
		}
	}
}
