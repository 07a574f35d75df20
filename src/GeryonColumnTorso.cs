using System;
using System.Collections;
using UnityEngine;
// The column attacks with its spear while the player is within attackDistance
// and damage is active for damageTime after each attack starts.

// Within the script we are giving the script itself a name and defining what
// kind of script it is.  This script is extending off the class "MonoBehavior"
// it needs to be a MonoBehavior in order to be attached to a game object as a
// component.  There are other kinds of classes you can use but for our purposes
// this is the most common.
[Serializable]
public class GeryonColumnTorso : MonoBehaviour {
	
	// reference to the player s transform object
	public Transform other;
	public bool columnAttack = true;
	public float attackWait = 7;
	public bool columnBattlePhase = true;
	public float damageTime = 3;
	
	[NonSerialized]
	public static  bool damageActive = true;
	public float attackDistance;
	
	// Use this for initialization
	public virtual void Start () {
		columnAttack = true;
		columnBattlePhase = true;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// the factor that allows his attacks to occur and the factor that
		// resets his attacks occuring.
		if (Vector3.Distance (other.position, transform.position) < attackDistance)
			columnBattlePhase = true;
		else
			columnBattlePhase = false;
		
		var thisAnimator = (Animator)GetComponent (typeof(Animator));
		
		// Columns attack when the columnBattlePhase = true
		if (columnBattlePhase) {
			if (columnAttack) {
				thisAnimator.SetBool ("SpearAttack", true);
				StartCoroutine (DamageWait ());
				StartCoroutine (Wait ());
			}
		} else
			thisAnimator.SetBool ("SpearAttack", false);
	}

	public virtual IEnumerator Wait()
	{
		var thisAnimator = (Animator)GetComponent (typeof(Animator));
		// Column is attacking the player, so no new attack starts until the pause ends
		columnAttack = false;
		// Columns are waiting attackWait seconds
		yield return new WaitForSeconds (attackWait);
			
		// Column is not attacking the player
		columnAttack = false;
			
		// column is in a non attacking stance
		thisAnimator.SetBool ("SpearAttack", false);
			
		// Start the pause before the next attack
		StartCoroutine(WaitAlso ());
	}
	
	// Pause between the attacks of the column
	public virtual IEnumerator WaitAlso () {
		// Column is not attacking the player
		columnAttack = false;
			
		// The second wait Columns are waiting attackWait seconds again
		yield return new WaitForSeconds (attackWait);
			
		// Column is attacking the player
		columnAttack = true;
	}
	
	public virtual IEnumerator DamageWait () {
		damageActive = true;
		yield return new WaitForSeconds (damageTime);
		damageActive = false;
	}
}
