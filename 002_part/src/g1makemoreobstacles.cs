/*
 * Each time the pelvis enters this trigger, clones the Holder1 placeholder 60 units ahead on z
 * (gap 30 times 2) and activates the copy.
 */
using UnityEngine;

[System.Serializable]
public class g1makemoreobstacles : MonoBehaviour {
	
	
	public Transform h1;
	public Transform h;
	public int gap;
	
	public void Start() {
		
		gap=30;
		// GameObject.Find needs PlaceHolders to be active when Start runs.
		h1=GameObject.Find("PlaceHolders").transform.Find("Holder1");

	}

	
	
	public  void  OnTriggerEnter ( Collider o ) {
		if(o.transform.name.StartsWith("Bip01 Pelvis")){
			Debug.Log("Entrance");
			
			Debug.Log(" "+GameObject.Find("PlaceHolders").transform.Find("Holder1").name);

			h=Instantiate(h1, new Vector3(0, 0, transform.position.z+gap*2), Quaternion.Euler(0,0,0));
			h.gameObject.active=true;
		}
	}
}
