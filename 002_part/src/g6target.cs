/*
 * Tracks whether the princess and Achilles are on a ship target, and parents each to the ship when
 * they enter so they ride with it. Every entry runs check. If both have arrived, done raises the
 * stored completed progress to 6, hides the controls, switches to the cutscene camera, starts the
 * ship moving and shows the victory screen ten seconds later. If only Achilles has arrived, a
 * message animation plays after two seconds unless the princess turns up by then. Leaving clears
 * the matching flag, but only Achilles is unparented.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class g6target : MonoBehaviour
{
	public bool hero;
	public bool heroine;
	public Text message;
	public Animation messageanim;
	public GameObject goscreen;
	public GameObject victory;
	public GameObject killer;
	public GameObject gamebuttons;
	public GameObject joystick;
	public GameObject cam;
	public GameObject mycam;
	public Animation mycamanim;
	public Transform ship;
	public bool shipmove;
	public GameObject princess;
	public GameObject achilles;
	public GameObject splash;

	public virtual void Start ()
	{
		message.text = "Come back with Princess !";
		messageanim = (Animation)message.GetComponent (typeof(Animation));
		mycamanim = (Animation)mycam.GetComponent (typeof(Animation));
		mapclicks.ltl = 6;
	}

	public virtual void Update ()
	{
		// Once done sets shipmove, the ship moves one unit per second along its local forward.
		if (shipmove)
			ship.Translate (Vector3.forward * Time.deltaTime * 1);
	}

	public virtual void OnTriggerEnter (Collider o)
	{
		if (o.name == "Princess") {
			heroine = true;
			// Parenting to the ship keeps the character on board while Update moves it.
			o.transform.parent = ship;
			StartCoroutine (check ());
		} else if (o.name == "Achilles") {
			hero = true;
			o.transform.parent = ship;
			StartCoroutine (check ());
		}
	}

	public virtual void OnTriggerExit (Collider o)
	{
		if (o.name == "Princess")
			heroine = false;
		else if (o.name == "Achilles") {
			hero = false;
			o.transform.parent = null;
		}
	}

	//--------------------------------------------
	// Check if all characters are on target
	//--------------------------------------------

	public virtual IEnumerator check ()
	{
		// If the princess arrives first, nothing happens until Achilles enters and check runs
		// again.
		if (hero && heroine)
			StartCoroutine (done ());
		else if (hero && !heroine) {
			yield return new WaitForSeconds (2);
			if (!heroine)
				getheroine ();
		}
	}

	//--------------------------------------------
	// Level Complete
	//--------------------------------------------

	public virtual IEnumerator done ()
	{
		// This only raises progress: a stored value above 6 is kept, and a value from 0 to 6
		// becomes 6.
		if (PlayerPrefs.GetInt ("completed", 0) <= 6)
			PlayerPrefs.SetInt ("completed", 6); 
		gamebuttons.active = false;
		joystick.active = false;
		cam.active = false;
		mycam.active = true;
		mycamanim.Play ("game6target");
		shipmove = true;
		splash.active = true;
		yield return new WaitForSeconds (10);
		gameOver ();
	}

	//--------------------------------------------
	// Game Over 
	//--------------------------------------------

	public virtual void gameOver ()
	{
		goscreen.active = true;
		victory.active = true;
	}

	//--------------------------------------------
	// Player has to get heroine
	//--------------------------------------------

	public virtual void getheroine ()
	{
		messageanim.Play ("targetmessage");
	}

	public virtual void Main ()
	{
	}
}
