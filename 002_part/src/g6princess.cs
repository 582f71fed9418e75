/*
 * Each frame, moves the princess toward Achilles unless follow is off or a show-off is running.
 * She stops when Achilles enters her trigger and starts running again half a second after he
 * leaves. Entering the trigger named dymmyforprincess starts the show-off: time drops to half
 * speed, the princess and Achilles are put at fixed spots, a cutscene camera replaces the main
 * one, and the hero's collider and controls are switched off. trail and princesskiller are shown
 * for four seconds during it. Five seconds after the trigger, reset turns colliders, controls, the
 * camera and normal time back on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class g6princess : MonoBehaviour
{
	public bool follow;
	public bool showingoff;
	public Transform achilles;
	public int speed;
	public Transform princess;
	public Animation princessanim;
	public GameObject cam;
	public GameObject mycamaxis;
	public Animation mycamanim;
	public Transform hero;
	public GameObject joystick;
	public GameObject gamebuttons;
	public GameObject trail;
	public GameObject princesskiller;

	public virtual void Start ()
	{
		follow = true;
		speed = 3;
		princessanim = (Animation)princess.GetComponent (typeof(Animation));
		mycamanim = (Animation)mycamaxis.GetComponent (typeof(Animation));
		mapclicks.ltl = 6;
	}

	public virtual void Update ()
	{
		if (follow && !showingoff) {
			transform.LookAt (this.achilles);
			// LookAt has just turned the object toward Achilles, so local forward points at him,
			// and speed 3 covers 3 units per second of scaled time.
			transform.Translate (Vector3.forward * Time.deltaTime * speed);
		}
	}

	public virtual IEnumerator OnTriggerEnter (Collider o)
	{
		if (o.gameObject.name == "Achilles" && !showingoff) {
			follow = false;
			princessanim.Play ("stand");
		}

		if (o.gameObject.name == "dymmyforprincess") {
			// A deactivated marker sends no more triggers, so this branch runs once.
			o.gameObject.active = false;
			Time.timeScale = 0.5f;
			follow = false;
			showingoff = true;
			StartCoroutine (showoff ());
			// WaitForSeconds counts scaled time, so at timeScale 0.5 this lasts about ten real
			// seconds while showoff runs alongside it.
			yield return new WaitForSeconds (5);
			reset ();
		}
	}

	public virtual IEnumerator OnTriggerExit (Collider o)
	{
		if (o.gameObject.name == "Achilles" && !showingoff) {
			// The enter handler stops at once, but this one waits first, so the princess lingers
			// briefly after Achilles walks away.
			yield return new WaitForSeconds (0.5f);
			follow = true;
			princessanim.Play ("run");
		}
	}

	//--------------------------------------------
	// Princess show off
	//--------------------------------------------

	public virtual IEnumerator showoff ()
	{
		// Transform.position returns a copy, so each axis is changed on a local Vector3 and then
		// written back.
		Vector3 mypos = transform.position;
		mypos.x = 0;
		transform.position = mypos;
		mypos = transform.position;
		mypos.z = 218;
		transform.position = mypos;
		Vector3 achillespos = this.achilles.position;
		achillespos.z = 210;
		this.achilles.position = achillespos;

		princessanim.Play ("attack 4");
		cam.active = false;
		mycamaxis.active = true;
		mycamanim.Play ("g6princessshow");
		((Collider)hero.GetComponent (typeof(Collider))).enabled = false;
		joystick.active = false;
		gamebuttons.active = false;

		yield return new WaitForSeconds (1.8f);

		trail.active = true;
		princesskiller.active = true;

		yield return new WaitForSeconds (4);

		trail.active = false;
		princesskiller.active = false;
	}

	//--------------------------------------------
	// Reset from show off 
	//--------------------------------------------

	public virtual void reset ()
	{
		((Collider)hero.GetComponent (typeof(Collider))).enabled = true;
		showingoff = false;
		Time.timeScale = 1;
		mycamaxis.active = false;
		cam.active = true;
		joystick.active = true;
		gamebuttons.active = true;
	}

	public virtual void Main ()
	{
	}
}
