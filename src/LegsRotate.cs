/*
 * Repeatedly drives the Animator bool "Rotate". It stays true for rotateTime seconds, then goes
 * false for about a frame before Update starts the next cycle.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LegsRotate : MonoBehaviour{
	public float rotateTime = 5;
	public bool active = true;
	public bool rotate = true;
	
	public virtual void  Start (){
		rotate = true;
	}
	
	public virtual void  Update (){
		if(rotate){
			StartCoroutine(SpinWait());
		}
	}
	
	public virtual IEnumerator  SpinWait (){
		Animator thisAnimator = GetComponent(typeof(Animator)) as Animator;
		// Clearing the flag before waiting keeps Update from starting overlapping coroutines.
		rotate = false;
		thisAnimator.SetBool("Rotate", true);
		yield return new WaitForSeconds (rotateTime);
		thisAnimator.SetBool("Rotate", false);
		rotate = true;
	}
}
