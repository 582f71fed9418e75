/*
 * Spawns a random obstacle from sample each time the "Bip01 Pelvis" object enters this trigger,
 * and parents it under exit. On the object named "CounterHolder" the obstacle goes 35 units ahead
 * on a lane at x = sidetrack. On every other object it goes 10 units ahead at the player's x.
 */
using UnityEngine;

[System.Serializable]
public class tutobstaclemaker : MonoBehaviour {
	public  Transform[]  sample = new Transform[4] ;

	public int  item ;
	
	public  Transform  t0;
	public  Transform  obstacle;
	public  Transform  player;
	public  Transform  exit;
	public int  sidetrack ;


		public virtual void  Start (){
			item = 0 ;
			sidetrack = 4 ;
		}
		
		public virtual void  OnTriggerEnter ( Collider  o  ){
			if ((o.gameObject.name == "Bip01 Pelvis")){
				// getrandom uses integer Random.Range, which leaves out its upper bound, so item
				// is 0, 1 or 2.
				item = getrandom(0,3) ;
				// The factor is -1, 0 or 1. Zero resets the lane to 4, so sidetrack always stays
				// at 4 or -4; for example, 4 times -1 gives -4, and times -1 again gives 4.
				sidetrack *= getrandom(-1,2) ;
				if ((sidetrack == 0)){
				
					sidetrack = 4 ;
				}
				
				t0 = sample [item] ;
				
				if ((this.gameObject.name != "CounterHolder")){
				
					// The obstacle is rotated 180° in yaw in both branches.
					obstacle = (Transform ) Instantiate (t0 , new Vector3 ( player .transform.position .x , 0 , this.transform.position .z +10) , Quaternion.Euler (0 , 180 , 0 ) ) ;
				}
				else {
				
					obstacle = (Transform ) Instantiate (t0 , new Vector3 ( sidetrack , 0 , this.transform.position .z +35) , Quaternion.Euler (0 , 180 , 0 ) ) ;
				}
				obstacle .gameObject.active = true ;
				
				obstacle .parent = exit .transform ;
			}
		}
		
		public virtual int  getrandom ( int  a ,   int  b  ){
			return Random.Range (a,b)  ;
		}

		public virtual void  Main (){
		}
}
