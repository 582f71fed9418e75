/*
 * Tracks the player's health in the static life field and turns incoming hits into damage, sounds,
 * effects and the death screen. OnTriggerEnter reads the colliding object's name to pick a damage
 * value, calls drainlife to subtract it and refresh the bar, then starts checkdeath. Other scripts
 * signal through statics: lifedrained asks Update to play the spike effects and refresh the bar,
 * and the StatesCS startsup flags ask it to launch the superpower cooldown coroutines. checkdeath
 * runs a slow-motion death, then shows the fallen screen and briefly enables the killer object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class game1life : MonoBehaviour {
    /// <summary>
    /// Static so other scripts can read and change it; Start sets it to 600, the same full value
    /// updatelife divides by.
    /// </summary>
    public static float life;
    /// <summary>
    /// Each hit branch sets this just before calling drainlife, which subtracts it from life.
    /// </summary>
    public int damage;
    public AudioClip sshield;
    public AudioClip ssshield;
    public AudioClip sflesh0;
    public AudioClip sflesh; 
	public AudioClip shit;
    public AudioClip sdagger;
	public Image lifebar;
	public RectTransform powerbar;
	public Transform goscreen;
    public Transform victory;
	public Transform fallen;
	public Transform powerswitch;
	public GameObject gamebuttons;
	public GameObject help;
	public Text status;
	public bool alive;
	/// <summary>
	/// Raised by other scripts; Update handles it once and clears it, but only while alive.
	/// </summary>
	public static bool lifedrained;
	public Transform joystick;
    public Transform spatter;
    public Transform spatter1;
	public Transform spark;
	public Transform spark1;
    public Transform superspark;
    public Transform superspark1;
    public Transform bloodyscreen;
    public AudioClip sspike;
    public Transform cam;
    public Transform stufffohideondeath;
    public AudioSource caudio;
    public Animation canimation;
    public Animation camanimation;
    public Animation shieldedtextanim;
    public Transform shieldedtext;
    public Transform attack1inner;
    public Transform attack2inner;
    public Transform attack3inner;
    public GameObject glow1;
    public GameObject glow2;
    public GameObject glow3;
    public Animator powerbar1anim;
    public Animator powerbar2anim;
    public Animator powerbar3anim;
    public GameObject killer;
    public GameObject shieldhl;

    // Use this for initialization
    void Start () {
        // Static fields keep their values across scene loads, so every shared value used here is
        // reset on each start.
        life = 600;
        damage = 20;
        StatesCS.superpower1 = 1;
        StatesCS.superpower2 = 1;
        StatesCS.superpower3 = 1;
        StatesCS.alive = true;
        alive = true;
        StatesCS.sup1 = true;
        StatesCS.sup2 = true;
        StatesCS.sup3 = true;
        lifedrained = false;
        caudio = GetComponent(typeof(AudioSource)) as AudioSource;
        canimation = GetComponent(typeof(Animation)) as Animation;
        camanimation = cam.GetComponent(typeof(Animation)) as Animation;
        shieldedtextanim = shieldedtext.GetComponent("Animation") as Animation;
    }
    
    // Update is called once per frame
    void Update () {

        // Nothing below runs after death, so any pending drain or superpower flags stay set.
        if (alive)
        {
            // This path subtracts nothing from life; it plays effects, shows whatever value life
            // already holds, then checks for death.
            if (lifedrained)
            {
                lifedrained = false;
                Debug.Log("lifedrained");
                wooshblood();
                caudio.PlayOneShot(sspike);
                updatelife();
                StartCoroutine("checkdeath");
            }
            // Each flag is cleared before its coroutine starts, so one request launches exactly
            // one 20-second cooldown.
            if (StatesCS.startsup1)
            {
                StatesCS.startsup1 = false;
                StartCoroutine(sup1on(20));
                Debug.Log("sup1");
                powerbar1anim.SetInteger("ivalue", 1);
            }
            if (StatesCS.startsup2)
            {
                StatesCS.startsup2 = false;
                StartCoroutine(sup2on(20));
                powerbar2anim.SetInteger("ivalue", 1);
            }
            if (StatesCS.startsup3)
            {
                Debug.Log("sup3");
                StatesCS.startsup3 = false;
                StartCoroutine(sup3on(20));
                powerbar3anim.SetInteger("ivalue", 1);
            }
        }
    }

    void OnTriggerEnter(Collider o)
    {
        // Only names ending in sword count, and none while StatesCS.superattacking is set or after
        // death.
        if ((o.name.EndsWith("sword")) && (alive) && (!StatesCS.superattacking))


        {
            // Ordinary swords hurt only when unshielded; a name other than the three listed deals
            // nothing.
            if ((!StatesCS.shielded) && (!o.name.EndsWith("mastersword")))
            {
                if (o.name == "assassinsword")
                {
                    caudio.PlayOneShot(sdagger);
                    caudio.PlayOneShot(sflesh);
                    damage = 10;
                    drainlife();

                }
                else if (o.name == "soldiersword")
                {
                    caudio.PlayOneShot(sflesh);
                    damage = 15;
                    drainlife();
                }
                else if (o.name == "trollsword")
                {
					caudio.PlayOneShot(shit);
                    damage = 20;
                    drainlife();
                }

            }
            else if(o.name.EndsWith("mastersword"))
            {
                // During the shield tutorial any name ending in 1mastersword ends the tutorial
                // instead of dealing damage: time scale goes back to 1 and the stored tutorial
                // flag becomes 1.
                if ((o.name.EndsWith("1mastersword")) && (StatesCS.shieldtutotrial))
                {
                    Time.timeScale = 1;
                    PlayerPrefs.SetInt("shieldtutorial", 1);
                    StatesCS.shieldtutotrial= false;
                    dehighlight();
                }
                else if (o.name == "assassinmastersword")
                {
                    // Regular master attacks deal 30, 40 or 50 for assassin, soldier and troll
                    // when unshielded; shielded they deal 0 and throw a spark.
                    caudio.PlayOneShot(sdagger);
                    if (!StatesCS.shielded)
                    {
                        damage = 30; //ie no super attack
                        caudio.PlayOneShot(sflesh0);
                    }
                    else if (StatesCS.shielded)
                    {
                        damage = 0; //ie shielded
                        shieldhit();
                    }
                    drainlife();
                }

                else if (o.name.EndsWith("assassin1mastersword"))
                {
                    // Super attacks deal 150, 200 or 220 unshielded, with a hit animation and a
                    // blood spatter parented to this object; shielded they deal 0 and play the
                    // super spark.
                    if (!StatesCS.shielded)
                    {
                        damage = 150;  //ie super attack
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
                        damage = 0;  //ie shielded
                        caudio.PlayOneShot(ssshield);
                        supershieldhit();

                    }

                    drainlife();

                }

                else if (o.name.EndsWith("soldiermastersword"))
                {
                    caudio.PlayOneShot(sdagger);
                    if (!StatesCS.shielded)
                    {
                        damage = 40; //ie no super attack
                        caudio.PlayOneShot(sflesh0);
                    }
                    else if (StatesCS.shielded)
                    {
                        damage = 0; //ie shielded
                        shieldhit();
                    }
                    drainlife();
                }

                else if (o.name.EndsWith("soldier1mastersword"))
                {
                    if (!StatesCS.shielded)
                    {
                        damage = 200;  //ie super attack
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
                        damage = 0;  //ie shielded
                        caudio.PlayOneShot(ssshield);
                        supershieldhit();

                    }

                    drainlife();

                }

                else if (o.name.EndsWith("trollmastersword"))
                {
                    caudio.PlayOneShot(sdagger);
                    if (!StatesCS.shielded)
                    {
                        damage = 50; //ie no super attack
                        caudio.PlayOneShot(sflesh0);
                    }
                    else if (StatesCS.shielded)
                    {
                        damage = 0; //ie shielded
                        shieldhit();
                    }

                    drainlife();

                }

                else if (o.name.EndsWith("troll1mastersword"))
                {
                    if (!StatesCS.shielded)
                    {
                        damage = 220;  //ie super attack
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
                        damage = 0;  //ie shielded
                        caudio.PlayOneShot(ssshield);
                        supershieldhit();
                    }

                    drainlife();

                }
            }
            else if (StatesCS.shielded)
            {
                // Reached for a non-master sword while shielded: the blow is blocked with no
                // damage and no drainlife call.
                damage = 0;
                shieldhit();
            }

            // Runs after every sword branch, blocked ones included; checkdeath does nothing while
            // life stays above zero.
            StartCoroutine(checkdeath());
        }
      } 

    public void dehighlight()
    {
        shieldhl.active = false;
    }

    //called by OnTriggerEnter with damage points
    public void drainlife() {
        //if the damage is big then make the screen flash red
        if(damage > 30)
            {
            // Strictly above 30, so a 30-point assassin master hit does not flash but a 40-point
            // soldier one does.
            bloodyscreen.gameObject.active = true;
            StartCoroutine("hidebloodyscreen");
            }
        // Shielded hits arrive with damage 0, so life is unchanged but the bar is still refreshed.
        game1life.life -= damage;
        //Update the lifebar
        updatelife();
       
    }

    //updates the life bar
	public void updatelife() {
		// Float division against the full 600: life 450 gives a fill of 0.75.
		lifebar.fillAmount = life / 600;
	}

    //lose and go into slow time mode, then show the fallen screen
	public IEnumerator checkdeath(){
		// Exactly 0 kills too. The alive check keeps the sequence to one run when several
		// checks overlap.
		if ((game1life.life <= 0) && (alive)) {
			StatesCS.alive = false;
			alive = false; 
			canimation.Play ("dead B");
			// WaitForSeconds uses scaled time, so at 0.2 the one-second wait below lasts about
			// five real seconds of slow motion.
			Time.timeScale =(float) 0.2;
			camanimation.Play ("camdead");
            stufffohideondeath.gameObject.active = false;

			yield return new WaitForSeconds((float)1);
			// Normal time returns before the end screen replaces the game buttons, help and
			// joystick.
			Time.timeScale = 1;
			goscreen.gameObject.active = true;
			gamebuttons.active = false;
			help.active = false;
			victory.gameObject.active = false;
			fallen.gameObject.active = true;
			status.text = "FALLEN";
			joystick.gameObject.active = false;
            killeron();
		}
	}

    //Sword and shield hit
    public void shieldhit()
    {
        caudio.PlayOneShot(sshield);
        // Spawned in world space, then parented and moved to 1.3 units up in this object's local
        // space so it follows the player.
        spark1 = Instantiate(spark, new Vector3(0, 1, 0), Quaternion.identity) as Transform;
        spark1.gameObject.active = true;
        spark1.parent = transform;
        spark1.localPosition = new Vector3(0, 1.3f, 0);
        spark1.localRotation = Quaternion.Euler(0, 0, 90);

    }

    //Supersword and shield hit
    public void supershieldhit()
    {
        caudio.PlayOneShot(ssshield);
        superspark1 = Instantiate(superspark, new Vector3(0, 1, 0), Quaternion.identity) as Transform;
        superspark1.gameObject.active = true;
        superspark1.parent = transform;
        superspark1.localPosition = new Vector3(0, 1.3f, 0);
        superspark1.localRotation = Quaternion.Euler(0, 0, 90);
        shieldedtextanim.Play("shielded");

    }

    //hides the bloody screen after .2 seconds
    public IEnumerator hidebloodyscreen()
    {
        // Scaled time, so the red flash lasts longer while slow motion is active.
        yield return new WaitForSeconds(.2f);
        bloodyscreen.gameObject.active = false;
    }


    //blood spatter when life is drained
    public void wooshblood()
    {
        // The spike spatter sits one unit up with no rotation, unlike the tilted spatter of super
        // hits.
        spatter1 = Instantiate(spatter, new Vector3(0, 0f, 0), Quaternion.identity) as Transform;
        spatter1.gameObject.active = true;
        spatter1.parent = transform;
        spatter1.localPosition = new Vector3(0, 1, 0);
        spatter1.localRotation = Quaternion.Euler(0, 0, 0);


    }

    /// <summary>
    /// Waits delay seconds, then re-arms superpower 1, restarts the beat animation and glow on
    /// attack3inner and glow3, and sets its power bar animator to -1.
    /// </summary>
    public IEnumerator sup1on(int delay)
    {
        yield return new WaitForSeconds(delay);
        StatesCS.sup1 = true;
        attack3inner.GetComponent<Animation>().Play("buttonbeat");
        glow3.active = true;
        powerbar1anim.SetInteger("ivalue", -1);
        
    }
    public IEnumerator sup2on(int delay)
    {
        yield return new WaitForSeconds(delay);
        StatesCS.sup2 = true;
        attack2inner.GetComponent<Animation>().Play("buttonbeat");
        glow2.active = true;
        powerbar2anim.SetInteger("ivalue", -1);
    }
    /// <summary>
    /// Same pattern as sup1on, with superpower 3 driving attack1inner and glow1.
    /// </summary>
    public IEnumerator sup3on(int delay)
    {
        yield return new WaitForSeconds(delay);
        StatesCS.sup3 = true;
        attack1inner.GetComponent<Animation>().Play("buttonbeat");
        glow1.active = true;
        powerbar3anim.SetInteger("ivalue", -1);
    }

    /// <summary>
    /// The killer object stays active for one second; killeroff hides it again.
    /// </summary>
    public void killeron()
    {
        this.killer.active = true;
        StartCoroutine("killeroff");
    }

    public IEnumerator killeroff()
    {
        yield return new WaitForSeconds(1);
        this.killer.active = false;
    }
}
