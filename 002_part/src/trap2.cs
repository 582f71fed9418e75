/*
 * Fires four spike objects in sequence with a swoosh for each, starting as soon as the component
 * starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class trap2 : MonoBehaviour {
	public AudioClip  swoosh;
	
	public  Transform  s1;
	public  Transform  s2;
	public  Transform  s3;
	public  Transform  s4;
	public  float  trap2spikespeed ;
	public  AudioSource  caudio;
	public  Animation  s1animation;
	public  Animation  s2animation;
	public  Animation  s3animation;
	public  Animation  s4animation;


		public virtual IEnumerator Start (){
		
			caudio = ((AudioSource) GetComponent(typeof(AudioSource)) );
			s1animation = ((Animation) s1.GetComponent(typeof(Animation)) );
			s2animation = ((Animation) s2.GetComponent(typeof(Animation)) );
			s3animation = ((Animation) s3.GetComponent(typeof(Animation)) );
			s4animation = ((Animation) s4.GetComponent(typeof(Animation)) );
			
			// This overwrites any value set in the inspector, so the spacing between spikes is
			// always 0.3 s.
			trap2spikespeed = 0.3f ;
			
			caudio .PlayOneShot (swoosh );
			s1animation .Play ();
			// Each spike starts 0.3 s after the previous one, so the fourth begins 0.9 s after the
			// first.
			yield return new WaitForSeconds (trap2spikespeed) ;
			s2animation .Play ();
			caudio .PlayOneShot (swoosh );
			yield return new WaitForSeconds (trap2spikespeed) ;
			s3animation .Play ();
			caudio .PlayOneShot (swoosh );
			yield return new WaitForSeconds (trap2spikespeed) ;
			s4animation .Play ();
			caudio .PlayOneShot (swoosh );
			Debug.Log (trap2spikespeed );
			
		}
		
		public virtual void  Update (){
		}
		public virtual void  Main (){
		}
}
