/*
 * Part of a class that holds the hero, heroine, camera, UI, sword and audio references. Start
 * caches the Animation and AudioSource components from the assigned transforms, doubles the speed
 * of one hero clip and records level 5 in mapclicks.ltl. A trigger entry from heroedummy calls
 * hp2company, and one from targeteddummy calls tryreborn. updatelife mirrors g4life.life on the
 * life bar, and switchsword toggles which sword object is shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class g5gameover : MonoBehaviour
{
	// Player refs

	public Transform glow;
	public Transform myglow;
	public Transform achilles;
	public GameObject gameover;
	public GameObject victory;
	public Transform hero;
	public Animation heroanim;
	public Transform heroine;
	public Animation heroineanim;
	public Transform cam;
	public Animation camanim;
	public Transform mycam;
	public Animation mycamanim;
	public GameObject joystick;
	public Image lifebar;
	public GameObject gamebuttons;
	public bool alive;
	public GameObject handsword;
	public GameObject backsword;
	public bool swordinhand;
	public Transform speaker;
	public AudioSource aspeaker;
	public AudioSource caudio;
	public AudioClip sromance;
	public AudioClip srevive;

	// Use this for initialization
	public virtual void Start ()
	{
		// These component fields are overwritten from the assigned transforms, so Inspector values
		// for them are replaced.
		mycamanim = (Animation)mycam.GetComponent (typeof(Animation));
		heroanim = (Animation)hero.GetComponent (typeof(Animation));
		heroineanim = (Animation)heroine.GetComponent (typeof(Animation));
		// Speed 2 plays standblinktouch at twice its normal rate.
		heroanim ["standblinktouch"].speed = 2f;
		aspeaker = (AudioSource)speaker.GetComponent (typeof(AudioSource));
		caudio = (AudioSource)GetComponent (typeof(AudioSource));

		mapclicks.ltl = 5; // Level number
	}

	/// <summary>
	/// All the work happens before the first yield, so the coroutine finishes in the same frame.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider o)
	{
		if (o.name == "heroedummy") {
			hp2company ();
		} else if (o.name == "targeteddummy") {
			tryreborn ();
		}
		yield break;
	}

	public virtual void updatelife ()
	{
		// A life of 400 fills the bar; Unity clamps fillAmount to the 0 to 1 range.
		lifebar.fillAmount = g4life.life / 400;
	}

	//--------------------------------------------
	// Switch Sword between hand and back
	//--------------------------------------------

	public virtual void switchsword ()
	{
		// swordinhand decides the branch, and after each call exactly one of handsword and
		// backsword is active.
		if (swordinhand) {
			// Put sword back
			swordinhand = false;
			handsword.active = false;
			backsword.active = true;
		} else {
			// Take sword in hand
			swordinhand = true;
			handsword.active = true;
			backsword.active = false;
		}
	}

	public virtual void Main ()
	{
	}
}
