/*
 * Logs the name of each collider entering this object's trigger.
 */
using UnityEngine;
[System.Serializable]
public class Rkiller : MonoBehaviour {

 public void Start()
		{

		}
	 public void OnTriggerEnter (Collider o) {
		Debug.Log(o.name);
	}

}
