/*
 * Empty component: its Start, Update and Main do nothing.
 */
using UnityEngine;



[System.Serializable]
public class shield : MonoBehaviour
{
	public virtual void  Start()
	{
	}
	
	public virtual void  Update()
	{
	}
	
	public virtual void  Main()
	{
	}
}
