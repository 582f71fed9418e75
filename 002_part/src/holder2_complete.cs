/*
 * Spawns the prefab in t0 at slot pos[0] when the object starts and, on a 2 in 5 roll, also spawns
 * an attacker from a at pos[1] or pos[2]. Nothing in this class assigns t0, so it must already
 * hold a prefab when Start runs. Unlike the other holders, it reads and sets no RStatus flags.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
[Serializable]
public class holder2_complete : MonoBehaviour{
	public Transform[] threelaned=new Transform[5] ;
	public Transform[] a=new Transform[5] ;
	public Transform[] armours=new Transform[8] ;
	public Transform[] pos=new Transform[3] ;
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
		holderpositions=1;
		// getrandom(0,5) returns 0 to 4, and only 0 and 1 pass, giving a 40% chance.
		if(getrandom(0,5) < 2){
			getandcreateattacker();
		}
		create();
	}
	
	 public virtual void  create (){
		// With holderpositions at 1, Range(0,1) always returns 0, so the obstacle always goes to
		// pos[0].
		mypos=pos[getrandom(0,holderpositions)];
		
		enemy=((Transform)UnityEngine.Object.Instantiate(t0,new Vector3( 0, 0, 0),Quaternion.Euler(0, 0, 0)));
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
		// Range(1,3) gives 1 or 2, which keeps the attacker off the obstacle slot.
		mypos=pos[getrandom(1,3)];
		enemy=((Transform)UnityEngine.Object.Instantiate(attacker,new Vector3( 0, 0, 0),Quaternion.Euler(0, 180, 0)));
		enemy.gameObject.active = true;
		enemy.parent=mypos;
		enemy.localPosition=new Vector3(0,0,1);
	}
	 public virtual void  Main (){
	}
}
