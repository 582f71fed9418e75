/*
 * When the pelvis or an object named KILLER enters this trigger, destroys myparent and lowers
 * RStatus.obstacleno by one.
 */
using UnityEngine;

[System.Serializable]
public class g1colliderkiller : MonoBehaviour {
	
	public GameObject myparent;
	
	public  void  OnTriggerEnter ( Collider o ){
		
		if(o.transform.name.StartsWith("Bip01 Pelvis")){
			RStatus.obstacleno-=1;
			Destroy(myparent);
		}
		else if (o.transform.name=="KILLER"){
			RStatus.obstacleno-=1;
			Destroy(myparent);
		}
		
		
	}
}
