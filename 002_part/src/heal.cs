/*
 * Pickup for the object named Achilles. It sets the shared g4life.life to 400, refreshes the life
 * bar image from that value and destroys itself two seconds later.
 */
using System;
using UnityEngine.UI;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class heal : MonoBehaviour
{
	public Image  lifebar;
	
	public heal()
	{
	}
	
	public virtual  void OnTriggerEnter( Collider  o )
	{
		if (((Component)o).gameObject.name == "Achilles")
		{
			g4life.life = 400;
			updatelife();
			Destroy(((Component)this).gameObject, 2);
		}
	}
	
	public virtual  void updatelife()
	{
		lifebar.fillAmount = g4life.life / 400;
	}
	
	public virtual  void Main()
	{
	}
}
