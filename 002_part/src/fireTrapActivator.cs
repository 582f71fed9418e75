/*
 * Enables the firetrap component on this object while Achilles is inside the trigger, and disables
 * it when Achilles leaves.
 */
using UnityEngine;

[System.Serializable]
public class fireTrapActivator : MonoBehaviour {

	public GameObject child;
	
	public void OnTriggerEnter ( Collider o ){
		if(o.name=="Achilles"){gameObject.GetComponent<firetrap>().enabled=true;}
	}
	
	public void OnTriggerExit ( Collider o ) {
		if(o.name=="Achilles"){gameObject.GetComponent<firetrap>().enabled=false;}
	}
}
