/*
 * Moves a projectile forward each frame, with speed and lifetime set by its name prefix. A pelvis
 * hit while playing sends it back toward its spawn point. A fence hit while alive plays a sound,
 * spawns a spark and tilts it at random.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class flyarrow : MonoBehaviour {
	
	public int speed;
	public float px;
	public Vector3 startpos;
	public AudioSource caudio;
	public AudioClip sdefelect;
	public Transform spark;
	
	public Transform spark1;
	public GameObject gamebuttons;
	
	
	public IEnumerator  Start (){
		startpos=transform.position;
		
		caudio=GetComponent<AudioSource>();
		speed=22;
		px=transform.position.x;
		
		
		// The prefix tests are ordered so that the longer names are caught before the plain
		// flyArrow case. For example, flyArrowlong gets speed 30 and is destroyed after 3 s.
		if(gameObject.name.StartsWith("flyArrowlong") || gameObject.name.StartsWith("machineflyArrowlong")){
			speed=30;
			yield return new WaitForSeconds (3);
			Destroy(gameObject);
		}
		
		else if(gameObject.name.StartsWith("flyArrowslowlong")){
			speed=25;
			yield return new WaitForSeconds (4);
			Destroy(gameObject);
		}
		
		else if(gameObject.name.StartsWith("flyArrow") || gameObject.name.StartsWith("flyDagger")){
			speed=22;
			yield return new WaitForSeconds (4);
			Destroy(gameObject);
		}
		
		else{
			yield return new WaitForSeconds (1);
			Destroy(gameObject);
		}
		
		
		
	}
	
	public  void  Update (){
		
		// If the local x differs from the stored x by more than 0.1, world x is set back to px,
		// keeping the path straight.
		if(px-transform.localPosition.x>0.1f||px-transform.localPosition.x<-.1f ){
			Vector3 position=transform.position;
			position.x=px;
			transform.position=position;
			
		}
		
		transform.Translate(Vector3.forward * Time.deltaTime*speed);
		
		px=transform.position.x;
		
	}
	
	public  void  OnTriggerEnter ( Collider o ){
		
		if(o.name=="Bip01 Pelvis" && RStatus.playing){
			
			caudio.PlayOneShot(sdefelect);
			speed=45;
			// After LookAt, the forward Translate in Update carries it back toward startpos at
			// speed 45. Clearing the parent stops the former parent from moving it.
			transform.LookAt(startpos);
			transform.parent=null;
		}
		
		
		if(o.name=="fence" && StatesCS.alive){
			
			shieldhit();
			
			if (gameObject.name.StartsWith("flyDagger")){//dagger
				// Random.Range with ints gives 90 to 179, so daggers get a random yaw and arrows a
				// random pitch.
				transform.eulerAngles=new Vector3(0, Random.Range(90,180), 0);
				
			}
			
			else if(gameObject.name.StartsWith("flyArrow")){
				transform.eulerAngles=new Vector3(Random.Range(90,180), 0,0);
			}
		}
		

	}
	
	public  void  shieldhit (){
		
			caudio.PlayOneShot(sdefelect);
			
			spark1=Instantiate(spark,transform.position,Quaternion.identity);
			spark1.gameObject.active=true;
	
	}
}
