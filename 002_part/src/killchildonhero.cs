/*
 * When a collider named "Bip01 Pelvis" or "KILLER" enters this trigger, destroys this object's
 * first child, if it has one.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
[Serializable]
public class killchildonhero : MonoBehaviour{
	
	 public virtual void  Start (){
	}
	
	 public virtual void  OnTriggerEnter( Collider o){
		if(o.name == "Bip01 Pelvis"){
			// Checking childCount first keeps GetChild from throwing when there are no children.
			if(transform.childCount > 0){
				Destroy(transform.GetChild(0).gameObject);
			}
		}
		else if(o.name == "KILLER"){
			if(transform.childCount > 0){
				Destroy(transform.GetChild(0).gameObject);
			}
		}
	}
	 public virtual void  Main (){
	}
}
