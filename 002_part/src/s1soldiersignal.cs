/*
 * Plays the signal1 clip on this object's Animation component when it starts.
 */
using UnityEngine;



[System.Serializable]
public class s1soldiersignal : MonoBehaviour
{
	public Animation canimation;
	
	public virtual void  Start()
	{
		
		canimation = (Animation) GetComponent(typeof(Animation));
		
		canimation.Play("signal1");
	}
	
	public virtual void  Main()
	{
	}
}
