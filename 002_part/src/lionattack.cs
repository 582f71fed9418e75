/*
 * No behaviour: the class holds only an empty Main method.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
[Serializable]
public class lionattack : MonoBehaviour{
	 public virtual void  Main (){
	}
}
