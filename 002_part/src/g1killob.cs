/*
 * Only clones are removed. Each is destroyed once it is more than 8 units behind the player on z,
 * or at once while g1ponmenu.clearing is set.
 */
using UnityEngine;

[System.Serializable]
public class g1killob : MonoBehaviour {
	
	public Transform player;
	public string myname;

	
public void Start(){
myname=this.gameObject.name;
}

	public void  Update () {
	
	if(myname.EndsWith("(Clone)")){

		if(!g1ponmenu.clearing){
			if(transform.position.z+8>=player.transform.position.z){
				return;
			}
			
			
		}
			Destroy(this.gameObject);
			Debug.Log("DELETE  "+gameObject.name);
		
		}	
	}
}
