/*
 * Component whose Start and trigger handler are both empty, so it reacts to nothing.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
[Serializable]
public class jumpandpos : MonoBehaviour{
	
	 public virtual void  Start (){
	}

	
	 public virtual void  OnTriggerEnter( Collider o){
	}
	 public virtual void  Main (){
	}
}
