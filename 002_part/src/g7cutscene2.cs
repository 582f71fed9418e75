/*
 * Reacts when this object's trigger touches Achilles or the princess. For Achilles, time slows to
 * a tenth, the hero dodges and a close-up camera plays, followed by a sound. For the princess, her
 * collider is switched off and she plays hit and death. This object then parents itself to her
 * chest, a blood copy is spawned there, and cry hands over to princepos. Any finished touch
 * restores normal time and calls skipcry, which plays screenon, shows princepos and deactivates
 * this object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class g7cutscene2 : MonoBehaviour
{
	public GameObject hero;
	public Animation heroanim;
	public GameObject princess;
	public Animation princessanim;
	public GameObject princesschest;
	public GameObject arrow;
	public Animation arrowanim;
	public GameObject cam;
	public GameObject caminner;
	public GameObject camcuthero;
	public Animation camcutheroanim;
	public GameObject trail;
	public Animation screenanim;
	public GameObject princepos;
	public GameObject passengers;
	public Transform bloodpos;
	public Transform blood;
	public Transform myblood;
	public AudioClip sarrowclose;
	public AudioSource caudio;

	// Use this for initialization
	public virtual void Start ()
	{
		caudio = (AudioSource)GetComponent (typeof(AudioSource));
		heroanim = (Animation)hero.GetComponent (typeof(Animation));
		princessanim = (Animation)princess.GetComponent (typeof(Animation));

		arrowanim = (Animation)arrow.GetComponent (typeof(Animation));
		camcutheroanim = (Animation)camcuthero.GetComponent (typeof(Animation));

	}

	public virtual void Update ()
	{
		// There is no guard here, so a touch at any moment, even before a hit, jumps straight to
		// the end result.
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Ended) {
			// Return time scale
			Time.timeScale = 1f;
			// Skip cry 
			skipcry ();
		}

	}

	//--------------------------------------------
	// Who is the arrow hitting
	//--------------------------------------------

	public virtual IEnumerator OnTriggerEnter (Collider o)
	{
		Debug.Log (o.name);

		// If it is the hero
		if (o.name == "Achilles") {
			// At timeScale 0.1, the 0.1-second wait below lasts about one real second before the
			// sound plays.
			Time.timeScale = 0.1f;
			heroanim.Play ("dodge");
			heroanim.CrossFadeQueued ("stand");

			camcuthero.active = true;
			cam.active = false;
			camcutheroanim.Play ("g7maincam1");
			Debug.Log ("HERO");
			yield return new WaitForSeconds (0.1f);
			caudio.PlayOneShot (sarrowclose);
		}
		// If it is the princess
		else if (o.name == "Princess") {
			((Collider)o.GetComponent (typeof(Collider))).enabled = false;
			Time.timeScale = 0.1f;
			princessanim.Play ("hit 1");
			princessanim.CrossFadeQueued ("death");
			yield return new WaitForSeconds (0.83f);
			trail.active = false;
			// Reparenting to the chest makes this object follow the falling princess.
			transform.parent = princesschest.transform;
			cam.active = true;
			caminner.transform.localPosition = new Vector3 (0.2f, 0.1f, -0.3f);
			// The copy is rotated 90 degrees around Z and parented to the chest so it moves with
			// her.
			myblood = (Transform)Instantiate (blood, bloodpos.position, Quaternion.Euler(0, 0, 90));
			myblood.gameObject.active = true;
			myblood.parent = princesschest.transform;

			// At timeScale 0.1 this wait is roughly 7.5 real seconds, unless a touch restores
			// normal time and deactivates this object first, which ends the coroutine.
			yield return new WaitForSeconds (0.75f);
			cry ();

		}
	}

	//--------------------------------------------
	// Cry scene activation
	//--------------------------------------------

	public virtual void cry ()
	{
		princepos.active = true;
		passengers.active = false;
		// The passengers are both switched off and destroyed, so skipcry leaves them alone after this.
		Destroy (passengers);
	}

	//--------------------------------------------
	// Skip cry scene
	//--------------------------------------------

	public virtual void skipcry ()
	{
		screenanim.Play ("screenon");
		princepos.active = true;
		if (passengers) {
			passengers.active = false;
			Destroy (passengers);
		}
		gameObject.active = false;
	}

	public virtual void Main ()
	{
	}
}
