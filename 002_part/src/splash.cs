/*
 * Plays a timed splash sequence and then loads the "0loading" scene, and a touch can skip ahead.
 * Start keeps the screen awake, runs time at half speed, and switches spotlights, the camera
 * animation and the hero object in stages. Update watches for the end of the first touch. Both
 * paths set time scale back to 1 and mapclicks.ltl to -1 before loading.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class splash : MonoBehaviour {
	public bool  once ;
	public  Animation  camanim;
	public  Animation  canim;
	public  GameObject  spot2;
	public GameObject  spot3;
	public  GameObject  achilles;


		public virtual IEnumerator Start (){
		
        	Screen.sleepTimeout = SleepTimeout.NeverSleep;
        	
			once = true ;
			
			// WaitForSeconds counts scaled time, so at 0.5 every wait lasts twice as long in real
			// time. The 7.5 s of waits take about 15 s.
			Time.timeScale = 0.5f ;
			
			yield return new WaitForSeconds (2) ;
			
			spot2 .active = true ;
			
			yield return new WaitForSeconds (2) ;
			
			camanim.Stop();
			
			canim.Play("splashachillescam2");
			
			yield return new WaitForSeconds (0.5f) ;
			
			achilles .active = false ;
			
			spot2 .active = false ;
			
			spot3 .active = true ;
			
			yield return new WaitForSeconds (3) ;
			
			Time.timeScale = 1 ;
			
			mapclicks .ltl = - 1 ;
			
			Application.LoadLevel("0loading");
		}
		
		
		public virtual void  Update (){
			if (Input.touchCount > 0)
			{
				// Cleared on the first finished touch, so later touches in Update do not load the
				// scene again.
				if(once)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						once = false ;
		
						Time.timeScale = 1 ;
		
						mapclicks .ltl = - 1 ;
		
						Application.LoadLevel("0loading");	
					}
				}
			}
		}
		
		public virtual void  Main (){
		}
}
