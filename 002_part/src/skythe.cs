/*
 * Moves this object toward where achilles stood at start. After 3 seconds it activates hellfire,
 * and half a second later it destroys itself. Update starts a new MoveObject each frame, lerping
 * from the current position.
 */
using UnityEngine;
using System.Collections;



[System.Serializable]
public class skythe : MonoBehaviour
{
	public Transform achilles;
	public GameObject hellfire;
	public Vector3 target;
	public int timebomb;
	
	
	public virtual IEnumerator Start()
	{
		
		target = achilles.position;
		timebomb = 3;
		
		yield return new WaitForSeconds(timebomb);
		
		hellfire.active = true;
		yield return new WaitForSeconds(.5f);
		Destroy(gameObject);
	}
	
	public virtual void  Update()
	{
		StartCoroutine(MoveObject(transform, transform.position, target, timebomb));
	}
	
	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		// With time 3 the rate is 1/3, so i reaches 1 in about 3 seconds, and Lerp clamps the last
		// step onto endPos.
		float rate = 1 / time;
		while (i < 1)
		{
			i += (Time.deltaTime * rate);
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	public virtual void  Main()
	{
	}
}
