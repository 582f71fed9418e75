/*
 * Moves the object forward along its own z axis at one unit per second and destroys it after 10
 * seconds, roughly 10 units of travel.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
[Serializable]
public class log : MonoBehaviour{
	 public virtual IEnumerator Start (){
		
		 yield return new WaitForSeconds(10);
		Destroy(gameObject);
	}
	
	 public virtual void  Update (){
		transform.Translate(Vector3.forward*Time.deltaTime*1);
		
	}
	 public virtual void  Main (){
	}
}
