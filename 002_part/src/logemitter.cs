/*
 * Every 4 seconds, spawns a copy of log at the emitter, parented to it with zero local rotation.
 * Each spawn calls createlog again, starting a new coroutine, so the chain continues while the
 * object is active; with 10 second log lifetimes, up to three logs exist at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
[Serializable]
public class logemitter : MonoBehaviour{
	public Transform log;
	public Transform mylog;
	 public virtual void  Start (){
	createlog();
	}
	 public virtual void  createlog (){
		StartCoroutine(createlogwithgap());
	}
	 public virtual IEnumerator createlogwithgap (){
		yield return new WaitForSeconds(4);
		mylog=((Transform)UnityEngine.Object.Instantiate(log,transform.position,Quaternion.identity));
		mylog.gameObject.active = true;
		mylog.parent=transform;
		mylog.localRotation=Quaternion.Euler(0, 0, 0);
		createlog();
		
		
	}
	 public virtual void  Main (){
	}
}
