/*
 * Runs a timed sequence once from Start. The hero cries and then mourns at 0.6 game speed while
 * arrows fly and three fires light one after another. The ship's material is then swapped twice
 * with screen blinks. Finally Achilles and the joystick return, time goes back to normal and this
 * object removes itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class g7cutscene3 : MonoBehaviour
{
	public GameObject arrows;
	public Animation arrowsanim;
	public GameObject fire1;
	public GameObject fire2;
	public GameObject fire3;
	public Material tex1;
	public Material tex2;
	public GameObject ship;
	public GameObject screen;
	public Animation screenanim;
	public GameObject achilles;
	public GameObject joystick;

	public Animation heroanim;

	public virtual IEnumerator Start ()
	{
		// Initialize 
		screenanim = (Animation)screen.GetComponent (typeof(Animation));
		arrowsanim = (Animation)arrows.GetComponent (typeof(Animation));
		// Cry 
		heroanim.Play ("cry");
		// Slow down 
		Time.timeScale = 0.6f;

		// Every wait uses scaled time, so at 0.6 speed each one lasts about 1.67 times longer in
		// real time.
		yield return new WaitForSeconds (0.6f);
		arrowsanim.Play ("g7shiparrows");

		yield return new WaitForSeconds (0.5f);
		heroanim ["mourn"].speed = 0.5f;
		heroanim.CrossFade ("mourn");
		yield return new WaitForSeconds (0.5f);
		fire1.active = true;
		yield return new WaitForSeconds (1);
		fire2.active = true;
		yield return new WaitForSeconds (2);
		screenanim.Play ("blink");
		fire3.active = true;
		((Renderer)ship.GetComponent (typeof(Renderer))).material = tex1;
		yield return new WaitForSeconds (2);
		screenanim.Play ("blink");
		((Renderer)ship.GetComponent (typeof(Renderer))).material = tex2;
		yield return new WaitForSeconds (1);
		screenanim.Play ("blink");
		this.achilles.active = true;
		joystick.active = true;
		Time.timeScale = 1;
		yield return new WaitForSeconds (0.1f);
		// Deactivating first hides the object right away, because Destroy only takes effect at the
		// end of the frame.
		gameObject.active = false;
		Destroy (gameObject);
	}

	public virtual void Main ()
	{
	}
}
