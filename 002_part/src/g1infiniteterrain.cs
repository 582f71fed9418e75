using UnityEngine;

[System.Serializable]
public class g1infiniteterrain : MonoBehaviour {
	
	public Transform terrain;
	
	public Transform terrain1;
	public Transform terrain2;
	public Transform terrain3;
	public Transform terrain4;
	public Transform terrain5;
	
	
	public float extra;
	public int item;
	public int height;
	public Camera cam;
	public int i;
	
	public  void  OnTriggerEnter ( Collider other ) {
		Debug.Log("Entrance "+other.name);  	  
		if(other.name=="Bip01 Pelvis"){
			Debug.Log("Entrance");
			
			

		
		// Integer range 0 to 43, split at 22, picks terrain1 or terrain2 evenly.
		item=Random.Range(0,44);
		
		
		
		
		if(item<22){
			terrain=terrain1;
			height=0;
		}
		else if(item<44){
			terrain=terrain2;
			height=0;
		}
		
		
		extra=transform.position.z%145;
		
		// The next segment is placed 129 units ahead of this trigger.
		var ic=Instantiate(terrain, new Vector3(0,0, transform.position.z+129), Quaternion.Euler(0,0,0));
		ic.gameObject.active=true;
		
		// On cloned segments this trigger turns itself off after making the next, so each segment
		// spawns the next only once, a copy of itself keeps its trigger on, and the pelvis collider
		// stays on for the triggers ahead.
		if(gameObject.name.EndsWith("(Clone)")){GetComponent<Collider>().enabled=false;}
		
		
	}
	}
}
