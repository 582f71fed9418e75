/*
 * Runs a timed door: when Achilles enters the trigger, a button opens the door for a delay taken
 * from this object's name. Start caches the animations and the door collider and chooses the
 * delay. OnTriggerEnter starts the On coroutine only while the door is off. On plays a 2 s push
 * cutscene on cam3 with the joystick hidden and StatesCS.action set. It then shows the bar
 * animation that matches the delay, waits out the delay and calls Off, which closes the door and
 * re-enables the trigger.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class trapdoor : MonoBehaviour {
	public  Collider  doorcollider;
	public  Transform  doorobject;
	public  Animation  doorobjectanim;
	public  Transform  buttonobject;
	public  Animation  buttonobjectanim;
	public  bool  on ;
	public  Transform  hero;
	public  Animation  heroanim;
	public  Transform  joystick;
	public  GameObject  cam3;
	public  GameObject  cam;
	public int  counter ;
	public int  countermax ;
	public  Transform  bar;
	public  Animation  baranim;
	public  GameObject  bigbar;
	public int  delay ;


		public virtual void  Start (){
		
			counter = 0 ;
			
			countermax = 800 ;
			
			doorcollider = ((BoxCollider) GetComponent(typeof(BoxCollider)) );
			
			doorobjectanim = ((Animation) doorobject.GetComponent(typeof(Animation)) );
			
			buttonobjectanim = ((Animation) buttonobject.GetComponent(typeof(Animation)) );
			
			heroanim = ((Animation) hero.GetComponent(typeof(Animation)) );
			
			baranim = ((Animation) bar.GetComponent(typeof(Animation)) );
			
			
			// The default is 10, so any name other than door20, door30 or door40 gives a 10 s
			// door.
			delay = 10 ;
			if ((this.gameObject.name == "door10")){
				delay = 10 ;
			}
			else if ((this.gameObject.name == "door20")){
			
				delay = 20 ;
			}
			else if ((this.gameObject.name == "door30")){
			
				delay = 30 ;
			}
			else if ((this.gameObject.name == "door40")){
			
				delay = 40 ;
			}
		}
		
		public virtual void  OnTriggerEnter ( Collider  o  ){
			// The on flag stops a second entry from restarting On while the door is already open.
			if ((o.gameObject.name == "Achilles" && !(on ))){
			
				Vector3 angles = o.transform.eulerAngles ;
				// Only the yaw is snapped, to 90; the x and z angles are kept.
				angles.y = 90 ;
				o.transform.eulerAngles = angles ;
				
				StartCoroutine(On());
			}
		}
		
		public virtual IEnumerator On (){
			StatesCS .action = true ;
			heroanim.Stop();
			heroanim.Play("push");
			heroanim.PlayQueued("push");
			heroanim.PlayQueued("idle B");
			on = true ;
			// With the trigger off, the door cannot be pressed again until Off turns it back on.
			doorcollider .enabled = false ;
			buttonobjectanim.Play("ButtonOn");
			joystick .gameObject.active = false ;
			doorobjectanim.Play("doorslideup");
			cam3 .active = true ;
			cam .active = false ;
			yield return new WaitForSeconds (2) ;
			
			StatesCS .action = false ;
			
			joystick .gameObject.active = true ;
			
			cam3 .active = false ;
			
			cam .active = true ;
			
			bigbar .active = true ;
			
			// Each delay plays its own bar animation. A delay of 20, for example, plays "door20s"
			// and is followed by a 20 s wait.
			if ((delay == 10)){
			
				baranim.Play("door10s");
			}
			else if ((delay == 20)){
			
				baranim.Play("door20s");
			}
			else if ((delay == 30)){
			
				baranim.Play("door30s");
			}
			else if ((delay == 40)){
			
				baranim.Play("door40s");
			}
			yield return new WaitForSeconds (delay) ;
			
			
			// The flag is checked so that Off is skipped if on has already been cleared while the
			// wait was running.
			if ((on )){
				on = false ;
				Off();
			}
		}
		
		public virtual void  Off (){
			Debug.Log ("OOOOOFFFFFF") ;
			on = false ;
			doorcollider .enabled = true ;
			buttonobjectanim.Play("ButtonOff");
			doorobjectanim.Play("doorslidedown");
			
			bigbar .active = false ;
		}
		public virtual void  Main (){
		}
}
