/*
 * Slows time to half speed, waits, plays the screen-off animation, then sets mapclicks.ltl to 0
 * and loads "0loading", which reads that value and opens "0map".
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
[Serializable]
public class invasioncut : MonoBehaviour{
	public Animation screen;
	 public virtual IEnumerator Start (){
		// WaitForSeconds uses scaled time, so at 0.5 the 3 second wait lasts 6 real seconds and
		// the 1.5 second wait lasts 3.
		Time.timeScale=0.5f;
		
		yield return new WaitForSeconds(3);
		screen.Play("s1screenoff");
		yield return new WaitForSeconds(1.5f);
		mapclicks.ltl=0;
		Application.LoadLevel("0loading");
	}
	 public virtual void  Main (){
	}
}
