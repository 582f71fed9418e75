/*
 * Handles contact between this enemy's trigger and the hero's "Bip01" object while the static
 * g1ponmenu.playing flag is set. Start caches the collider, audio and animation components that
 * the trigger handler uses later, so it has to run before any contact. On contact the trigger is
 * switched off and one of two outcomes follows. If the hero is playing "attack 4", this enemy is
 * marked killed and flung away through MoveObject. Otherwise the hero dies, play stops, and the
 * game-over GUI shows the score and coins read from g1updaterscript.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class spartancolider : MonoBehaviour {
	public AudioClip mancry;
	public AudioClip  dagger ;
	public  Transform  gameovergui;
	public  GUIText  thisscore;
	public GUIText thiscoin;
	public  Transform  gamegui;
	public  Transform  hero;
	public  Transform  blood;
	/// <summary>
	/// Set only in the branch where the hero's "attack 4" wins, and checked before the hero-death
	/// branch can run.
	/// </summary>
	public  bool  killed ;
	public  Collider  mycollider;
	public  Animation  heroanimation;
	public  AudioSource  caudio;
	public  Animation  canimation;


		public virtual void  Start (){
		
			killed = false ;
			
			mycollider = ((Collider) GetComponent(typeof(Collider)) );
			
			heroanimation = ((Animation) hero.GetComponent(typeof(Animation)) );
			
			caudio = ((AudioSource) GetComponent(typeof(AudioSource)) );
			
			canimation = ((Animation) GetComponent(typeof(Animation)) );
			
			
		}
		
		
		/// <summary>
		/// Moves thisTransform from startPos to endPos over time seconds of scaled time. For
		/// example, time 0.1 gives rate 10, so i passes 1 after about 0.1 s. The last frame lands
		/// exactly on endPos because Lerp clamps i to 1.
		/// </summary>
		public virtual IEnumerator MoveObject ( Transform thisTransform ,   Vector3  startPos ,   Vector3  endPos ,   float  time  ){
			float i = 0.0f;
			float rate = 1.0f/time;
			while (i < 1.0f) {
				i += Time.deltaTime * rate;
				thisTransform.position = Vector3.Lerp(startPos, endPos, i);
				yield return 0;
				
			}
		}
		public virtual IEnumerator OnTriggerEnter ( Collider  other  ){
		
			Debug.Log(("TRIGGER "+gameObject.name+" with "+other.gameObject.name) ) ;
			
			if ((other.gameObject.name == "Bip01" && g1ponmenu .playing )){
			
				// Switched off before either branch runs, so this contact cannot start the handler
				// again while it is waiting on a yield.
				mycollider.enabled = false ;
				
				if ((!(killed ) && !(heroanimation.IsPlaying("attack 4")) )){
				
					caudio.volume = 1 ;
					
					caudio.PlayOneShot(dagger ) ;
					
					caudio.PlayOneShot(mancry ) ;
					
					g1ponmenu .playing = false ;
					
					gameovergui .gameObject.active = true ;
					
					gamegui .gameObject.active = false ;
					
					thisscore .text = "Score: "+g1updaterscript .score ;
					
					thiscoin .text = "Coins: "+g1updaterscript .coincount ;
					
					
					heroanimation.Play("dead B");
					
					canimation.Play("attack");
					
					canimation.PlayQueued("victory");
					
					canimation.CrossFadeQueued("idlebattle", 0.2f);
					
					
					// The blood is spawned 0.3 s after the attack animation starts, at height 1
					// beneath this object's x and z.
					yield return new WaitForSeconds (0.3f);
					
					var ob2  = Instantiate ( blood , new Vector3((transform.position.x ), 1 , (transform.position.z ) ), Quaternion.Euler (0 , 270 , 0 ) ) as Transform  ;
					
					ob2 .gameObject.active = true ;
				}
				else {
				
					if ((heroanimation.IsPlaying("attack 4"))){
					
						killed = true ;
						
						caudio.volume = 1 ;
						
						canimation.Play("diehard");
					
						// Integer Random.Range leaves out its upper bound, so this yields 0 or 1.
						// The enemy is then thrown 3 units left or right, with equal odds, while
						// it moves 20 units along z.
						if ((Random.Range(0,2) == 0)){
						
							StartCoroutine(MoveObject (transform , transform.position , new Vector3 ( ((transform.position.x )+3), ((transform.position.y ) ), (transform.position.z )+20) ,0.1f )) ;
						}
						else {
						
							StartCoroutine(MoveObject (transform , transform.position , new Vector3 ( ((transform.position.x )-3), ((transform.position.y ) ), (transform.position.z )+20 ) ,0.1f )) ;
						}
					}
				
				
				}
			}
		}
		public virtual void  Main (){
		}
}
