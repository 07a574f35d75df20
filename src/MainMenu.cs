/*
 * Shows a small menu box whose button loads scene index 1 from the build settings.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour{
	
	public virtual void  OnGUI (){
		///***Make a background box***
		GUI.Box(new Rect(10,10,100,90), "Loader Menu");
		
		///***Make the first button. If it is pressed, Application.Loadlevel (1) will be executed***
		if(GUI.Button(new Rect(20,40,80,20), "Start Game")) {
			// GUI.Button returns true only on the frame of the click.
			Application.LoadLevel(1);
		}
	}
}
