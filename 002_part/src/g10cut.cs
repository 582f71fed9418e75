/*
 * Plays a one-shot cutscene from Start. It cuts between camera objects, with a screen blink before
 * each cut, and swaps the sitting character for the second scene. It runs draw and attack
 * animations, spawns effect copies through superattack, and finally enables villan and deactivates
 * its own object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class g10cut : MonoBehaviour {
		
	public Animation cam;
	public Animation cam1;
	public Animation cam11;
	public GameObject cam2;
	public GameObject cam3;
	public Animation screen;
	public Animation heroanim;
	public GameObject achilles;
	public GameObject sittingdude;
	public Animation sittingdudeanim;
	public Animation walkingdudeanim;
	public GameObject villan;
	public GameObject cut2;
	public int timebomb;
	
	
	public GameObject hellfire;
	public GameObject samplehf;
	public GameObject crack;
	public GameObject cracksample;
	public GameObject aimsample;
	public GameObject aim;
	
	public IEnumerator  Start (){
	
			timebomb=2;
			
			// WaitForSeconds uses scaled time, so at 0.5 each wait lasts twice as long in real
			// time: the 2 s wait takes 4 s. Time scale is not restored in this class.
			Time.timeScale=.5f;
		
		cam.Play("g10cut1");
		
		yield return new WaitForSeconds (2);
		screen.Play("blink");
		
		// The 0.2 s pause lets the blink cover the camera switch.
		yield return new WaitForSeconds (.2f);
		
		cam.gameObject.active=false;
		cam1.gameObject.active=true;
		
		yield return new WaitForSeconds (2);
		screen.Play("blink");
		
		yield return new WaitForSeconds (.2f);
		
		cam1.gameObject.active=false;
		cam11.gameObject.active=true;	

		yield return new WaitForSeconds (1.5f);
		screen.Play("blink");
		
		yield return new WaitForSeconds (.2f);
		
		cam11.gameObject.active=false;		
		
		sittingdude.active=false;
		cut2.active=true;
		
		yield return new WaitForSeconds (3);
		
		walkingdudeanim.CrossFade("drawskyte");
		walkingdudeanim.PlayQueued("idle");
		
		
		
		yield return new WaitForSeconds (1.5f);
		
		walkingdudeanim["attacksa1"].speed=1;
		walkingdudeanim.CrossFade("attacksa1");
		walkingdudeanim.CrossFadeQueued("idle03");
		
		
		// superattack runs beside Start; after timebomb (2 s) it spawns the effects while the
		// cutscene continues.
		StartCoroutine (superattack());
		
		yield return new WaitForSeconds (2.5f);
		screen.Play("blink");
		
		yield return new WaitForSeconds (.2f);
		
		cam3.active=false;
		cam2.active=true;
		
		yield return new WaitForSeconds (3);
		cut2.active=false;
		
		screen.Play("blink");
		
		yield return new WaitForSeconds (.2f);
		
		cut2.active=false;
		startgame();
	}

	public void startgame () {
		villan.active=true;
		gameObject.active=false;
	}
	
	public IEnumerator superattack () {
	
		yield return new WaitForSeconds (timebomb);
		Debug.Log("hellfire");
		// The hellfire and crack copies appear at the walking character and the aim copy at
		// achilles, and each is made active.
		hellfire=Instantiate(samplehf, walkingdudeanim.transform.position, Quaternion.identity);
		hellfire.active=true;
		
		crack=Instantiate(cracksample, walkingdudeanim.transform.position, Quaternion.identity);
		crack.active=true;
		
		aim=Instantiate(aimsample, achilles.transform.position, Quaternion.identity);
		aim.active=true;
	}

}
