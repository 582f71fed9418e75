/*
 * Lights four fire objects one after another and turns each off again after a fixed gap. The whole
 * sequence runs twice. Start launches dostuffs at once and again six steps later. dostuffs
 * activates s1 to s4 one step apart and hands each to gapandoff, which hides it after gap seconds,
 * so the wave overlaps itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class trap2firescript : MonoBehaviour {
	public  Transform  s1;
	public  Transform  s2;
	public  Transform  s3;
	public  Transform  s4;
	public  float  trap2spikespeed ;
	public float  gap ;
	public AudioClip  swoosh;
	public  AudioSource  caudio;


		public virtual IEnumerator Start (){
		
			caudio = ((AudioSource) GetComponent(typeof(AudioSource)) );
			// Both values are fixed here, so any inspector values are ignored.
			gap = 1.5f ;
			
			trap2spikespeed = 1 ;
			StartCoroutine(dostuffs());
			// With a step of 1 s, the second wave starts at 6 s. The first wave has finished by
			// then: s4 turns on at 3 s and off at 4.5 s.
			yield return new WaitForSeconds (trap2spikespeed *6) ;
			StartCoroutine(dostuffs());
			
		}
		
		public virtual IEnumerator dostuffs (){
			s1 .gameObject.active = true ;
			Debug.Log ("Fire1") ;
			caudio .PlayOneShot (swoosh );
			
			// gapandoff runs as its own coroutine, so the lighting of the next object is not held
			// up. With gap 1.5 and step 1, s1 stays on from 0 to 1.5 s and overlaps s2, which is
			// on from 1 to 2.5 s.
			StartCoroutine(gapandoff(s1));
			yield return new WaitForSeconds (trap2spikespeed) ;
			s2 .gameObject.active = true ;
			StartCoroutine(gapandoff(s2));
			caudio .PlayOneShot (swoosh );
			yield return new WaitForSeconds (trap2spikespeed) ;
			s3 .gameObject.active = true ;
			StartCoroutine(gapandoff(s3));
			caudio .PlayOneShot (swoosh );
			yield return new WaitForSeconds (trap2spikespeed) ;
			s4 .gameObject.active = true ;
			StartCoroutine(gapandoff(s4));
			caudio .PlayOneShot (swoosh );
			Debug.Log (trap2spikespeed );
		}
		
		public virtual IEnumerator gapandoff ( Transform  f  ){
			yield return new WaitForSeconds (gap) ;
			f .gameObject.active = false ;
		}

		public virtual void  Main (){
		}
}
