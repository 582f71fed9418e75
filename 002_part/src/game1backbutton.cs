/*
 * Returns to the 0map scene whenever the Escape key is pressed.
 */
using UnityEngine;
public class game1backbutton : MonoBehaviour {
	public 	   void Update (){
		if (Input.GetKeyDown(KeyCode.Escape))
    		Application.LoadLevel("0map");
	}
	
	public virtual void   Main (){
	}
}
