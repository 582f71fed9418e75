/*
 * Plays the walk clip backward from its last frame at 1.4 times speed for two seconds, then stops
 * it and switches to the ready pose.
 */
using UnityEngine;
using System.Collections;
public class g7ramend : MonoBehaviour {
	public Animation canimation;
	
	public virtual IEnumerator  Start (){
		canimation = (Animation)GetComponent(typeof(Animation));
		canimation["walk"].speed = -1.4f;
		canimation["walk"].time = canimation["walk"].length;
		canimation.Play("walk");
		yield return new WaitForSeconds (2);
		stand();
	}
	
	public virtual void  stand (){
		canimation.Stop();
		canimation.Play("ready");
	}
	
	public virtual void  Main (){
	}
}
