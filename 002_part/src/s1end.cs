/*
 * Component with Unity hooks whose trigger handler compares the entering object's name with
 * SpartanKing.
 */
using UnityEngine;



[System.Serializable]
public class s1end : MonoBehaviour
{
	
	public virtual void  Start()
	{
	}
	
	public virtual void  OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.name == "SpartanKing")
		{
		}
	}
	
	public virtual void  Main()
	{
	}
}
