/*
 * Runs a flying-dragon encounter through shared static flags. riseup sets StatesCS.dragonflying,
 * clears DragonFight.grounded and plays the rise animations. While flying and heroin are both
 * true, Update aims the camera and achilles at the inner dragon and, under the public flags
 * dragonboundary, dragonalert and follow, turns and recentres the rotator. startattack and
 * attackwithgap repeat fire passes while flying. A pelvis trigger or sitdown resets the flags,
 * plays the descent and hands control back to the ground fight. normalway and dragonhuntway swap
 * the joystick objects, view and looping music.
 */
using UnityEngine;
using System.Collections;



[System.Serializable]
public class dragon : MonoBehaviour {

	public bool heroin;
	public int attackgap1;
	public int attackgap2;
	
	public bool dragonboundary;
	public bool dragonready;
	public bool dragonalert;
	public bool dragonretreating;
	public bool follow;
	public GameObject inner ;
	public Animation inneranim ;
	public GameObject outer ;
	public Animation outeranim;
	public GameObject follower;
	public Animation followeranim;
	public Animation heroanim;
	public Transform camouter;
	public GameObject achilles;
	public GameObject normaljy;
	public GameObject dragonjy;
	public GameObject rotator;
	public GameObject dragonhuntview;
	public AudioClip dragonhuntmusic;
	public AudioClip normalmusic;
	public AudioSource speakersource;	
	public Animation locked;
	public  void  Start (){
		attackgap1=6;
		attackgap2=attackgap1;
		StatesCS.arrowshieldedon=true;//for velum
		normalway();
		StatesCS.dragonflying=false;
	}
	
	public  void  Update (){
		if (StatesCS.dragonflying==true&&heroin==true){

			camouter.LookAt(inner.transform);
			achilles.transform.LookAt(inner.transform);
			// Zeroing the pitch keeps achilles upright, so it only turns about y toward the
			// dragon.
			Vector3 achillesangles=achilles.transform.eulerAngles;
			achillesangles.x=0;
			achilles.transform.eulerAngles=achillesangles;
			if (dragonboundary==true){
				Vector3 rotatorangles=rotator.transform.eulerAngles;
				// The yaw drops 0.3 degrees per frame, not per second, so at 60 fps the rotator
				// turns 18 degrees a second.
				rotatorangles.y-=.3f;
				rotator.transform.eulerAngles=rotatorangles;



				if (dragonalert==true&&follow==true){
					// Nothing in this class clears dragonready, so the outer object is pushed to
					// local z -30 only the first time.
					if (dragonready==false){
						Vector3 outerposition=outer.transform.localPosition;
						outerposition.z=-30;
						outer.transform.localPosition=outerposition;
						dragonready=true;
					}

					// Moving the rotator onto achilles each frame makes the dragon's circle follow
					// the hero.
					rotator.transform.position=achilles.transform.position;
				}
			}
		}			
	}
	
	/// <summary>
	/// Unity runs this trigger as a coroutine; setting dragonretreating first blocks a second
	/// retreat during the 3 s and 2.5 s waits.
	/// </summary>
	public IEnumerator  OnTriggerEnter ( Collider o  ){
		if(o.name=="Bip01 Pelvis"&&dragonretreating==false){

			dragonretreating=true;
			yield return  new WaitForSeconds (3);
			follow=false;
			dragonboundary=false;
			dragonalert=false;
			rotator.transform.position=new Vector3(0,0,0);
			followeranim.Play("dragontostart");
			outeranim.Play("dragondescends");
			yield return  new WaitForSeconds (2.5f);
			// dragonflying is cleared only after the 2.5 s descent, so Update keeps aiming the
			// camera while the dragon lands; then the ground dragon takes over.
			StatesCS.dragonflying=false;
			DragonFight.grounded=true;
			dragonretreating=false;
		}


	}
	
	public IEnumerator  riseup (){
		StatesCS.dragonflying=true;
		DragonFight.grounded=false;
		outeranim.Play("dragonrises");
		outeranim.PlayQueued("dragonturn");
		// The rise clip plays at 0.6 speed; after 1.4 s it is cross-faded again over 0.2 s, with
		// fly queued to follow.
		inneranim["rise"].speed=.6f;
		inneranim.CrossFade("rise");


		yield return  new WaitForSeconds (1.4f);
		inneranim["rise"].speed=.6f;
		inneranim.CrossFade("rise",.2f);
		inneranim.CrossFadeQueued("fly");



	}
	
	public void  gotoborder (){

		followeranim.Play("dragontoboundary1");
	
	}
	
	public void  sqtartrotating (){

		Quaternion rotatorrotation=rotator.transform.localRotation;
		rotatorrotation.y=0;
		rotator.transform.localRotation=rotatorrotation;


	}
	
	public void  followachilles (){
		follow=true;
	}
	
	/// <summary>
	/// This is the same as the retreat tail without the 3 s delay, and it also clears
	/// dragonretreating.
	/// </summary>
	public IEnumerator  sitdown (){
		follow=false;
		dragonboundary=false;
		dragonalert=false;
		rotator.transform.position=new Vector3(0,0,0);
		followeranim.Play("dragontostart");
		outeranim.Play("dragondescends");
		yield return  new WaitForSeconds (2.5f);
		StatesCS.dragonflying=false;
		DragonFight.grounded=true;
		dragonretreating=false;
	}
	
	public void  normalway (){
		normaljy.active=true;
		dragonjy.active=false;
		dragonhuntview.active=false;
		speakersource.clip=normalmusic;
		speakersource.loop=true;
		speakersource.Play();
	}
	
	public void  dragonhuntway (){
		locked.Play("locked");
		normaljy.active=false;
		dragonjy.active=true;
		dragonhuntview.active=true;
		speakersource.clip=dragonhuntmusic;
		speakersource.loop=true;
		speakersource.Play();

	}
	
	public void  startattack (){
		if(StatesCS.dragonflying==true){
			StartCoroutine (attackwithgap());
		}
	}
	
	/// <summary>
	/// Each pass waits 6 s (attackgap1 and attackgap2) and rechecks dragonflying before firing. The
	/// second pass calls startattack, which starts a new coroutine, so fire comes about every 6 s
	/// while flying. The chain stops at the first check that finds the flag false.
	/// </summary>
	public IEnumerator  attackwithgap (){
		yield return new WaitForSeconds (attackgap1);
			if(StatesCS.dragonflying==true){
			inneranim.Play("fly breath fire");
			inneranim.PlayQueued("fly");
			outeranim.Play("dragonpass1");
			}
		yield return new WaitForSeconds (attackgap2);
			if(StatesCS.dragonflying==true){
			inneranim.Play("fly breath fire");
			inneranim.PlayQueued("fly");
			outeranim.Play("dragonpass2");
		startattack();
			}
			
	}
}
