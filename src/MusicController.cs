/*
 * Starts the background music and ambience clips together once when the scene begins.
 */
using UnityEngine;
[System.Serializable]
public class MusicController : MonoBehaviour{
	public AudioClip bgMusic;
	public AudioClip ambience;
	
	public virtual void  Start (){
		// The volume scale 10/audio.volume uses the source volume before the next line sets it to
		// 1.
		LoopMusic();
		audio.volume = 1;
	}
	
	public virtual void  Update (){
	
	}
	
	public virtual void  LoopMusic (){
		audio.PlayOneShot(bgMusic, 10/audio.volume);
		audio.PlayOneShot(ambience, 10/audio.volume);
	}
}
