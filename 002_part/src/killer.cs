/*
 * Destroys any object whose collider, named "ship", enters this trigger.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
[Serializable]
public class killer : MonoBehaviour{
	
	 public virtual void  OnTriggerEnter( Collider o){
		if(o.name == "ship"){
			Destroy(o.gameObject);
		}
	}
	 public virtual void  Main (){
	}
}
