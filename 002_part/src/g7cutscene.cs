/*
 * Plays the opening cutscene of level 7 and lets a touch skip it. Start caches camera and villain
 * components, resets the time scale and records the level. Half a second later it allows skipping,
 * and three seconds after that it runs playcut. playcut shows cam1 for three seconds, then cam2 at
 * half speed while the villain attacks, then cam3. A finished touch while skipping is allowed
 * restores normal time, plays screenon, turns off the first two cameras and this object, shows
 * princepos and removes the passengers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class g7cutscene : MonoBehaviour
{
	
	// Cutscene camera
	public GameObject cam1;
	public GameObject cam2;
	public GameObject cam3;
	public Animation cam1anim;
	public Animation cam2anim;
	public Animation cam3anim;

	// Villan
	public GameObject villan;
	public AudioSource villanaudio;
	public Animation villananim;

	public GameObject arrow;
	public AudioClip sarrowshoot;
	public GameObject princepos;
	public GameObject passengers;
	public Animation screenanim;
	public bool once;

	public virtual IEnumerator Start ()
	{
		cam1anim = (Animation)cam1.GetComponent (typeof(Animation));
		cam2anim = (Animation)cam2.GetComponent (typeof(Animation));
		cam3anim = (Animation)cam3.GetComponent (typeof(Animation));
		villananim = (Animation)villan.GetComponent (typeof(Animation));
		villanaudio = (AudioSource)villan.GetComponent (typeof(AudioSource));

		Time.timeScale = 1f; // so that the game over screen animates on reset
		mapclicks.ltl = 7; // Level number

		yield return new WaitForSeconds (0.5f);
		// once blocks the skip for the first half second and lets it fire only one time.
		once = true;

		yield return new WaitForSeconds (3);
		StartCoroutine (playcut ());
	}

	// Select the for giving screen on touch in cut scene
	public virtual void Update ()
	{
		if (Input.touchCount > 0 && once && Input.GetTouch (0).phase == TouchPhase.Ended) {
			once = false;
			Time.timeScale = 1;
			screenanim.Play ("screenon");
			cam1.active = false;
			cam2.active = false;
			// Deactivating this object stops its coroutines, so any remaining playcut step does
			// not run.
			gameObject.active = false;
			princepos.active = true;
			passengers.active = false;
			Destroy (passengers);
		}
	}

	public virtual IEnumerator playcut ()
	{
		cam1.active = true;
		cam1anim.Play ("g7cam1");
		yield return new WaitForSeconds (3);
		cam1.active = false;
		cam2.active = true;
		Time.timeScale = 0.5f;
		cam2anim.Play ("g7cam2");
		villananim.CrossFade ("attack3", 0.1f);
		// At timeScale 0.5, this two-second wait lasts about four real seconds.
		yield return new WaitForSeconds (2);
		cam2.active = false;
		cam3.active = true;
	}

	public virtual void Main ()
	{
	}
}
