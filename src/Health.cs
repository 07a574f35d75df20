/*
 * Tracks the player's hit points, plays pain and death sounds and draws an on-screen health bar.
 * Damage comes in through HealthDamage, and healing starts when HealthGain sets a cycle count and
 * a gain. Update then runs HealTime repeatedly, adding the gain every half second until the count
 * reaches 30. At zero or less, the object is swapped for deadReplacement.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Health : MonoBehaviour, PlayerInterface{
	public int health = 100;
	public AudioClip painSound;
	public AudioClip die;
	public Transform deadReplacement;
	public Transform playerReplacement;
	public Transform blood;
	private int maxHitPoints;
	public Texture2D healthTexture;
	public Texture2D healthBorder;
	public bool essential;

	public bool heal = false;
	public float healGain;
	public int healCycleCount = 30;

	public int stupidRacoonFingers = 3;
	
	public virtual void  Start (){
		// The starting inspector value is kept as the maximum.
		maxHitPoints = health;
	}
	
	public virtual void  Update (){
		if(health <= 0){
			deadReplacement = Object.Instantiate(deadReplacement, transform.position, Quaternion.identity) as Transform;
			// From an object of its own, so that the sound outlives this one
			AudioSource.PlayClipAtPoint(die, transform.position);
			Destroy(gameObject);
		}
		if(health > 100)
			health = 100;
		// Healing needs heal to be true and healCycleCount below 30. Clearing heal stops a second
		// HealTime from starting before this one ends.
		if(health < 100){
			if(heal){
				if(healCycleCount < 30){
					StartCoroutine(HealTime());
					heal = false;
				}
			}
		}
		if(health >= 100){ // Player regenerated!
			healCycleCount = 30;
			heal = false;
		}
	}
	public virtual void  HealthDamage ( int  damage  ){
		if(health >= 0){
			health -= damage;
			// The volume scale is 10 divided by the source volume, so a volume of 1 gives 10.
			audio.PlayOneShot(painSound, 10/audio.volume);
		}
	}
	// Damage from an enemy's arrow or weapon
	public virtual void  PlayerDamage ( int  damage  ){
		HealthDamage(damage);
	}
	public virtual IEnumerator  HealthGain ( int  gain  ,   int  resetCycle  ){
		// Example: HealthGain(2, 25) gives ticks at counts 25 to 29, five ticks of +2, so +10 over
		// about 2.5 seconds.
		healCycleCount = resetCycle;
		yield return new WaitForSeconds (0.5f);
		healGain = gain;
		heal = true;
	}
	
	public virtual void  OnGUI (){
		if(essential){
			GUI.DrawTexture(new Rect ( 43, Screen.height - 65, 314, 36), healthBorder);
			float healthProgress;
			// The bar width is three pixels per hit point. At 100 the group is 300 wide and shows
			// the whole 290-pixel texture; at 50 it clips to 150.
			healthProgress = health * 3;
			GUI.BeginGroup(new Rect( 55, Screen.height - 55,healthProgress, 15));
			
			GUI.DrawTexture(new Rect( 0, 0, 290, 15), healthTexture);
			GUI.EndGroup();
		}
	}
	
	public virtual IEnumerator  HealTime (){
		yield return new WaitForSeconds (0.5f);
		healCycleCount++;
		health = (int)(health + healGain);
		heal = true;
	}
}
