/*
 * Moves this object forward at slowed time, then blinks the screen and swaps itself out for the
 * invasion object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class taking :MonoBehaviour {
	public  Animation  screen;
	public  GameObject  invasion;


		public virtual IEnumerator Start (){
		
			// At time scale 0.6 the 5 s wait takes about 8.3 real seconds.
			Time.timeScale = 0.6f ;
			
			yield return new WaitForSeconds (5) ;
			
			screen.Play("blink");
			
			yield return new WaitForSeconds (0.1f) ;
			
			this.gameObject.active = false ;
			
			invasion .active = true ;
		}
		
		public virtual void  Update (){
		
			// The speed is 1 unit per second of scaled time, so it also runs at 0.6 speed.
			transform.Translate(Vector3.forward*Time.deltaTime*1);
		}
		public virtual void  Main (){
		}
}
