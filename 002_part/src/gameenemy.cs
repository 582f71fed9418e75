/*
 * Melee enemy that runs toward the hero each frame, attacks on contact and resumes chasing when
 * the hero leaves. Each sword hit lowers its life from 6, shrinks the life bar and spawns a blood
 * spatter facing the sword. On the last hit it plays the death clip, removes cylinder and destroys
 * the enemy two seconds later.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class gameenemy : MonoBehaviour
{
	public int speed;
	
	public bool go;
	
	public bool dead;
	
	public Transform  achilles;
	
	public Transform  inner;
	
	public int life;
	
	public Transform  lifebar;
	
	public Transform  spatter1;
	
	public AudioClip  sdie;
	
	public AudioClip  sflesh1;
	
	public Transform  spatter;
	
	public Quaternion  spatterangle;
	
	public Transform  sword;
	
	public Transform  cylinder;
	
	public Animation  inneranimation;
	
	public AudioSource  caudio;
	
	public gameenemy()
	{
	}
	
	public virtual IEnumerator die()
	{
		inneranimation.Stop();
		inneranimation.Play("Die");
		caudio.PlayOneShot(sdie);
		UnityEngine.Object.Destroy(((Component)cylinder).gameObject);
		yield return new WaitForSeconds((float) 2);
		// Destroying the object only after 2 s lets the Die clip play out first.
		UnityEngine.Object.Destroy(((Component)this).gameObject);
	}
	
	public virtual  void Attack1()
	{
		inneranimation.Play("Attack_01");
	}
	
	public virtual  void Start()
	{
		speed = 2;
		go = true;
		life = 6;
		inneranimation = (Animation) ((Component)inner).GetComponent(typeof(Animation));
	}
	
	public virtual  void Update()
	{
		if (go && !dead)
		{
			// Restarts Run only when it is not already playing, so the loop is not reset every
			// frame.
			if (!inneranimation.IsPlaying("Run")) inneranimation.Play("Run");
			((Component)this).transform.LookAt(achilles);
			((Component)this).transform.Translate(UnityEngine.Vector3.forward * Time.deltaTime * speed);
		}
	}
	
	public virtual  void OnTriggerEnter( Collider  o )
	{
		if (o.name == "Achilles" && !dead)
		{
			Debug.Log(RuntimeServices.op_Addition("enter ", o));
			go = false;
			inneranimation.Play("Attack_01");
		}
		else if (o.name == "sword" && !dead)
		{
			Debug.Log("hit ");
			// When the shared attack.attacktype is 2, this hit takes an extra point. From 6 life
			// the bar drops to (5 - 1) * 0.2 = 0.8 and life ends at 4.
			if (attack.attacktype == 2) life--;
			// Height uses life after this hit: 6 gives 5 * 0.2 = 1.0, and the sixth normal hit
			// gives 0.
			float barheight = (life - 1) * 0.200000f;
			UnityEngine.Vector3 barscale = ((Component)lifebar).transform.localScale;
			barscale.y = barheight;
			((Component)lifebar).transform.localScale = barscale;
			life--;
			caudio.PlayOneShot(sflesh1);
			spatter1 = (Transform) GameObject.Instantiate(spatter, new UnityEngine.Vector3((float) 0, (float) 1, (float) 0), Quaternion.identity);
			((Component)spatter1).gameObject.active = true;
			spatter1.parent = ((Component)this).transform;
			spatter1.localPosition = new UnityEngine.Vector3((float) 0, 1.500000f, 0.500000f);
			spatter1.LookAt(sword);
			// Once dead is set, Update and both trigger handlers ignore this enemy.
			if (life > 0)
			{
				inneranimation.Play("Hit");
				inneranimation.PlayQueued("Attack_01");
			}
			else
			{
				StartCoroutine(die());
				dead = true;
			}
		}
	}
	
	public virtual  void OnTriggerExit( Collider  o )
	{
		if (o.name == "Achilles" && !dead)
		{
			go = true;
			Debug.Log(RuntimeServices.op_Addition("exit ", o));
		}
	}
	
	public virtual  void Main()
	{
	}
}
