/*
 * Spawns one obstacle prefab under a randomly chosen slot when the object starts, and sometimes an
 * armour piece or a side attacker as well. Start loads t0 through getNE, may swap it for
 * armours[RStatus.armourcount], and may spawn an attacker from a; create then instantiates
 * whatever t0 holds. RStatus fields are static and shared by all holders, so setting trophyon or
 * archerer here stops later holders from doing the same while the flag stays true.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
[Serializable]
public class holder1 : MonoBehaviour{
	public Transform[] e=new Transform[5] ;
	public Transform[] ne=new Transform[5] ;
	public Transform[] a=new Transform[5] ;
	public Transform[] armours=new Transform[8] ;
	public Transform[] pos=new Transform[5] ;
	public Transform mypos;
	public Transform t0;
	public Transform t1;
	public Transform t2;
	public Transform t3;
	public Transform attacker;
	public int focus;
	public int i;
	public int item;
	public int rand;
	public int iteme;
	public int itemo1;
	public int itemo2;
	public int gap;
	public float xpos;
	public Transform enemy;
	public Transform ob1;
	public Transform ob2;
	public Transform leftob;
	public Transform rightob;
	public int holderpositions;
	
	 /// <summary>
	 /// Weighted pick. Range(0,65) yields 0 to 64, mapped as 0-9 to 0, 10-35 to 1, 36-45 to 2 and
	 /// 46-64 to 3; for example, rand 40 gives item 2.
	 /// </summary>
	 public virtual int  random(){
		rand=UnityEngine.Random.Range(0,65);
		if(rand<10){
			item=0;
		} else if(rand<=35){
			item=1;
		} else if(rand<=45){
			item=2;
		} else if(rand<=65){
			item=3;
		} else {
			item=4;
		}
		return item;
	}
	 public virtual void  Start (){
		holderpositions=3;
		getNE();
		// getrandom(0,5) < 1 passes only on 0, a 1 in 5 chance. Armour is allowed while
		// armourcount is below 4 when groundrunning is false, or below 8 when it is true.
		if(getrandom(0,5) < 1 && RStatus.trophyon == false){
			if(RStatus.groundrunning == false && RStatus.armourcount < 4){
				RStatus.trophyon=true;
				getArmour();
			} else if(RStatus.groundrunning == true && RStatus.armourcount < 8){
				RStatus.trophyon=true;
				getArmour();
			}
		}
		if(getrandom(0,10) < 2 && RStatus.makesides == true && RStatus.archerer == false){
			getandcreateattacker();
			RStatus.archerer=true;
		}
		create();
	}
	
	 public virtual void  getNE (){
		item=random();
		item=3;
		t0=ne[item];
	}
	
	 public virtual void  getE (){
		item=random();
		t1=e[item];
		
	}
	
	 public virtual void  getArmour (){
		t0=armours[RStatus.armourcount];
	}
	
	 public virtual void  create (){
		// With holderpositions at 3, obstacles use pos[0] to pos[2], which leaves pos[3] and
		// pos[4] for attackers.
		mypos=pos[UnityEngine.Random.Range(0,holderpositions)];
		enemy=((Transform)UnityEngine.Object.Instantiate(t0,new Vector3( 0, 0, 0),Quaternion.Euler(0, 0, 0)));
		enemy.gameObject.active = true;
		enemy.parent=mypos;
		enemy.localPosition=new Vector3(0,0,0);
	}
	
	 public virtual int  getrandom( int a,  int b){
		return UnityEngine.Random.Range(a,b);
	}
	 public virtual void  getandcreateattacker (){
		// Range(0,1) returns only 0, so a[0] is used.
		item= getrandom(0,1);
		attacker=a[item];
		mypos=pos[getrandom(3,5)];
		enemy=((Transform)UnityEngine.Object.Instantiate(attacker,new Vector3( 0, 0, 0),Quaternion.Euler(0, 180, 0)));
		enemy.gameObject.active = true;
		enemy.parent=mypos;
		enemy.localPosition=new Vector3(0,0,1);
	}
	 public virtual void  Main (){
	}
}
