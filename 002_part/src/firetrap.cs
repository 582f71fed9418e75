/*
 * Cycles fire on a child object while Achilles stays inside the trigger. makefirewithgap shows the
 * child and its collider for delayon (2 s), hides them for delayoff (4 s), then loops through
 * again.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class firetrap : MonoBehaviour {
	
	public GameObject child;
	public BoxCollider childcollider;
	public int delayoff;
	public int delayon;
	public bool meactive;
	public int newrand;
	
	public  void  Start (){
		delayon=2;
		delayoff=4;
		childcollider = child.GetComponent<BoxCollider>();
	}
	
	public IEnumerator  makefirewithgap ( int rand ){
		// Entering the trigger again draws a new newrand from 0 to 49. An older loop whose rand no
		// longer matches then stops after its current cycle, unless the same value is drawn again,
		// a 1 in 50 chance.
		if(meactive==true&&rand==newrand){
			child.active=true;
			childcollider.enabled=true;
			}
		yield return new WaitForSeconds (delayon);
		child.active=false;
		childcollider.enabled=false;
		yield return new WaitForSeconds (delayoff);
		if(meactive==true&&rand==newrand){again(rand);}
		
	}
	
	public  void  again ( int rand ){
		if(meactive==true&&rand==newrand){
			StartCoroutine (makefirewithgap(rand));
		}
	}
	
	public  void  OnTriggerEnter ( Collider o )	{
		if(o.name=="Achilles"){
			meactive=true;
			newrand=Random.Range(0,50);
			StartCoroutine (makefirewithgap(newrand));
		}
	}
	
	public  void  OnTriggerExit ( Collider o ){
		if(o.name=="Achilles"){
			meactive=false;
		}
	}

}
