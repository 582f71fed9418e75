/*
 * Runs a boss fight against the achilles transform. Start plays an intro camera cut in slow
 * motion, enables the fight HUD, starts the walk and begins a repeating super-attack cycle. Update
 * keeps both facing each other, walks forward while go is set and picks random attacks while the
 * hero is in reach. Trigger callbacks drive the flags: the first Achilles contact sets inrange and
 * a second sets heroin. Sword hits are blocked unless vulnerable is set, which only
 * superattackingoff does. Exits either resume the walk or throw a knife. checkdeath ends the fight
 * through die, which activates salvation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;



[System.Serializable]
public class secondvillan : MonoBehaviour
{
	
	public GameObject introcam;
	public GameObject cam;
	public Animation screen;
	
	public GameObject gamestuffs;
	public GameObject gamebuttons;
	public GameObject villanjy;
	public GameObject normaljy;
	public GameObject help;
	public GameObject villanhealth;
	public GameObject infernobar;
	
	public bool fighting;
	public Transform achilles;
	public bool go;
	public bool heroin;
	public bool inrange;
	public bool dead;
	public bool vulnerable;
	public bool shielding;
	public bool dieing;
	public bool knifing;
	public bool superattacking;
	
	public Animation inneranimation;
	public Animation infernoanim;
	
	public int attacktype;
	public int shieldtype;
	
	public int speed;
	
	public AudioSource caudio;
	
	public Transform spark;
	public Transform spark1;
	public AudioClip sshield;
	
	public GameObject hellfire;
	public GameObject samplehf;
	public GameObject crack;
	
	public GameObject knifesample;
	public GameObject knife;
	
	public GameObject cracksample;
	
	public int normaldamage;
	public int superdamage;
	
	public int timebomb;
	
	public Image lifebar;
	public float fraction;
	
	public Transform spatter1;
	public Transform spattera;
	
	public AudioClip scut1;
	public AudioClip scut2;
	
	public GameObject gameover;
	public GameObject victory;
	
	public GameObject salvation;
	public GameObject aimsample;
	public GameObject aim;
	
	public virtual IEnumerator Start()
	{
		// WaitForSeconds counts scaled time, so at 0.3 the 2.9 + 0.1 seconds before the gameplay
		// camera take 10 real seconds.
		Time.timeScale = .3f;
		
		normaldamage = 10;
		superdamage = 20;
		
		fraction = 1;
		// The second value is the one kept. A life of 750 gives a fill of 0.75, and each 10-point
		// hit lowers it by 0.01.
		fraction = 0.001f;
		
		attacktype = 1;
		shieldtype = 1;
		speed = 3;
		
		StatesCS.arrowshieldedon = true;
		
		
		caudio = (AudioSource) GetComponent(typeof(AudioSource));
		
		villan.life = 750;
		
		lifebar.fillAmount = (villan.life * fraction);
		
		cam.active = false;
		introcam.active = true;
		yield return new WaitForSeconds(2.9f);
		screen.Play("blink");
		yield return new WaitForSeconds(.1f);
		cam.active = true;
		
		introcam.active = false;
		// cutscenemodeoff already restores a time scale of 1, so the 2-second pause before walking
		// runs at normal speed.
		cutscenemodeoff();
		yield return new WaitForSeconds(2);

		
		go = true;
		
		Time.timeScale = 1;
		
		fighting = true;
		
		
		// superfireattack restarts this coroutine, so a super attack comes every 20 seconds while
		// neither side is dead.
		StartCoroutine("superattackwithgap");
		
	}
	
	public virtual void  Update()
	{
        
		if (fighting)
		{
			// Facing each other every frame makes the forward Translate below move straight at the
			// hero.
			transform.LookAt(achilles);
			achilles.LookAt(transform);
		}
		
		if ((((go && dead == false) && superattacking == false) && vulnerable == false))
		{
			
			inneranimation["run00"].speed = .7f;
			inneranimation.Play("run00");
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
		
		
		// A new attack is picked as soon as no attack clip is playing and no flag blocks it.
		// Random.Range with integer bounds excludes the maximum, which gives 1 to 4.
		if (((((((((heroin && !inneranimation.IsPlaying("attack1")) 
			&& !inneranimation.IsPlaying("attack2"))
			 && !inneranimation.IsPlaying("attack3"))
			&& !inneranimation.IsPlaying("attack4"))
			&& !shielding)
			&& !superattacking)
			&& !vulnerable)
			&& StatesCS.alive)
			&& !knifing)
		{
			
			
			attacktype = Random.Range(1, 5); // count must be 5 for villan
			
			if (attacktype == 1)
				inneranimation["attack1"].speed = .6f;
			
			inneranimation.CrossFade("attack" + attacktype);
		}
		
		else 
		if ((((((((shielding && !inneranimation.IsPlaying("shield1")) 
			&& !inneranimation.IsPlaying("shield2"))
			&& !inneranimation.IsPlaying("shield3"))
			&& !inneranimation.IsPlaying("shield4"))))))
			shielding = false;
		
	}
	
	public virtual void  OnTriggerEnter(Collider o)
	{
		if ((o.name == "Achilles" && !inrange))
			inrange = true;
		
		else 
		if ((o.name == "Achilles" && inrange))
		{
			heroin = true;
			
			go = false;
			if ((!vulnerable && !dead) && !superattacking)
				inneranimation.Play("idle03");
			
		}
		
		
		else 
		if (((o.name == "sword" && !dead) && !vulnerable))
		{
			
			// While not vulnerable, every sword hit is blocked with a random shield clip: shield1
			// at speed 2, the others at 1.2.
			shieldtype = Random.Range(1, 5);
			shielding = true;
			if (shieldtype == 1)
			{
				inneranimation["shield1"].speed = 2;
				shieldhit();

			}
			
			else 
			{
                inneranimation["shield" + shieldtype].speed = 1.2f;
				shieldhit();
				
			}
			inneranimation.CrossFade("shield" + shieldtype);
			
		}
		
		
		else 
		if (((o.name == "sword" && !dead) && vulnerable))
		{
			// Starting from 750, it takes 75 plain hits or 25 heavy ones to reach zero.
			villan.life -= normaldamage;
			
			// A hero attack type above 10 adds superdamage, 30 in total, and the bar shows it.
			if (attack.attacktype > 10)
			{
				villan.life -= superdamage;
				caudio.PlayOneShot(scut1);
			}
			
			else 
			caudio.PlayOneShot(scut2);
			
			lifebar.fillAmount = (villan.life * fraction);
			spatterA();
			checkdeath();
		}
		
		else if (o.name == "g4killer")
			inneranimation.Stop();
		
	}
	
	/// <summary>
	/// Leaving reach resumes walking unless the villain is busy. Leaving the outer range throws a
	/// knife instead, and knifing is held for 2 seconds so no second throw starts.
	/// </summary>
	public virtual IEnumerator OnTriggerExit(Collider o)
	{
		if ((o.name == "Achilles" && heroin && inrange))
		{
			heroin = false;
			if ((!dead && !vulnerable) && !superattacking)
				go = true;
			
		}
		
		else 
		if ((o.name == "Achilles" && !heroin && inrange))
		{
			inrange = false;
			
			print("knife");
			if ((!knifing && !vulnerable))
			{
				go = false;
				knifing = true;
				
				StartCoroutine("throwknife");
				yield return new WaitForSeconds(2);
				
				knifing = false;
				// The else pairs with the nearest if (!heroin), so nothing resumes while
				// vulnerable. Otherwise the walk resumes, or an attack starts if the hero is back
				// in reach.
				if (!vulnerable)
					if (!heroin)
					go = true;
				
				else 
					if (StatesCS.alive)
						startattacking();
				
			}
			
		}
		
	}
	
	public virtual void  startattacking()
	{
		
		attacktype = Random.Range(1, 5);
		
		if (attacktype == 1)
			inneranimation["attack1"].speed = .6f;
		
		inneranimation.CrossFade("attack" + attacktype);
		
	}
	
	public virtual IEnumerator throwknife()
	{
		print("throwing");
		inneranimation.CrossFade("throwcrouch_start");
		inneranimation.PlayQueued("throwcrouch_idle");
		inneranimation.PlayQueued("throwcrouch_end");
		
		yield return new WaitForSeconds(.6f);
		
		// The knife is skipped if the villain became vulnerable during the 0.6-second wind-up.
		if (!vulnerable)
		{
			knife = (GameObject) Instantiate(knifesample, transform.position, Quaternion.identity);
			knife.active = true;
			knife.transform.LookAt(achilles);
		}
		
	}
	public virtual void  shieldhit()
	{
		caudio.PlayOneShot(sshield);
		
		spark1 = (Transform) Instantiate(spark, new Vector3(0, 1, 0), Quaternion.identity);
		
		spark1.gameObject.active = true;
		
		spark1.parent = transform;
		spark1.localPosition = new Vector3(0, 1.3f, 0);
		spark1.localRotation = Quaternion.Euler(0, 0, 90);
	}
	
	public virtual IEnumerator superattackwithgap()
	{
		print("SuperAttack");
		infernoanim.Play("inferno20s");
		
		yield return new WaitForSeconds(20);
	   
		if (!dead && StatesCS.alive)
			superfireattack();
	}
	
	public virtual void  superfireattack()
	{
		// superattacking blocks walking and new attacks until superattackingoff clears it.
		superattacking = true;
		go = false;
		print("SA Animation");
		inneranimation["attacksa1"].speed = 1;
		inneranimation.CrossFade("attacksa1");
		
		if (go)
			inneranimation.PlayQueued("walk01");
		
		else 
		inneranimation.PlayQueued("idle03");
		
		// superattack and superattackingoff both wait timebomb seconds. This class never assigns
		// timebomb, so the component's stored value sets when the fire lands and when the kneel
		// starts.
		StartCoroutine("superattack");
		
		infernoanim.Stop();
		
		// Stopping and restarting replays the inferno bar from its beginning, in step with the
		// next 20-second wait.
		StartCoroutine("superattackwithgap");
		StartCoroutine("superattackingoff");
	}
	public virtual IEnumerator superattackingoff()
	{
		yield return new WaitForSeconds(timebomb);
		
		// The villain kneels and becomes hittable. With the 5-second and 1-second waits, that
		// window lasts about 6 seconds unless death comes first.
		if (superattacking)
		{
			inneranimation["kneel"].speed = .3f;
			inneranimation.CrossFade("kneel");
			superattacking = false;
			vulnerable = true;
		}
		
		yield return new WaitForSeconds(5);
		if (!dead)
		{
			inneranimation["kneel"].speed = - .8f;
			// With negative speed and the time at the clip length, kneel plays backwards, so the
			// villain stands back up.
			inneranimation["kneel"].time = inneranimation["kneel"].length;
			inneranimation.CrossFade("kneel");
			
			yield return new WaitForSeconds(1);
			
			if (!heroin)
				go = true;
			
			else 
			
			if (StatesCS.alive)
				startattacking();
			
			vulnerable = false;
		}
	}
	
	public virtual IEnumerator superattack()
	{
		yield return new WaitForSeconds(timebomb);
		// Hellfire and crack spawn here, and aim spawns where the hero stands when the delay ends;
		// each field keeps only the latest copy.
		hellfire = (GameObject) Instantiate(samplehf, transform.position, Quaternion.identity);
		hellfire.active = true;
		
		crack = (GameObject) Instantiate(cracksample, transform.position, Quaternion.identity);
		crack.active = true;

        aim = (GameObject)Instantiate(aimsample, achilles.position, Quaternion.identity);
        aim.active = true;
    }
	
	public virtual void  spatterA()
	{
		
		spatter1 = (Transform) Instantiate(spattera, transform.position, Quaternion.Euler(0, 0, 110));
        
		spatter1.gameObject.active = true;
		spatter1.parent = transform;
		spatter1.localPosition = new Vector3(0, 1, 0);
	}
	
	
	/// <summary>
	/// dead is set before die starts, and the sword branches check !dead, so later hits cannot
	/// start die again.
	/// </summary>
	public virtual void  checkdeath()
	{
		
		// Life at zero or below kills.
		if ((villan.life <= 0 && !dieing) && !dead)
		{
			
			dead = true;
            
			StartCoroutine("die");
            
		}
		
	}
	
	public virtual void  cutscenemodeoff()
	{
		
		gamebuttons.active = true;
		villanjy.active = true;
		normaljy.active = false;
		villanhealth.active = true;
		infernobar.active = true;
		help.active = true;
		gamestuffs.active = true;
		Time.timeScale = 1;
	}
	
	public virtual IEnumerator die()
	{
		
		// completed is raised to 10 when it is at most 10, so 3 becomes 10 and 12 stays 12.
		if ((PlayerPrefs.GetInt("completed", 0) <= 10))
			PlayerPrefs.SetInt("completed", 10);
		
		// At a time scale of 0.5 the 1-second wait below lasts 2 real seconds.
		Time.timeScale = .5f;
		((Collider) achilles.Find("Bip001").Find("RoyalKnight").GetComponent(typeof(Collider))).enabled = false;
		
		yield return new WaitForSeconds(1);
		
		achilles.gameObject.active = false;
		
		salvation.active = true;
		
		inneranimation.gameObject.active = false;
		
		gameObject.active = false;
	}
	
	public virtual void  Main()
	{
	}
}
