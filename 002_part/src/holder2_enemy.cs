/*
 * Spawns one enemy prefab, chosen by getE from e, under a random slot among pos[0] to pos[2],
 * turned 180 degrees. Before that, Start may replace t0 with armours[RStatus.armourcount] (a 1 in
 * 5 roll, only if trophyon is clear). It may also spawn an attacker at pos[3] or pos[4] (a 2 in 10
 * roll, needing makesides set and archerer clear). The RStatus flags are static, so setting
 * trophyon or archerer here stops later holders from doing the same while the flag stays true.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
[Serializable]
public class holder2_enemy : MonoBehaviour{
	public Transform[] e=new Transform[8] ;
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
		getE();
		if(getrandom(0,5) < 1 && RStatus.trophyon == false){
			// armourcount also indexes armours; the upper cap of 8 matches that array's 8 entries.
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
		item=getrandom(0,5);
		t0=ne[item];
	}
	
	 public virtual void  getE (){
		// Range(0,7) returns 0 to 6, so the pick is among e[0] to e[6].
		item=getrandom(0,7);
		t0=e[item];
	}
	
	 public virtual void  getArmour (){
		t0=armours[RStatus.armourcount];
	}
	
	 public virtual void  create (){
		mypos=pos[getrandom(0,holderpositions)];
		// Instantiated at the world origin, then parented and given a zero localPosition so it
		// sits exactly on the chosen slot.
		enemy=((Transform)UnityEngine.Object.Instantiate(t0,new Vector3( 0, 0, 0),Quaternion.Euler(0, 180, 0)));
		enemy.gameObject.active = true;
		enemy.parent=mypos;
		enemy.localPosition=new Vector3(0,0,0);
	}
	
	 public virtual int  getrandom( int a,  int b){
		return UnityEngine.Random.Range(a,b);
	}
	 public virtual void  getandcreateattacker (){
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
