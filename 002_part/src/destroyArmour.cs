/*
 * Clears RStatus.trophyon when this object is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class destroyArmour : MonoBehaviour {

public void Start ()
 {
	
 }

public void  OnDestroy ()
 {
 	RStatus.trophyon = false;
 }

}
