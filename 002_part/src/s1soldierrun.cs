/*
 * Makes a soldier start running after a random delay at a random speed, and snaps its x back to
 * -0.001 whenever it leaves the band from -0.7 to 0.7.
 */
using UnityEngine;
using System.Collections;



[System.Serializable]
public class s1soldierrun : MonoBehaviour
{
	public float n;
	public float speed;
	public bool run;
	public Animation canimation;
	
	public virtual IEnumerator Start()
	{
		
		canimation = (Animation) GetComponent(typeof(Animation));
		n = Random.Range(3, 6);
		
		yield return new WaitForSeconds(4);
		
		// With integer bounds Random.Range gives 3, 4 or 5. For n = 4 it waits 0.5 s more and runs
		// at 0.75, so a higher n starts sooner and runs slower.
		yield return new WaitForSeconds(1 / n * 2);
		
		canimation.Play("Run");
		run = true;
		speed = (1 / n) + 0.5f;
		
		run = true;
	}
	
	public virtual void  Update()
	{
		
		if (run)
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
		
		if ((((transform.position.x < - 0.7f) == false) && (transform.position.x <= 0.7f)))
			return;
		
		float o = - 0.001f;
		Vector3 pos = transform.position;
		pos.x = o;
		transform.position = pos;
	}
	
	public virtual void  Main()
	{
	}
}
