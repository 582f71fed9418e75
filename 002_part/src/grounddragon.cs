/*
 * Drives a dragon during its ground phase and acts only while DragonFight.grounded is true. go
 * holds the mode: 1 chases the hero on the horizontal plane, 0 stands and turns to face him, and
 * -1 backs away. Trigger contacts with the hero switch between these modes. When lined up it
 * breathes fire and shows a hot material on the dead zone for 2 s. From the first chase frame, a
 * 20 s timer keeps launching a hellfire at the dragon and an aim marker at the hero until the
 * fight ends.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class grounddragon : MonoBehaviour
{
	public GameObject  dragon;
	
	public Animation  dragonanim;
	
	public GameObject  outer;
	
	public GameObject  hellfire;
	
	public GameObject  samplehf;
	
	public GameObject  aimsample;
	
	public GameObject  aim;
	
	public Animation  outeranim;
	
	public Transform  camouter;
	
	public Transform  achilles;
	
	public int go;
	
	public Transform  compass;
	
	public int collidercount;
	
	public float dragonspeed;
	
	public float dragonspeedback;
	
	public float dragonturnspeed;
	
	public bool attacking;
	
	public bool first;
	
	public Renderer  deadzonerenderer;
	
	public Material  nmat;
	
	public Material  hotmat;
	
	public GameObject  inferno;
	
	public Animation  infernoanim;
	
	public grounddragon()
	{
	}
	
	public virtual  void Start()
	{
		go = 1;
		collidercount = 0;
		dragonspeed = 2;
		dragonspeedback = 1.000000f;
		dragonturnspeed = 0.300000f;
		first = true;
	}
	
	public virtual  void Update()
	{
		if (go != 0 && DragonFight.grounded)
		{
			if (go == 1)
			{
				((Component)this).transform.LookAt(((Component)achilles).transform);
				// Zeroing the pitch keeps the dragon upright when the hero is higher or lower.
				UnityEngine.Vector3 angles = ((Component)this).transform.eulerAngles;
				angles.x = 0;
				((Component)this).transform.eulerAngles = angles;
				// first makes the inferno and the 20 s super-attack cycle start once, on the first
				// chasing frame rather than in Start.
				if (first)
				{
					first = false;
					StartCoroutine(superattackwithgap());
					inferno.active = true;
				}
				((Component)this).transform.Translate(UnityEngine.Vector3.forward * Time.deltaTime * dragonspeed);
			}
			else if (go == -1) ((Component)this).transform.Translate(UnityEngine.Vector3.back * Time.deltaTime * dragonspeedback);
		}
		else if (go == 0 || go == -1) if (DragonFight.grounded)
		{
			compass.LookAt(achilles);
			// DeltaAngle gives the signed shortest difference in -180..180. A heading of 350 and a
			// compass of 10 give +20, so the dragon rotates about up, raising its heading.
			float turn = Mathf.DeltaAngle(((Component)this).transform.eulerAngles.y, compass.eulerAngles.y);
			// Outside a window of 1 degree either side of the compass heading, the dragon turns in
			// place, the short way round, at 45 * 0.3 = 13.5 degrees per second. It breathes fire
			// only when lined up.
			if (Mathf.Abs(turn) >= 1)
			{
				dragonanim["walk"].speed = 0.500000f;
				dragonanim.CrossFade("walk");
				if (!(turn <= 0)) ((Component)this).transform.Rotate(UnityEngine.Vector3.up, 45 * Time.deltaTime * dragonturnspeed); else ((Component)this).transform.Rotate(UnityEngine.Vector3.down, 45 * Time.deltaTime * dragonturnspeed);
				return;
			}
			// resetattacking() clears attacking 2 s after an attack starts, which spaces out the
			// breaths.
			if (!attacking) fireattack();
		}
	}
	
	/// <summary>
	/// collidercount counts overlapping hero contacts: the first stops the dragon, the second makes
	/// it back off. A contact that began before the landing was not counted, so its exit is not.
	/// </summary>
	public virtual  void OnTriggerEnter( Collider  o )
	{
		if (o.name == "Achilles" && DragonFight.grounded)
		{
			collidercount++;
			Debug.Log("Collider ");
			if (collidercount == 1)
			{
				go = 0;
				dragonanim.Play("idle");
			}
			else if (collidercount == 2)
			{
				go = -1;
				// A negative speed, with time set to the clip's end, plays walk backwards to match
				// the retreat.
				dragonanim["walk"].speed = -0.500000f;
				dragonanim["walk"].time = dragonanim["walk"].length;
				dragonanim.CrossFade("walk");
			}
		}
	}
	
	public virtual  void OnTriggerExit( Collider  o )
	{
		// The count never goes below zero. Once every contact has left, the chase resumes with
		// walk at half speed.
		if (o.name == "Achilles" && DragonFight.grounded && collidercount > 0)
		{
			collidercount--;
			if (collidercount == 0)
			{
				Debug.Log("Achilles Exit");
				dragonanim["walk"].speed = 0.500000f;
				dragonanim.CrossFade("walk");
				go = 1;
			}
		}
	}
	
	public virtual IEnumerator resetattacking()
	{
		yield return new WaitForSeconds((float) 2);
		attacking = false;
		deadzonerenderer.material = nmat;
	}
	
	public virtual  void fireattack()
	{
		deadzonerenderer.material = hotmat;
		attacking = true;
		dragonanim.CrossFade("breath fire");
		dragonanim.PlayQueued("idle");
		StartCoroutine(resetattacking());
	}
	
	public virtual  void superfireattack()
	{
		attacking = true;
		// The hellfire spawns at the dragon and is then lifted to y = 4. Because it has no parent,
		// that local height is its world height.
		hellfire = (GameObject) GameObject.Instantiate(samplehf, dragon.transform.position, Quaternion.identity);
		UnityEngine.Vector3 firepos = hellfire.transform.localPosition;
		firepos.y = 4;
		hellfire.transform.localPosition = firepos;
		hellfire.active = true;
		aim = (GameObject) GameObject.Instantiate(aimsample, achilles.position, Quaternion.identity);
		aim.active = true;
		dragonanim["rise"].speed = 0.500000f;
		dragonanim.CrossFade("rise");
		// After the rise clip, a standing dragon queues idle, and a chasing or retreating one
		// queues walk.
		if (go == 0) dragonanim.PlayQueued("idle"); else dragonanim.PlayQueued("walk");
		StartCoroutine(resetattacking());
		// Stops the inferno clip so superattackwithgap() restarts its 20 s animation in step with
		// the next timer.
		infernoanim.Stop();
		StartCoroutine(superattackwithgap());
	}
	
	public virtual IEnumerator superattackwithgap()
	{
		infernoanim.Play("inferno20s");
		yield return new WaitForSeconds((float) 20);
		// The shared fight state is checked only when the timer expires. If the fight ends during
		// the wait, no further attack follows and the cycle stops.
		if (!DragonFight.dieing && !DragonFight.dead) superfireattack();
	}
	
	public virtual  void Main()
	{
	}
}
