/*
 * Handles the final blow on a ground villain. The first sword contact records progress, hides the
 * controls and tutorial, and plays the death and camera clips at half time scale. After 3 s it
 * restores normal time and shows the victory screen, and a spawned soul effect is removed after 4
 * s.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class groundvillan : MonoBehaviour
{
	public GameObject  goscreen;
	
	public GameObject  gamestuff;
	
	public GameObject  gamebuttons;
	
	public GameObject  victory;
	
	public GameObject  joystick;
	
	public GameObject  tutorial;
	
	public Animation  camanim;
	
	public Animation  villananim;
	
	public Transform  soul;
	
	public Transform  mylife;
	
	public bool dead;
	
	public groundvillan()
	{
	}
	
	public virtual  void Start()
	{
	}
	
	public virtual IEnumerator OnTriggerEnter( Collider  o )
	{
		if (o.name == "sword" && !dead)
		{
			if (PlayerPrefs.GetInt("completed", 0) <= 8) PlayerPrefs.SetInt("completed", 8);
			// dead is set before the first yield, so further sword contacts during the wait are
			// ignored.
			dead = true;
			joystick.active = false;
			gamebuttons.active = false;
			gamestuff.active = false;
			tutorial.active = false;
			camanim.Play("camdead");
			Time.timeScale = 0.500000f;
			StartCoroutine(spirit());
			villananim.Play("rDie");
			// WaitForSeconds counts scaled time, so at a 0.5 time scale this lasts about 6 real
			// seconds.
			yield return new WaitForSeconds((float) 3);
			Debug.Log("dead");
			Time.timeScale = (float) 1;
			goscreen.active = true;
			victory.active = true;
		}
	}
	
	public virtual IEnumerator spirit()
	{
		mylife = (Transform) GameObject.Instantiate(soul, ((Component)this).transform.position, Quaternion.Euler((float) 0, (float) 0, (float) 0));
		((Component)mylife).gameObject.active = true;
		yield return new WaitForSeconds((float) 4);
		UnityEngine.Object.Destroy(((Component)mylife).gameObject);
	}
	
	public virtual  void Main()
	{
	}
}
