/*
 * Trap trigger for the hero. It plays its own 'Up Down' clip, subtracts 80 from the shared
 * game1life.life and sets game1life.lifedrained. It also shows the blood overlay, which a
 * coroutine hides again after 0.2 seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class game2trap : MonoBehaviour
{
	public Transform  bloodyscreen;
	
	public Animation  canimation;
	
	public game2trap()
	{
	}
	
	public virtual  void OnTriggerEnter( Collider  o )
	{
		if (o.name == "Achilles")
		{
			canimation = (Animation) ((Component)this).GetComponent(typeof(Animation));
			((Component)bloodyscreen).gameObject.active = true;
			StartCoroutine(hidebloodyscreen());
			canimation.Play("Up Down");
			game1life.life -= 80;
			game1life.lifedrained = true;
		}
	}
	
	public virtual IEnumerator hidebloodyscreen()
	{
		yield return new WaitForSeconds(0.200000f);
		((Component)bloodyscreen).gameObject.active = false;
	}
	
	public virtual  void Main()
	{
	}
}
