/*
 * Destroys cloned terrain once the player is over 150 units past it on z, or whenever
 * g1ponmenu.clearing is set; objects that are not clones stay.
 */
using UnityEngine;

[System.Serializable]
public class g1killterrain : MonoBehaviour {
	
	public Transform player;
	
	
	public  void  Start () {
	}
	public  void  Update () {
		if (gameObject.name.EndsWith("(Clone)")){
			if(player.transform.position.z>transform.position.z+150){
				Debug.Log("Terrain killed1");
				Destroy(gameObject);
			}
			
		}
		if (gameObject.name.EndsWith("(Clone)")&&g1ponmenu.clearing){
			Debug.Log("Terrain killed2");
			Destroy(gameObject);
			
		}
	}
	
	
}
