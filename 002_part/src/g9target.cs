/*
 * Ends the level when an object named Achilles enters this trigger: it records progress in
 * PlayerPrefs, hides the play controls and shows the bliss object with the hero standing, then
 * after two seconds shows the victory screen.
 */
using UnityEngine;
using System.Collections;
public class g9target : MonoBehaviour {
		public GameObject goscreen;
	public GameObject gamestuff;
	public GameObject gamebuttons;
	public GameObject victory;
	public GameObject joystick;
	public GameObject tutorial;
	public GameObject bliss;
	
	public Animation heroanim;
	
	public virtual void  Start (){
	
	mapclicks.ltl = 9;
		StatesCS.arrowshieldedon = true;
	
	}
	
	public virtual IEnumerator   OnTriggerEnter ( Collider o  ){
		
		if(o.name=="Achilles"){

		// Only raises the saved value; a stored level above 9 is left as is.
		if(PlayerPrefs.GetInt("completed",0) <= 9)
			PlayerPrefs.SetInt("completed",9);
			
				joystick.active = false;
				gamebuttons.active = false;
				gamestuff.active = false;
				tutorial.active = false;
				bliss.active = true;
				heroanim.Play("stand");
				yield return new WaitForSeconds (2);
				
				print("victory");
				Time.timeScale=1;
				goscreen.active=true;
				victory.active =true; }
	}
	
	public virtual void   Main (){}
}
