/*
 * Tracks the hero's health in this level and reacts to whatever the hero's trigger collider
 * touches. OnTriggerEnter matches the other collider's name to choose a damage value, sound and
 * effect. drainlife then subtracts that damage from the static life and redraws the bar, and
 * checkdeath switches to the fallen screen once life reaches zero. Update polls one-shot static
 * flags in StatesCS, attack and this class to handle spike drain, wall-jump facing, pushing and
 * super-power cooldowns, which the sup coroutines end after a delay unless trial has changed.
 * Other trigger names toggle button sets, cutscene steps, pickups and water, and OnTriggerExit
 * undoes the zone-based ones.
 */
using UnityEngine;

[System.Serializable]
public class g7life : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared by every instance and outlives the object; Start resets it to
	/// lifemax.
	/// </summary>
	static public float life;
	/// <summary>
	/// Start overwrites any inspector value with 600; updatelife divides life by this to fill the
	/// bar.
	/// </summary>
	public float lifemax;
	/// <summary>
	/// Scratch value: each hit branch writes it just before calling drainlife, which reads it.
	/// </summary>
	public int damage;

	public AudioClip sshield;
	public AudioClip ssplash;
	public AudioClip ssshield;
	public AudioClip sflesh0;
	public AudioClip sflesh;
	public AudioClip sheal;
	public AudioClip shit;
	public AudioClip sdagger;
	public AudioClip sdrawsword;

	public UnityEngine.UI.Image lifebar;
	public RectTransform powerbar;

	public Transform goscreen;
	public Transform victory;
	public Transform fallen;
	public Transform powerswitch;
	public UnityEngine.UI.Text status;
	static public bool alive;
	/// <summary>
	/// Set true elsewhere; Update consumes it once, clearing it and running the spike effects, bar
	/// redraw and death check without subtracting anything itself.
	/// </summary>
	static public bool lifedrained = false;

	public Transform joystick;
	public GameObject gamestuffs;


	public Transform spatter;
	public Transform spatter1;
	public Transform spark;
	public Transform spark1;
	public Transform splash;
	public Transform mysplash;
	public Transform superspark;
	public Transform superspark1;

	public Transform bloodyscreen;

	public AudioClip sspike;
	public AudioClip sblum;

	public Transform cam;
	public GameObject camover;
	public Transform stufftohideondeath;

	public AudioSource caudio;
	public Animation canimation;
	public Animation camanimation;
	public Animation camoveranim;
	public Animation shieldedtextanim;

	public Transform shieldedtext;

	public GameObject fightbuttons;
	public GameObject wallbuttons;
	public GameObject  pushbuttons;
	/// <summary>
	/// Set when the hero enters the matching collider and cleared on exit; Update acts on wall-jump
	/// or push input only while they are true.
	/// </summary>
	public bool nearwall = false;
	public bool nearpush = false;
	public Transform wall;
	public Transform pushobject;
	public Transform achilles;
	public Vector2 touchDeltaPosition;

	public float speed;
	static public bool moveright;
	static public bool moveleft;
	/// <summary>
	/// While true, Update moves achilles forward at one unit per second.
	/// </summary>
	static public bool achilleswalk = false;

	public GameObject heroendsword;

	public Transform attack1inner;
	public Transform attack2inner;
	public Transform attack3inner;

	public GameObject glow1;
	public GameObject glow2;
	public GameObject glow3;

	public Animator powerbar1anim;
	public Animator powerbar2anim;
	public Animator powerbar3anim;

	/// <summary>
	/// Generation counter: g4killer increments it, and sup coroutines started with an older value
	/// do nothing when their delay ends.
	/// </summary>
	public int trial = 0;

	public Transform swimpos;
	public GameObject speaker;
	public AudioSource speakersource;

	public GameObject handsword;
	public GameObject backsword;

	public GameObject ship;
	public GameObject shield;
	public GameObject backshield;
	public GameObject cut;
	public GameObject messages;
	public GameObject villan;
	public GameObject endcut;
	public GameObject enddragon;
	public GameObject wallrunbuttons;
	/// <summary>
	/// Limits the hellfire death animation to the first hellfire contact.
	/// </summary>
	public bool once = false;

	public GameObject secondvillan;
	public GameObject villandummy;
	public GameObject killer;

	public GameObject midtop;
	public GameObject joystick2;

	public void Start()
	{
		// Resets shared static state at level start, because statics keep their values from the
		// previous run.
		StatesCS.trapangle = 0;
		speed = 0.04f;
		lifemax = 600;
		life = lifemax;
		damage = 20;

		// All three super powers start available.
		StatesCS.superpower1 = 1;
		StatesCS.superpower2 = 1;
		StatesCS.superpower3 = 1;

		StatesCS.alive = true;
		alive = true;
		trial = 0;
		StatesCS.sup1 = true;
		StatesCS.sup2 = true;
		StatesCS.sup3 = true;
		lifedrained = false;
		// Components are cached once here; the hit and effect methods use these references every
		// time.
		caudio = GetComponent(typeof(AudioSource)) as AudioSource;
		speakersource = speaker.GetComponent(typeof(AudioSource)) as AudioSource;
		canimation = GetComponent(typeof(Animation)) as Animation;
		camanimation = cam.GetComponent(typeof(Animation)) as Animation;
		shieldedtextanim = shieldedtext.GetComponent("Animation") as Animation;
		StatesCS.pushleft = true;
		StatesCS.pushright = true;
		// The ship is optional; when it is assigned, the level opens with the sinking animation,
		// controls already on and the cut object removed.
		if (ship != null)
		{
			ship.GetComponent<Animation>().Play("shipsink");

			joystick.gameObject.active = true;
			gamestuffs.gameObject.active = true;
			Destroy(cut);
			Debug.Log("Sink");
		}

	}

	public void Update()
	{
		// Translate defaults to local space, so the hero walks along his own facing.
		if (achilleswalk)
			achilles.Translate(Vector3.forward * Time.deltaTime * 1);
		if (alive)
		{
			// Cleared first so the effects run only once per time it is raised.
			if (lifedrained)
			{
				lifedrained = false;
				Debug.Log("lifedrained");
				wooshblood();
				caudio.PlayOneShot(sspike);

				updatelife();
				StartCoroutine(checkdeath());
			}
			// Wall jump: face the wall, keep only the yaw, then snap it to 90 or -90. For example,
			// a yaw of 120 becomes 90 and a yaw of 200 becomes -90; a yaw of exactly 0 also
			// becomes -90.
			if (nearwall && attack.walljump)
			{
				attack.walljump = false;
				achilles.LookAt(wall);
				achilles.eulerAngles = achilles.eulerAngles = new Vector3(0, achilles.eulerAngles.y, 0);
				if (achilles.eulerAngles.y > 0 && achilles.eulerAngles.y < 180)
				achilles.eulerAngles = new Vector3(achilles.eulerAngles.x, 90, achilles.eulerAngles.z);
				else
				achilles.eulerAngles = new Vector3(achilles.eulerAngles.x, -90, achilles.eulerAngles.z);
			}
			if (nearpush)
			{
				// Parenting the push object to achilles makes it move with him until pushstop
				// detaches it.
				if (attack.pushstart)
				{
					attack.pushstart = false;
					pushobject.parent = achilles;
					canimation.Play("push idle");
					Debug.Log("Play push idle");
				}
				else if (attack.pushstop)
				{
					attack.pushstop = false;
					pushobject.parent = null;
				}
			}
			// Each start flag is one-shot: the power bar animates, and after 20 seconds of scaled
			// time the matching coroutine re-enables the power if trial still matches.
			if (StatesCS.startsup1)
			{
				StatesCS.startsup1 = false;
				StartCoroutine(sup1on(20, trial));
				powerbar1anim.SetInteger("ivalue", 1);
				Debug.Log("sup1");
			}
			if (StatesCS.startsup2)
			{
				StatesCS.startsup2 = false;
				StartCoroutine(sup2on(20, trial));
				powerbar2anim.SetInteger("ivalue", 1);
			}
			if (StatesCS.startsup3)
			{
				StatesCS.startsup3 = false;
				StartCoroutine(sup3on(20, trial));
				powerbar3anim.SetInteger("ivalue", 1);
			}
		}
	}

	/// <summary>
	/// Returning IEnumerator lets Unity run this as a coroutine, so cutscene branches can wait. The
	/// else-if chain stops at the first matching name, so branch order decides overlapping names.
	/// </summary>
	public System.Collections.IEnumerator OnTriggerEnter(Collider o)
	{
		// Sword hits are ignored while dead or during a super attack. Names ending in mastersword
		// also end in sword, so they are sorted out below.
		if (o.name.EndsWith("sword")&&alive &&!StatesCS.superattacking)
		{

			// Unshielded ordinary swords deal 10, 15 or 20 by enemy type; any other name in this
			// branch deals no damage.
			if(!StatesCS.shielded&&!o.name.EndsWith("mastersword"))
			{
				if (o.name == "assassinsword")
				{
					caudio.PlayOneShot(sdagger);
					damage=10;
					drainlife();
				}
				else if (o.name == "soldiersword")
				{
					caudio.PlayOneShot(sflesh0);
					damage=15;
					drainlife();
				}
				else if (o.name == "trollsword")
				{
					caudio.PlayOneShot(shit);
					damage=20;
					drainlife();
				}
			}
			else if(o.name.EndsWith("mastersword"))
			{
				// Unshielded, this deals 30. When shielded, the final damage is 0 and the shield
				// spark effect plays.
				if (o.name == "assassinmastersword")
				{
					caudio.PlayOneShot(sdagger);
					if (!StatesCS.shielded &&!StatesCS.shielded)
					{
						damage = 30;
						caudio.PlayOneShot(sflesh0);
					}
					else if (StatesCS.shielded)
					{
						damage = 10;
						shieldhit();
					}
					if (StatesCS.shielded)
					{
						damage = 0;
						shieldhit();
					}
					drainlife();
				}
				else if (o.name.EndsWith("assassin1mastersword"))
				{
					Debug.Log("SUPERSHIELDED=" + StatesCS.shielded);
					if (!StatesCS.shielded)
					{
						damage = 150;
						canimation.Play("hit B1");
						canimation.PlayQueued("ready");
						caudio.PlayOneShot(sflesh);
						// The instantiate position is discarded: after parenting, the spatter sits
						// 1.5 up and 0.5 forward of the hero, rolled 90 degrees.
						spatter1 = Instantiate(spatter, new Vector3(0, 1, 0), Quaternion.identity) as Transform;
						spatter1.gameObject.active = true;
						spatter1.parent = transform;
						spatter1.localPosition = new Vector3(0, 1.5f, 0.5f);
						spatter1.localRotation = Quaternion.Euler(0, 0, 90);
					}
					else
					{
						damage = 0;
						caudio.PlayOneShot(ssshield);
						supershieldhit();
					}
					drainlife();
				}
				else if (o.name == "soldiermastersword")
				{
					caudio.PlayOneShot(sdagger);
					// Same pattern as the assassin master sword, with 40 unshielded and 0 when
					// shielded.
					if (!StatesCS.shielded &&!StatesCS.shielded)
					{
						damage = 40;
						caudio.PlayOneShot(sflesh0);
					}
					else if (StatesCS.shielded)
					{
						damage = 20;
						shieldhit();
					}
					if (StatesCS.shielded)
					{
						damage = 0;
						shieldhit();
					}
					drainlife();
				}
				else if (o.name.EndsWith("soldier1mastersword"))
				{
					Debug.Log("SUPERSHIELDED=" + StatesCS.shielded);
					if (!StatesCS.shielded)
					{
						damage = 200;
						canimation.Play("hit B1");
						canimation.PlayQueued("ready");
						caudio.PlayOneShot(sflesh);
						spatter1 = Instantiate(spatter, new Vector3(0, 1, 0), Quaternion.identity) as Transform;
						spatter1.gameObject.active = true;
						spatter1.parent = transform;
						spatter1.localPosition = new Vector3(0, 1.5f, 0.5f);
						spatter1.localRotation = Quaternion.Euler(0, 0, 90);
					}
					else
					{
						damage = 0;
						caudio.PlayOneShot(ssshield);
						supershieldhit();
					}
					drainlife();
				}
				else if (o.name == "trollmastersword")
				{
					caudio.PlayOneShot(sdagger);
					if (!StatesCS.shielded &&!StatesCS.shielded)
					{
						damage = 50;
						caudio.PlayOneShot(sflesh0);
					}
					else if (StatesCS.shielded)
					{
						damage = 30;
						shieldhit();
					}
					if (StatesCS.shielded)
					{
						damage = 0;
						shieldhit();
					}
					drainlife();
				}
				else if (o.name.EndsWith("troll1mastersword"))
				{
					Debug.Log("SUPERSHIELDED=" + StatesCS.shielded);
					if (!StatesCS.shielded)
					{
						damage = 220;
						canimation.Play("hit B1");
						canimation.PlayQueued("ready");
						caudio.PlayOneShot(sflesh);
						spatter1 = Instantiate(spatter, new Vector3(0, 1, 0), Quaternion.identity) as Transform;
						spatter1.gameObject.active = true;
						spatter1.parent = transform;
						spatter1.localPosition = new Vector3(0, 1.5f, 0.5f);
						spatter1.localRotation = Quaternion.Euler(0, 0, 90);
					}
					else
					{
						damage = 0;
						caudio.PlayOneShot(ssshield);
						supershieldhit();
					}
					drainlife();
				}
			}
			else if (StatesCS.shielded)
			{
				// A shielded hit from an ordinary sword still costs 2 life and shows sparks.
				Debug.Log("shielded Hit");
				shieldhit();
				damage = 2;
				drainlife();
			}
			else if (StatesCS.shielded)
			{
				Debug.Log("shielded Hit");
				supershieldhit();
			}

			// Runs after every sword branch, whether or not life changed.
			StartCoroutine(checkdeath());
		}
		else if(o.name.StartsWith("villanweapon")&&alive&&!StatesCS.superattacking)
		{

			// Unshielded, this deals 40 with a hit reaction; shielded, it deals 3 and crossfades
			// to the shield stance.
			if (!StatesCS.shielded)
			{
				damage = 40;
				drainlife();
				canimation.Play("hit B1");
				canimation.PlayQueued("ready");
				caudio.PlayOneShot(sflesh);
				spatter1 = Instantiate(spatter, new Vector3(0, 1, 0), Quaternion.identity) as Transform;
				spatter1.gameObject.active = true;
				spatter1.parent = transform;
				spatter1.localPosition = new Vector3(0, 1.5f, 0.5f);
				spatter1.localRotation = Quaternion.Euler(0, 0, 90);
				StartCoroutine(checkdeath());
			}
			else
			{
				canimation.CrossFade("ready B");
				shieldhit();
				damage = 3;
				drainlife();
				StartCoroutine(checkdeath());
			}
		}
		else if(o.name.Equals("pitob")&&alive)
		{
			Debug.Log("pit");
			caudio.PlayOneShot(shit);
			// 1000 is more than the 600 that Start gives, so from full life this kills outright.
			damage=1000;
			drainlife();
			StartCoroutine(checkdeath());
		}
		else if(o.name.Equals("objumpanimated_trap3")&&alive)
		{
			Debug.Log("trap");
			caudio.PlayOneShot(shit);
			damage=80;
			drainlife();
			StartCoroutine(checkdeath());
		}
		else if(o.name=="hellfire"&&alive)
		{
			// Each entry costs 100; only the first also plays the death animation and then
			// crossfades to stand over one second.
			damage=100;
			wooshblood();
			drainlife();
			StartCoroutine(checkdeath());

			if(!once)
			{
			once=true;
			if(alive)
			{
				canimation.Play("death");
				canimation.CrossFadeQueued("stand",1);
			}
				}
		}
		else if(o.name.StartsWith ("flyArrowslowlong")&&alive)
		{
			// Tested before the plain flyArrow prefix below, which would also match this name;
			// long arrows deal 160 instead of 210.
			if (!StatesCS.arrowshielded)
			{
				Debug.Log("flyArrow");
				caudio.PlayOneShot(shit);
				damage=160;
				wooshblood();
				drainlife();
				StartCoroutine(checkdeath());
			}
			else
			{
				// With the arrow shield up there is no damage. Random.Range with ints excludes the
				// maximum, so the projectile gets a random yaw from 0 to 179 and flies off.
				int pos1 = Random.Range(0,180);
				o.transform.eulerAngles=new Vector3(o.transform.eulerAngles.x,pos1,o.transform.eulerAngles.z);
				arrowshieldhit();
			}
		}
		else if(o.name.StartsWith ("flyArrow")||o.name.StartsWith ("flyDagger"))
		{
			if(alive)
			{
				Debug.Log("arrowhit "+StatesCS.arrowshielded);
				if (!StatesCS.arrowshielded)
				{
					Debug.Log("flyArrow");
					caudio.PlayOneShot(shit);
					damage=210;
					wooshblood();
					drainlife();
					StartCoroutine(checkdeath());
				}
				else
				{
					int pos1 = Random.Range(0,180);
					o.transform.eulerAngles=new Vector3(o.transform.eulerAngles.x,pos1,o.transform.eulerAngles.z);
					arrowshieldhit();
				}
			}
		}
		else if(o.name=="flyKnife(Clone)"&&alive)
		{
			Debug.Log("arrowhit "+StatesCS.arrowshielded);
			if (!StatesCS.arrowshielded)
			{
				Debug.Log("flyArrow");
				caudio.PlayOneShot(shit);
				damage=150;
				wooshblood();
				drainlife();
				StartCoroutine(checkdeath());
			}
			else
			{
				int pos1 = Random.Range(0,180);
				o.transform.eulerAngles=new Vector3(o.transform.eulerAngles.x,pos1,o.transform.eulerAngles.z);
				arrowshieldhit();
			}
		}
		else if(o.name.StartsWith ("flame")&&alive)
		{
			Debug.Log("flame");
			// Clears the hanging state and deals 410.
			StatesCS.hanging = false;
			caudio.PlayOneShot(shit);
			damage=410;
			wooshblood();
			drainlife();
			StartCoroutine(checkdeath());
		}
		else if(o.name.Equals("bar")&&alive)
		{
			Debug.Log("bar");
			caudio.PlayOneShot(sflesh);
			damage=30;
			drainlife();
			StartCoroutine(checkdeath());
		}
		else if(o.name.Equals("wallcollider")&&alive)
		{
			Debug.Log("wallcollider");
			// Stores the wall for Update's LookAt and swaps the fight buttons for the wall
			// buttons.
			wall = o.transform;
			fightbuttons.active=false;
			wallbuttons.active=true;
			nearwall=true;
			g4life.moveleft=true;
			g4life.moveright=true;
		}
		else if(o.name.Equals("pushcollider")&&alive)
		{
			Debug.Log("wallcollider");
			// The object to push is the collider's parent, not the collider itself.
			pushobject = o.transform.parent;
			fightbuttons.active=false;
			pushbuttons.active=true;
			nearpush=true;
		}
		else if(o.name.Equals("potion")&&alive)
		{
			Debug.Log("potion");
			// A potion restores full life.
			life =lifemax;
			updatelife();
			caudio.PlayOneShot(sheal);
			// Deactivating the potion stops it from triggering again.
			o.gameObject.active=false;

		}
		else if(o.name.Equals("endl")&&alive)
		{
			Debug.Log("left");
			// Blocks movement toward this end while the hero is inside; the exit handler clears
			// the block.
			g4life.moveleft=false;
		}
		else if(o.name.Equals("endr")&&alive)
		{
			Debug.Log("Right");
			g4life.moveright=false;
		}
		else if(o.name.Equals("g4target")&&alive)
		{
			// Cutscene: input is removed and the hero walks; after one second of scaled time the
			// main camera is swapped for the overlay camera.
			joystick.gameObject.active=false;
			fightbuttons.active=false;
			achilleswalk=true;
			achilles.eulerAngles = new Vector3(-5,0,achilles.eulerAngles.z);
			achilles.position = new Vector3(0,achilles.position.y,achilles.position.z);
			canimation.Play("walk with sword");
			yield return new WaitForSeconds(1);
			cam.gameObject.active=false;
			camover.active=true;
		}
		else if(o.name.Equals("g4targetkill")&&alive)
		{
			achilleswalk=false;
			// At 0.3 time scale, the 0.3-second wait takes about 1 second of real time and the
			// 1-second wait about 3.3.
			Time.timeScale=0.3f;
			canimation.Play("attack 3");
			yield return new WaitForSeconds(0.3f);
			heroendsword.active=true;
			yield return new WaitForSeconds(1);
			canimation.CrossFade("ready",2);
			Time.timeScale=1;

			canimation.Play("walk with sword");
			achilleswalk=true;
			achilles.eulerAngles =new Vector3(0,achilles.eulerAngles.y,achilles.eulerAngles.z);
			// Lifts the hero to height 5 and parents the stopped overlay camera to him so it
			// follows his walk.
			achilles.position = new Vector3(achilles.position.x,5f,achilles.position.z);
			camoveranim=camover.GetComponent(typeof(Animation))as Animation;
			camoveranim.Stop();
			camover.transform.parent = achilles;
			yield return new WaitForSeconds(1);
			heroendsword.active=false;
		}

		else if(o.name.Equals("union")&&alive)
		{
			canimation.Play("stand");
		}
		else if (o.name.Equals("g4killer")&&alive)
		{

			Debug.Log("SUPERPOWERS RESET");
			// Bumping trial cancels any pending sup coroutines, and all three powers are made
			// available again at once.
			trial += 1;
			powerbar1anim.SetInteger("ivalue", -1);
			powerbar2anim.SetInteger("ivalue", -1);
			powerbar3anim.SetInteger("ivalue", -1);

			StatesCS.sup1 =true;
			StatesCS.sup2=true;
			StatesCS.sup3 =true;

			attack1inner.GetComponent<Animation>().Play("buttonbeat");
			attack2inner.GetComponent<Animation>().Play("buttonbeat");
			attack3inner.GetComponent<Animation>().Play("buttonbeat");
			glow1.active =true; 
			glow2.active =true; 
			glow3.active =true; 
		}
			else if(o.name.Equals("wc1")&&alive)
		{
			Debug.Log("water");
			canimation.Play("myfloat");
			// Entering water sets the swimming state, plays the splash sound on the speaker and
			// spawns the splash effect; exit reverses each of these.
			StatesCS.swiming=true;
			speakersource.PlayOneShot(sblum);
			splashon();
			fightbuttons.active=false;

		}
		else if(o.name.Equals("dummies")&&alive)
			{
				Debug.Log("dummies");
				// Find looks only among direct children for one named child.
				o.transform.Find("child").gameObject.active=true;
			}
		else if(o.name.Equals("pickbladeouter")&&alive)
		{
			Debug.Log("pickblade");
			// Snaps the hero to depth 250 facing yaw 90. At 0.3 time scale, the 1.2-second wait
			// lasts about 4 seconds of real time; a further second passes at normal speed before
			// controls return.
			achilles.position=new Vector3(o.transform.position.x,  achilles.position.y , 250);
			achilles.eulerAngles =new Vector3(achilles.eulerAngles.x,90,achilles.eulerAngles.z);
			Time.timeScale=0.3f;
			joystick.gameObject.active=false;
			fightbuttons.gameObject.active=false;
			caudio.PlayOneShot(sdrawsword);
			canimation.CrossFade("picksword",0.2f);
			canimation.CrossFadeQueued("taunt",0.2f);
			handswordon();
			o.gameObject.active=false;
				camanimation.Play("taunt");
			StatesCS.action=true;
			yield return new WaitForSeconds(1.2f);
			Time.timeScale=1;
			yield return new WaitForSeconds(1);
			joystick.gameObject.active=true;
			fightbuttons.active=true;
		}
				else if(o.name.Equals("pickshield")&&alive)
		{
			Debug.Log("pickshield");
			// arrowshielded is true only while the pickup plays, but arrowshieldedon stays true
			// afterwards.
			StatesCS.arrowshielded=true;
			fightbuttons.gameObject.active=false;
			joystick.gameObject.active=false;
			achilles.position=new Vector3(o.transform.position.x,  achilles.position.y , 250);
			achilles.eulerAngles =new Vector3(achilles.eulerAngles.x,90,achilles.eulerAngles.z);
			Time.timeScale=0.3f;
			canimation.CrossFade("pickshield",0.2f);
			handshieldon();
			StatesCS.arrowshieldedon=true;
			o.gameObject.active=false;
			camanimation.Play("shieldup");
			StatesCS.action=true;
			yield return new WaitForSeconds(1.7f);
			Time.timeScale=1;
			yield return new WaitForSeconds(0.2f);
			joystick.gameObject.active=true;
			fightbuttons.active=true;
			StatesCS.arrowshielded=false;
		}
		else if(o.name.Equals("endRam")&&alive)
		{
			Debug.Log("endRam");
			// Stores progress of at least 7: a saved 3 becomes 7, while a saved 9 is kept.
			if(PlayerPrefs.GetInt("completed",0)<=7)PlayerPrefs.SetInt("completed",7);
			fightbuttons.gameObject.active=false;
			joystick.gameObject.active=false;
			endcut.active=true;
			achilles.position=new Vector3(o.transform.position.x,  achilles.position.y , 248);
			achilles.eulerAngles =new Vector3(achilles.eulerAngles.x,90,achilles.eulerAngles.z);
			Time.timeScale=0.8f;
			canimation.CrossFade("ready",0.2f);
			handshieldon();
			StatesCS.arrowshieldedon=true;
			villan.active=false;
			yield return new WaitForSeconds(1);
			enddragon.active=true;

		}
		else if(o.name.Equals("crossing")&&alive)
		{
			Debug.Log("crossing"+o.transform.eulerAngles.y);
			// Records the crossing's yaw, truncated to an int, and stows both weapons while the
			// hero is inside.
			StatesCS.trapangle=(int)o.transform.eulerAngles.y;
			crossingon();
			o.GetComponent<AudioSource>().enabled =true;
		}
		else if(o.name.Equals("wallrunon")&&alive)
		{
			Debug.Log("wallrunon");
			wallrunbuttons.active=true;
			// The wall-run buttons show for one second of scaled time, or until exit if that comes
			// sooner.
			StartCoroutine(wallruntimeup());
		}
		else if(o.name.Equals("secondlevel")&&alive)
		{
			villandummy.active=false;
			secondvillan.active=true;
			o.gameObject.active=false;

		}
		// Branches without waits reach this yield, so the coroutine ends one frame later.
		yield return 1;
	}

	/// <summary>
	/// Reverses the zone effects of OnTriggerEnter for the same collider names, and only while the
	/// hero is alive.
	/// </summary>
	public void OnTriggerExit(Collider o)
	{
		if(o.name.Equals("wallcollider")&&alive)
		{
			wall=o.transform;
			Debug.Log ("wallcollider exit");
			fightbuttons.active=true;
			wallbuttons.active=false;
			nearwall=false;
		}
		else if(o.name.Equals("pushcollider")&&alive)
		{
			pushobject = o.transform;
			Debug.Log ("pushcollider exit");
			fightbuttons.active=true;
			pushbuttons.active=false;
			nearpush=false;
		}
		else if(o.name.Equals("endl")&&alive)
		{
			g4life.moveleft=true;
		}
		else if(o.name.Equals("endr")&&alive)
		{
			g4life.moveright=true;
		}
		else if(o.name.Equals("wc1")&&alive)
		{
			StatesCS.swiming=false;
			Debug.Log("water exit");
			speakersource.Stop();
			fightbuttons.active=true;
			splashoff();
		}
		else if(o.name.Equals("crossing")&&alive)
		{
			Debug.Log("crossing");
			crossingoff();
			o.GetComponent<AudioSource>().enabled =false;
		}
		else if(o.name.Equals("wallrunon")&&alive)
		{
			Debug.Log("wallrunon");
			wallrunbuttons.active=false;
		}

	}

	public void drainlife()
	{
		// Hits of 20 or more flash the bloody screen for 0.2 seconds. For example, a troll sword
		// at full life gives 600 - 20 = 580 and a flash, while an assassin sword's 10 gives no
		// flash.
		if(damage>=20)
		{	
			bloodyscreen.gameObject.active =true;
			StartCoroutine(hidebloodyscreen());
		}
		// Life is not clamped and can go below zero; checkdeath tests for zero or less.
		life -= damage;
		Debug.Log(life);
		updatelife();
	}

	public void updatelife()
	{

		// For example, 580 / 600 gives a fill of about 0.967.
		lifebar.fillAmount = life / lifemax;
	}

	public System.Collections.IEnumerator checkdeath()
	{
		// The alive guard makes only the first call after life reaches zero run the death
		// sequence.
		if ((life <= 0)&&alive)
		{
			StatesCS.alive = false;
			alive = false;
			canimation.Play("dead B");
			Debug.Log("die animation");
			// At 0.2 time scale, the one-second wait below lasts about 5 seconds of real time.
			Time.timeScale=0.2f;
			camanimation.Play("camdead");
			stufftohideondeath.gameObject.active=false;
			if(midtop!=null)
			midtop.active=false;
			messages.active=false;
			joystick2.active=false;
			yield return new WaitForSeconds(1);
			Time.timeScale=1;
			goscreen.gameObject.active=true;

			victory.gameObject.active=false;
			fallen.gameObject.active=true;
			joystick.gameObject.active=false;
			// Briefly activates the killer object, which killeroff hides again one second later.
			killeron();
		}

	}

	public void shieldhit()
	{

		caudio.PlayOneShot(sshield);
		// Spawns a spark parented to the hero, 1.3 units up.
		spark1=Instantiate(spark, new Vector3(0,1,0), Quaternion.identity) as Transform;
		spark1.gameObject.active =true;
		spark1.parent=transform;
		spark1.localPosition=new Vector3(0,1.3f,0);
		spark1.localRotation=Quaternion.Euler(0,0,90);


	}


	public void splashon()
	{
		mysplash=Instantiate(splash,new Vector3(0,0,0), Quaternion.identity) as Transform;
		mysplash.parent=transform;
		mysplash.localPosition=new Vector3(0,0.45f,-0.2f);
		mysplash.localRotation=new Quaternion(mysplash.localRotation.x,0,mysplash.localRotation.z,mysplash.localRotation.w);
		mysplash.gameObject.active =true;
	}
	public void splashoff()
	{
		// Destroys the instance that splashon stored, so splashoff is only meaningful after
		// splashon.
		Destroy(mysplash.gameObject);
	}

	public void supershieldhit()
	{
		caudio.PlayOneShot(ssshield);
		superspark1=Instantiate(superspark, new Vector3(0,1,0), Quaternion.identity) as Transform;
		superspark1.gameObject.active =true;
		superspark1.parent=transform;
		superspark1.localPosition=new Vector3(0,1.3f,0);
		superspark1.localRotation=Quaternion.Euler(0,0,90);
		// Adds the on-screen shielded text to the spark and sound.
		shieldedtextanim.Play("shielded");
	}


	public System.Collections.IEnumerator hidebloodyscreen()
	{
		yield return new WaitForSeconds(0.2f);
		bloodyscreen.gameObject.active =false;
	}
	public void wooshblood()
	{
		spatter1=Instantiate(spatter, new Vector3(0,0,0), Quaternion.identity) as Transform;
		spatter1.gameObject.active =true;
		spatter1.parent=transform;
		spatter1.localPosition=new Vector3(0,1,0);
		spatter1.localRotation=Quaternion.Euler(0,0,0);
	}

	public System.Collections.IEnumerator sup1on(int delay,int trial1)
	{
		// delay is in scaled seconds; Update passes 20.
		yield return new WaitForSeconds(delay);
		// Skips the re-enable if g4killer has bumped trial during the wait. For example, a power
		// started at trial 0 whose trial is bumped to 1 does nothing here.
		if(trial1==trial)
		{
			StatesCS.sup1=true;
			// Power 1 is paired with attack3inner and glow3, and power 3 with attack1inner and
			// glow1.
			attack3inner.GetComponent<Animation>().Play("buttonbeat");
			glow3.active =true; 
			powerbar1anim.SetInteger("ivalue", -1);
			Debug.Log("OH CRAP");
		}

	}
	public System.Collections.IEnumerator sup2on(int delay, int trial1)
	{
		yield return new WaitForSeconds(delay);
		if(trial1==trial)
		{
					StatesCS.sup2=true;
			attack2inner.GetComponent<Animation>().Play("buttonbeat");
			glow2.active =true; 
			powerbar2anim.SetInteger("ivalue", -1);
			
		}
	}

	public System.Collections.IEnumerator sup3on(int delay,int trial1)
	{
		yield return new WaitForSeconds(delay);
		if(trial1==trial)
		{
					StatesCS.sup3=true;
			attack1inner.GetComponent<Animation>().Play("buttonbeat");
			glow1.active =true; 
			powerbar3anim.SetInteger("ivalue", -1);
			
		}
	}


	public void handswordon()
	{
		handsword.active =true;
		backsword.active =false;
	}
	
	public void handshieldon()
	{
		shield.active =true;
		// The back shield is optional here, so this method works when none is assigned.
		if(backshield!=null)
		backshield.active =false;
	}
	public void handswordoff()
	{
		handsword.active =false;
		backsword.active =true;
	}
	
	public void handshieldoff()
	{
		shield.active =false;
		backshield.active =true;
	}

	

	public void arrowshieldhit()
	{
		supershieldhit();
		// A deflected projectile plays the dodge animation and then queues the ready stance.
		canimation.Play("dodge");
		canimation.PlayQueued("ready B");
	}

	public void crossingon()
	{
		// Crossing zones disable the fight buttons and move both weapons to the back; crossingoff
		// restores them.
		fightbuttons.gameObject.active=false;
		handswordoff();
		handshieldoff();
	}

	public void crossingoff()
	{
		fightbuttons.gameObject.active=true;
		handswordon();
		handshieldon();
	}

	public System.Collections.IEnumerator wallruntimeup()
	{
		yield return new WaitForSeconds(1);
		wallrunbuttons.active=false;
	}

	public void killeron()
	{
		killer.active =true;
			
		StartCoroutine(killeroff());
	}

	public System.Collections.IEnumerator killeroff()
	{
		yield return new WaitForSeconds(1);
		killer.active =false;
	}

}
