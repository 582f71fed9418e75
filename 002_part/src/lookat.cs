/*
 * Turns this object every frame so its forward axis points at target.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
[Serializable]
public class lookat : MonoBehaviour{
	public Transform target;
	 public virtual void  Update (){
		transform.LookAt(target);
	}
	 public virtual void  Main (){
	}
}
