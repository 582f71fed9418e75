/*
 * Drives the player character's combat and movement from UI button callbacks and per-frame
 * polling. Button handlers for taps, super attacks, shield, wall, push and move set static flags
 * in StatesCS and in this class, and start animations, sounds and camera clips. Update moves the
 * character while hanging or pushing, runs the countdown that decides between single and double
 * taps, and returns to the ready pose once no attack clip is playing. Coroutines run timed
 * sequences against Time.timeScale, such as slow motion, the help pause and the wall run.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class attack : MonoBehaviour {

	public Transform achilles;
	public Transform enemy;
	public Transform next;
	public int rand;
	
	public AudioClip sh1;
	public AudioClip s1;
	public AudioClip s2;
	public AudioClip s3;
	public AudioClip sp1;
	public AudioClip sp2;
	public AudioClip sp3;
	public AudioClip sshield;
	public AudioClip ss;
	
	public Transform cam;
	public Transform cam1;
	public Transform cam2;
	
	/// <summary>
	/// Tap countdown: onClick sets offset to 1 when counter is at max, and Update subtracts offset
	/// each frame, so counter stays at max while offset is 0.
	/// </summary>
	public int counter;
	public int offset;
	public int max;
	
	/// <summary>
	/// Kind of attack in progress, shared statically: 0 none, 1 single tap, 2 double tap, and 11,
	/// 22 or 33 for the super attacks; a super attack can only start while it is below 3.
	/// </summary>
	public static int attacktype;
	
	public static bool slowmotion;

	public static bool shielded;
	public Transform powerswitch;
	
	public bool superShielding;
	public static int superCounter;
	public int uniqueShieldId;
	public Transform superShield;

	/// <summary>
	/// Last seen achillesAttackCounter, which Update compares against to notice the counter rising
	/// or being reset.
	/// </summary>
	public int prev;
	public static int achillesAttackCounter;

	public AudioSource caudio;
	public Animation achillesanimation;
	public Animation camanimation;

	public bool shbuttonclicked;

	public static bool walljump;

	public static bool pushstart;
	public static bool pushstop;

	public GameObject joystick;
	public GameObject move;
	public GameObject pushmove;
	
	public bool left;
	public bool right;
	public float speed;

	public Transform achillesouter;
	public Transform attack1inner;
	public Transform attack2inner;
	public Transform attack3inner;

	public GameObject glow1;
	public GameObject glow2;
	public GameObject glow3;
	
	public GameObject spirit;
	public Transform glow;
	public Transform myglow;
	
	public GameObject gameover;
	public GameObject victory;
	public GameObject fallen;

	public UnityEngine.UI.Image lifebar;
	public GameObject gamebuttons;
	public GameObject killer;

	public int length;

	public Animation helpbutton;
	public Animation help;
	public bool helpshown;
	
	public Transform jumper;
	public Animation achillesanim;

	public GameObject wallruncamanim;
	public GameObject wallbuttons;
	public GameObject wallbuttonsmove;

	public float pausespeed;
	
	/// <summary>
	/// True while the camera is in its attack zoom, so the zoom-out clip is played once when the
	/// attack ends.
	/// </summary>
	public bool zoomout;
	
	public Collider l5collider;

	public virtual void Start () {
		// -1 is SleepTimeout.NeverSleep, which keeps the screen on during play.
		Screen.sleepTimeout = -1;
		pausespeed = 1.0f;
		superCounter = 0;
		uniqueShieldId = 0;

		max = 11;
		counter = max;
		offset = 0;
		attacktype = 0;
		
		prev = achillesAttackCounter;
		
		caudio = (AudioSource)this.GetComponent(typeof(AudioSource));

		achillesanimation = (Animation)((Transform)achilles).GetComponent(typeof(Animation));
		camanimation = (Animation)((Transform)cam).GetComponent(typeof(Animation));
		
		shbuttonclicked = false;
		
		speed = 0.02f;
		speed = 0.02f;
		// Per-frame step for ledge and push movement, scaled by screen density: at 320 dpi it is
		// 0.02*320/128+0.02 = 0.07, and a dpi reported as 0 leaves the 0.02 base.
		speed = 0.02f*Screen.dpi/128+0.02f;
		
		// Checkpoint spacing along Z, which checkpoint uses to place respawns.
		length = 20;
		updatelength();
		
		// Time scale persists across scene loads, so it is reset here.
		Time.timeScale = 1;
	}

	public virtual void Update ()
 {
		// Steps are per frame and not scaled by deltaTime. Each step needs both the held direction
		// and that side's permission flag; hanging moves along local X and pushing along local Z.
		if (StatesCS.hanging)
 {
			if (left && g4life.moveleft)
 {
				achillesanimation["edge move left"].speed = 2;
				achillesanimation.Play("edge move left");
				((Transform)achillesouter).Translate(-1*speed, 0, 0);
			} else if (right && g4life.moveright)
 {
				achillesanimation["edge move right"].speed = 2;
				achillesanimation.Play("edge move right");
				((Transform)achillesouter).Translate(1*speed, 0, 0);
			} else if (!achillesanimation.IsPlaying("jump to edge"))
				achillesanimation.Play("edge idle");
		} else if (StatesCS.pushing)
 {
			if (left && StatesCS.pushleft)
 {
				achillesanimation.Play("pull");
				((Transform)achillesouter).Translate(0, 0, -1*speed);
			} else if (right && StatesCS.pushright)
 {
				achillesanimation.Play("push");
				((Transform)achillesouter).Translate(0, 0, 1*speed);
			}
		}
		
		
		// A rise in the counter after an attack started clears attackstarted; a drop below prev is
		// only tracked, so later rises count from the new value.
		if (StatesCS.attackstarted && achillesAttackCounter > prev)
 {
			prev = achillesAttackCounter;
			StatesCS.attackstarted = false;
		} else if (achillesAttackCounter < prev)
			prev = achillesAttackCounter;

		
		// With max 11, the twelfth Update after a first tap takes the counter to -1 and fires a
		// single tap, unless a second tap arrived first.
		counter-=offset;
		if (counter < 0) {
			singletap();
			offset = 0;
			counter = max;
		}
		
		// An attack counts as finished once none of the attack clips, the super ones included, is
		// playing.
		if (StatesCS.attacking && StatesCS.alive && 
		!achillesanimation.IsPlaying("attack 1") && !achillesanimation.IsPlaying("attack 2") && !achillesanimation.IsPlaying("attack 3") &&
		!achillesanimation.IsPlaying("attack 4") && !achillesanimation.IsPlaying("attack 5") && 
		!achillesanimation.IsPlaying("attack5") && !achillesanimation.IsPlaying("attack 55") && !achillesanimation.IsPlaying("attack 6"))
 {
			// If the shield button is still held, the shield goes up instead of the ready pose.
			if (!superShielding)
				if (shbuttonclicked) supershieldon();
				else achillesanimation.Play("ready");
			StatesCS.attacking = false;
			StatesCS.superattacking = false;
			
			if (zoomout)
				camanimation.Play("gameattackend");
			zoomout=false;
			
			// While slow motion runs, goslow resets attacktype when it finishes.
			if (!slowmotion) attacktype = 0;
		}
		
		if (Input.GetKeyDown(KeyCode.Escape))
{
			Application.LoadLevel("0map");
			Time.timeScale = 1;
		}
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so at timeScale 0.4 the waits of 0.4, 0.8 and 0.8 seconds
	/// last 1, 2 and 2 real seconds, cycling through the cameras over about 5 seconds with the
	/// audio source disabled.
	/// </summary>
	public virtual IEnumerator goslow()
 {
		slowmotion = true;
		caudio.enabled = false;
		
		Time.timeScale = .4f;
	
		yield return new WaitForSeconds(.4f);
		cam.gameObject.active = false;
		cam1.gameObject.active = true;
		
		yield return new WaitForSeconds(.8f);
		cam1.gameObject.active = false;
		cam2.gameObject.active = true;
		
		yield return new WaitForSeconds(.8f);
		cam2.gameObject.active = false;
		cam.gameObject.active = true;
		slowmotion = false;
		
		Time.timeScale = 1;
		
		caudio.enabled = true;
		
		attacktype = 0;
		camanimation.Play("gameattackend");
		zoomout=false;
	}

	/// <summary>
	/// Opening help asks pause to stop time after half a second, and closing it calls resume.
	/// </summary>
	public virtual void helpclick()
 {
		if (!helpshown)
 {
			helpbutton.Play("buttonupdown");
			help.Play("helpon");
			helpshown = true;
			StartCoroutine(pause());
		} else {
			helpbutton.Play("buttondownup");
			help.Play("helpoff");
			helpshown = false;	
			resume();
		}
	}

	public virtual IEnumerator pause()
 {
		// The delay lets the help animation play first, and the helpshown check skips the freeze
		// if help was closed in the meantime.
		yield return new WaitForSeconds(.5f);
		if (helpshown)
 {
			pausespeed = Time.timeScale;
			Time.timeScale = 0;	
		}
	}

	/// <summary>
	/// resume sets timeScale back to pausespeed only when pause stopped time; when help closes
	/// before that, the time scale is left as it is.
	/// </summary>
	public virtual void resume() { if (Time.timeScale == 0) Time.timeScale = pausespeed; }

	/// <summary>
	/// Ignored while dead. A tap with counter at max starts the countdown, a tap while it is above
	/// 0 is a double tap, and a tap at exactly 0 does nothing, so the single tap fires on the next
	/// Update.
	/// </summary>
	public virtual void onClick()
 {
		if (StatesCS.alive)
 {
			if (counter==max)
				offset = 1;
			else if (counter > 0)
 {
				doubletap();
				offset  = 0;
				counter = max;
			}
		}
	}
	
	/// <summary>
	/// Requires the power to be ready (sup1) and no super attack running. It spends the power,
	/// drops the shield and zooms the camera in; the integer Random.Range(0,10) gives ten values,
	/// so slow motion starts 1 time in 10.
	/// </summary>
	public virtual void attack1()
 {
		if (attacktype<3 && StatesCS.sup1 && StatesCS.alive)
 {
			((Animation)attack3inner.GetComponent(typeof(Animation))).Stop();
				
			glow3.active=false;
			superpower1();
			StatesCS.shielded = false;

			if (Random.Range(0,10)<1)
				StartCoroutine(goslow());
			attacktype = 11;
			StatesCS.attacking=true;
			StatesCS.superattacking=true;
			
			camanimation.Play("gameattackstart");
			zoomout = true;

			achillesanimation.Stop();
			achillesanimation.Play("attack 4");
			achillesanimation.PlayQueued("ready");
			caudio.PlayOneShot(sp1);
		}
	}
	
	/// <summary>
	/// Same flow for the second power; its opening clip runs at half speed before attack5 and ready
	/// are queued.
	/// </summary>
	public virtual void attack2()
 {
		if (attacktype<3 && StatesCS.sup2 && StatesCS.alive)
 {
			((Animation)attack2inner.GetComponent(typeof(Animation))).Stop();
			
			glow2.active=false;
			superpower2();
			StatesCS.shielded = false;
			
			if (Random.Range(0,10)<1)
				StartCoroutine(goslow());
			attacktype = 22;
			StatesCS.attacking=true;
			StatesCS.superattacking=true;
			
			camanimation.Play("gameattackstart");
			zoomout = true;

			achillesanimation["attack 55"].speed = .5f;
			achillesanimation.Stop();
			achillesanimation.Play("attack 55");
			achillesanimation.PlayQueued("attack5");
			achillesanimation.PlayQueued("ready");
			caudio.PlayOneShot(sp2);
		}
	}
	
	/// <summary>
	/// Same flow for the third power, with sp2 played 1.5 scaled seconds later by waitandplaysp2.
	/// </summary>
	public virtual void attack3()
 {
		if (attacktype<3 && StatesCS.sup3 && StatesCS.alive)
 {
			superpower3();
		
			((Animation)attack1inner.GetComponent(typeof(Animation))).Stop();
			
			glow1.active=false;
			StatesCS.shielded = false;
			
			if (Random.Range(0,10)<1)
				StartCoroutine(goslow());
			attacktype = 33;
			StatesCS.attacking=true;
			StatesCS.superattacking=true;
			
			camanimation.Play("gameattackstart");
			zoomout = true;
			
			achillesanimation.Stop();
			achillesanimation.Play("attack 6");
			achillesanimation.PlayQueued("ready");	
			caudio.PlayOneShot(sp3);
			
			StartCoroutine(waitandplaysp2());
		}
	}
	
	/// <summary>
	/// shbuttonclicked stays true while the button is held, so Update can raise the shield once an
	/// attack ends; during a super attack only the arrow shield flag can be set.
	/// </summary>
	public virtual void shielddown()
 {
		shbuttonclicked=true;
		if (!StatesCS.superattacking && StatesCS.alive) supershieldon();
		else if (StatesCS.superattacking && StatesCS.arrowshieldedon)
			StatesCS.arrowshielded=true;
	}

	/// <summary>
	/// The shield object and camera are reset only when shielded outside a super attack, but the
	/// super-shield state and arrowshielded are cleared on every release.
	/// </summary>
	public virtual void shieldup()
{
		shbuttonclicked = false;
		if(StatesCS.alive && !StatesCS.superattacking && StatesCS.shielded) {
			StatesCS.shielded = false;		
			superShield.gameObject.active = false;
			StatesCS.shielded = false;
			achillesanimation.CrossFade("ready");
			camanimation.Play("gameattackend");
			zoomout = false;
		}
		
		superShielding = false;
		superCounter = 0;
		
		StatesCS.arrowshielded=false;
	}
	
	/// <summary>
	/// Entering swaps the joystick for the move buttons that drive Update's ledge movement, and
	/// leaving swaps them back.
	/// </summary>
	public virtual void wall()
 {
		if (StatesCS.hanging == false)
 {
			achillesanimation["jump to edge"].speed = 1;
			achillesanimation.CrossFade("jump to edge");
			achillesanimation.PlayQueued("edge idle");
			
			camanimation.Play("wallon");
			StatesCS.hanging = true;
			joystick.active = false;
			move.active = true;
			walljump = true;
		} else {
			achillesanimation.Play("edge drop");
			
			camanimation.Play("walloff");
			StatesCS.hanging = false;
			joystick.active = true;
			move.active = false;
		}
	}

	/// <summary>
	/// Zeroing the Y rotation on entry faces the character along world Z for the local Z steps in
	/// Update.
	/// </summary>
	public virtual void push()
 {
		if (StatesCS.pushing == false)
 {
			StatesCS.pushing = true;
			Vector3 angles = achillesouter.eulerAngles;
			angles.y = 0;
			achillesouter.eulerAngles = angles;
			pushstart = true;
					
			camanimation.Play("wallon");
			joystick.active = false;
			pushmove.active = true;
		} else {
			StatesCS.pushing = false;
			pushstop = true;
			
			camanimation.Play("walloff");
			achillesanimation.CrossFade("idle B", 1);
			joystick.active = true;
			pushmove.active = false;
		}
	}
	
	/// <summary>
	/// Pressing one side clears the other, so only one direction is held at a time.
	/// </summary>
	public virtual void moveleftdown()
 { left = true; right = false; }
	public virtual void moveleftup() => left = false;

	public virtual void moverightdown()
 { right = true; left = false; }
	public virtual void moverightup() => right = false;

	
	/// <summary>
	/// Equal odds over rand 0-99: below 33 plays attack 1, below 66 attack 2, otherwise attack 3.
	/// Does nothing while an attack is already running.
	/// </summary>
	public virtual void singletap()
 {
	
		rand = Random.Range(0,100);
		if (StatesCS.attacking==false) {
			attacktype = 1;
			StatesCS.shielded = false;
			
			StatesCS.attacking = true;

			if (rand < 33)
 {
					achillesanimation.Stop();
					achillesanimation.Play("attack 1");
					caudio.PlayOneShot(s1);
			}
			else if (rand < 66)
 {
					achillesanimation.Stop();
					achillesanimation.Play("attack 2");
					caudio.PlayOneShot(s2);
			}
			else
 {
					achillesanimation.Stop();
					achillesanimation.Play("attack 3");
					caudio.PlayOneShot(s3);
			}
			
			achillesanimation.PlayQueued("ready");
			caudio.PlayOneShot(s1);
		}
	}

	/// <summary>
	/// Queues the three attack clips and ready in order while playaudio times the matching sounds;
	/// attackstarted lets Update react when achillesAttackCounter rises.
	/// </summary>
	public virtual void doubletap()
{
		rand = Random.Range(0,100);
		if (StatesCS.attacking==false)
 {
			attacktype = 2;
			StatesCS.shielded = false;
			
			StatesCS.attacking=true;
			StatesCS.attackstarted = true;
			
			StatesCS.first = true;
			achillesanimation.Play("attack 1");
			achillesanimation.PlayQueued("attack 2");
			achillesanimation.PlayQueued("attack 3");
			achillesanimation.PlayQueued("ready");
			
			StartCoroutine(playaudio());
		}
	}
	
	public virtual IEnumerator playaudio()
 {	
		caudio.PlayOneShot(s1);
		yield return new WaitForSeconds(.5f);
		caudio.PlayOneShot(s2);
		yield return new WaitForSeconds(.8f);
		StatesCS.attackstarted = true;
		StatesCS.first = true;
		caudio.PlayOneShot(s3);
	}
	
	public virtual IEnumerator waitandplaysp2()
 {
		yield return new WaitForSeconds(1.5f);
		caudio.PlayOneShot(sp2);
	}
	
	/// <summary>
	/// Each superpower method empties its charge, clears its ready flag and raises its start flag
	/// in StatesCS.
	/// </summary>
	public virtual void superpower1() { StatesCS.superpower1=0; StatesCS.sup1=false; StatesCS.startsup1 = true; }
	public virtual void superpower2() { StatesCS.superpower2=0; StatesCS.sup2=false; StatesCS.startsup2 = true; }
	public virtual void superpower3() { StatesCS.superpower3=0; StatesCS.sup3=false; StatesCS.startsup3 = true; }

	/// <summary>
	/// Without arrowshieldedon, the visible shield and the slowed block clip are used; with it,
	/// only the arrow shield flag is set and the character crossfades to ready B.
	/// </summary>
	public virtual void supershieldon()
 {
		superShielding = false;
		StatesCS.shielded=true;
		caudio.PlayOneShot(sshield);
		caudio.PlayOneShot(ss);
		achillesanimation.Stop();
		
		if (StatesCS.arrowshieldedon==false)
 {
			superShield.gameObject.active = true;
			camanimation.Play("gameattackstart");
			zoomout = true;
			achillesanimation["block1"].speed = .6f;
			achillesanimation.Play("block1");
		} else {
			StatesCS.arrowshielded=true;
			camanimation.Play("gameattackstart");
			zoomout = true;
			achillesanimation.CrossFade("ready B");
		}
	}
	
	public virtual void restart() => Application.LoadLevel("0loading");
	
	
	/// <summary>
	/// Respawn: z = (currentcp+1)*length, so checkpoint -1 gives 0 and checkpoint 2 gives 60 with
	/// length 20, or 90 on level 5. Life returns to 400, the value updatelife divides by, and
	/// killer stays on for one second.
	/// </summary>
	public virtual void checkpoint()
 {
		gameover.active = false;
		fallen.active = false;
		gamebuttons.active = true;

		wallbuttons.active = false;
		wallbuttonsmove.active = false;
		
		achillesanimation.Play("stand");
		
		updatelength();
		achillesouter.transform.position = new Vector3(0, 5, (g4checkpoints.currentcp+1)*length);
		Vector3 angles = achillesouter.eulerAngles;
		angles.y = 0;
		achillesouter.eulerAngles = angles;
		
		StatesCS.alive = true;
		g4life.alive = true;
		g4life.life = 400;
		updatelife();
		camanimation.Play("2gamestart");
		joystick.active = true;
		killer.active = true;
		StartCoroutine(turnoffin1());
		
		StatesCS.pushleft=true;
		StatesCS.pushright=true;
		
		// On level 5, this collider is re-enabled only when respawning before the first
		// checkpoint.
		if (mapclicks.ltl==5 && g4checkpoints.currentcp == -1)
			l5collider.enabled = true;
	}
	
	/// <summary>
	/// The character is moved to jumper and parented to it, so jumper's wallrun animation carries
	/// it until wallrunend unparents it 1.1 scaled seconds later.
	/// </summary>
	public virtual void wallrun() 
 {
		jumper.position = achillesouter.position;
		achillesanimation.Play("run");
		camanimation.Play("wallruncam");
		
		Vector3 outerangles = achillesouter.eulerAngles;
		Vector3 jumperangles = jumper.eulerAngles;
		// A heading between 0 and 180 degrees turns to 90 plus trapangle, any other heading to 270
		// plus trapangle, with jumper matched.
		if (achillesouter.eulerAngles.y>0 && achillesouter.eulerAngles.y<180)
 {
			outerangles.y = 90 + StatesCS.trapangle;
			achillesouter.eulerAngles = outerangles;
			jumperangles.y = 90 + StatesCS.trapangle;
			jumper.eulerAngles = jumperangles;
		} else {
			outerangles.y = 270 + StatesCS.trapangle;
			achillesouter.eulerAngles = outerangles;
			jumperangles.y = 270 + StatesCS.trapangle;
			jumper.eulerAngles = jumperangles;
		}
		achillesouter.parent = jumper;
		achillesanim.Play("wallrun");	
		StartCoroutine(wallrunend());
	}
	
	public virtual void rate()
 { Application.OpenURL("market://details?id=mirodor.achilles.troy"); }

	public virtual void nextlevel()
 {
		mapclicks.ltl=mapclicks.ltl+1;
		Application.LoadLevel("0loading");
	}

	public virtual void home() => Application.LoadLevel("0map");

	public virtual void credits()
 {
		mapclicks.credits=true;
		Application.LoadLevel("0map");
	}

	public virtual void updatelife() => lifebar.fillAmount = g4life.life/400;

	public virtual IEnumerator turnoffin1()
 {
		// Scaled time, so this wait stretches under slow motion and does not finish while time is
		// stopped.
		yield return new WaitForSeconds(1);
		killer.active = false;
	}

	public virtual void updatelength()
 {
		if (mapclicks.ltl==5) length = 30;
	}
	
	public virtual IEnumerator wallrunend()
 {
		yield return new WaitForSeconds(1.1f);
		achillesouter.parent = null;
		
		Time.timeScale = 1;
		achillesanimation.Play("stand");
	}
}
