/*
 * Empty component: Start, Update and Main do nothing.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
[Serializable]
public class holder11 : MonoBehaviour{
	 public virtual void  Start (){
	}
	
	 public virtual void  Update (){
	}
	
	 public virtual void  Main (){
	}
}
