/*
 * Activates the child named child once, on the first frame achilles passes this object's z
 * position.
 */
using UnityEngine;

public class game1setenable : MonoBehaviour {

    public Transform	achilles;
    public bool			inneractive;
 	
	void Start () {
		
	}
	

	void Update () {
		if ((achilles.position.z > transform.position.z) && (!inneractive)) {
			inneractive = true;
			transform.Find ("child").gameObject.active = true;
		
		}
		
	}
}
