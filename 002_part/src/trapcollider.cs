/*
 * Kills the hero when the "Bip01" object enters this trap's trigger during play. It plays both
 * sounds and clears the static playing and first flags on g1ponmenu. It then plays the trap's
 * animation, spawns a short-lived blood effect at Achilles and crossfades Achilles into the
 * "death" animation.
 */
using UnityEngine;

[System.Serializable]
public class trapcollider : MonoBehaviour {
	public AudioClip  crySound;
	
	public AudioClip  hitSound;
	
	public  Transform  ob2;
	public  Transform  Achilles;
	public Transform  Achillesouter;
	public  Transform  blood;
	public  AudioSource  caudio;
	public  Animation  canimation;
	public  Animation  achillesanimation;


		public virtual void  OnTriggerEnter ( Collider  other  ){
			
			
			Debug.Log(("TRIGGER "+gameObject.name +" with "+other.gameObject.name ))  ;
			
			if ((other.gameObject.name == "Bip01" && g1ponmenu .playing )){
			
				canimation = ((Animation) GetComponent(typeof(Animation)) );
				
				achillesanimation = ((Animation) Achilles.GetComponent(typeof(Animation)) );
				
				caudio.volume = 1 ;
				
				caudio.PlayOneShot(hitSound ) ;
				
				caudio.PlayOneShot(crySound ) ;
				
				// Because the condition above checks this flag, clearing it stops any further
				// entry from repeating the death sequence until playing is set again.
				g1ponmenu .playing = false ;
				
				g1ponmenu .first = false ;
				
				Debug.Log("Die " );
				
				canimation.Play("Up Down");
				
				
				// The blood is spawned at Achilles' position and destroyed 0.5 s later.
				ob2 = Instantiate(blood , Achilles .transform.position , Quaternion.Euler(0,0.2f,0) ) as Transform ;
				
				ob2 .gameObject.active = true ;
				
				Destroy(ob2 .gameObject , 0.5f) ;
				
				if ((Achilles != null)){
				
					// The "death" animation blends in over 1 second.
					achillesanimation.CrossFade("death",1);
				}
			}
		}
		
		public virtual void  Main (){
		}
}
