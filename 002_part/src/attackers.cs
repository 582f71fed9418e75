/*
 * Waits, then starts the walk animation and moves the object forward each frame.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class attackers : MonoBehaviour {
	public float n;
	public float speed;
	public bool run;
	public Animation canimation;

	public IEnumerator  Start (){
	canimation = (Animation) this.GetComponent(typeof(Animation));
	// The int overload of Random.Range excludes its maximum, so n is 1: the walk starts after 2
	// seconds at speed 1.1.
	n = Random.Range(1,2);
	yield return new WaitForSeconds(((1/n)*2));
	canimation.Play("walk");
	run=true;
	speed = (1/n)+0.1f;
	}
	
	public void  Update (){
	if (run)
	transform.Translate(Vector3.forward * Time.deltaTime*speed);
	}
}
