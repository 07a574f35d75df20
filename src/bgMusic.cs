/*
 * Replays a background clip every 36 seconds: Update starts PlayMusic when canPlay is true, and
 * PlayMusic clears canPlay and later sets it again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bgMusic : MonoBehaviour
{
	public AudioClip bgMusicGame;
	public bool canPlay = true;
	void Start () {}
	
	void Update ()
	{
		if(canPlay == true){
			canPlay = false;
			StartCoroutine("PlayMusic");
		}
	}
	
	IEnumerator PlayMusic(){
		audio.PlayOneShot(bgMusicGame, 2/audio.volume);
		yield return new WaitForSeconds(36);
		canPlay = true;
	}
}
