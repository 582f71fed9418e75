/*
 * Runs a boss fight against the achilles transform. The boss runs toward the hero, trades random
 * attacks and shield blocks, and every 20 scaled seconds casts a fire super attack, after which it
 * kneels and can be damaged. Sword hits lower the static life shown on lifebar. The first drop
 * below three quarters starts a flee phase, whose trigger points run a slow-motion camera sequence
 * that ends by disabling this boss and activating nextvillan. The flags go, vulnerable,
 * superattacking and fleing gate what Update and the trigger handlers may do.
 */
using UnityEngine.UI;

[System.Serializable]
public class villan : UnityEngine.MonoBehaviour
{
   /// <summary>
   /// Static, so every villan shares one value, and each Start resets it to 1000.
   /// </summary>
   [System.NonSerialized]
   public static float life;
   /// <summary>
   /// Flee threshold, 750 after Start. In the flee phase, life below 650 marks the boss dead.
   /// </summary>
   public float secondlife;
   public UnityEngine.Transform achilles;
   public bool go;
   public bool heroin;
   public bool dead;
   public bool vulnerable;
   public bool shielding;
   public bool superattacking;
   public UnityEngine.Animation inneranimation;
   public UnityEngine.Animation infernoanim;
   public int attacktype;
   public int shieldtype;
   public int speed;
   public UnityEngine.AudioSource caudio;
   public UnityEngine.Transform spark;
   public UnityEngine.Transform spark1;
   public UnityEngine.AudioClip sshield;
   public UnityEngine.GameObject hellfire;
   public UnityEngine.GameObject samplehf;
   public UnityEngine.GameObject crack;
   public UnityEngine.GameObject cracksample;
   public int normaldamage;
   public int superdamage;
   /// <summary>
   /// Scaled seconds from a super attack to both the fire spawn and the kneel.
   /// </summary>
   public int timebomb;
   public Image lifebar;
   /// <summary>
   /// Maps life to the bar's 0 to 1 fill: 1/1000 after Start, so 970 life shows 0.97.
   /// </summary>
   public float fraction;
   public UnityEngine.Transform spatter1;
   public UnityEngine.Transform spattera;
   public UnityEngine.AudioClip scut1;
   public UnityEngine.AudioClip scut2;
   public UnityEngine.Animation cam;
   public UnityEngine.GameObject gamebuttons;
   public UnityEngine.GameObject jy;
   public UnityEngine.GameObject villanhealth;
   public UnityEngine.GameObject help;
   public UnityEngine.GameObject infernobar;
   public UnityEngine.GameObject gamestuffs;
   public bool fighting;
   public bool dieing;
   public bool second;
   public UnityEngine.Transform secondtarget;
   public UnityEngine.GameObject normaljy;
   public UnityEngine.GameObject villanjy;
   public bool fleing;
   public UnityEngine.Animation canim;
   public UnityEngine.GameObject secondcam1;
   public UnityEngine.GameObject secondcam2;
   public UnityEngine.GameObject secondcam3;
   public UnityEngine.GameObject secondcam4;
   public UnityEngine.AudioSource speaker;
   public UnityEngine.GameObject nextvillan;
   public UnityEngine.GameObject block;
   public bool herodead;
   public UnityEngine.GameObject aimsample;
   public UnityEngine.GameObject aim;
   public UnityEngine.Animation locked;
   
   /// <summary>
   /// Sets the HUD and stats at once, but waits 2 scaled seconds before running, fighting and
   /// starting the super attack cycle.
   /// </summary>
   public System.Collections.IEnumerator Start ()
   {
      startgame (  ) ;
      life = 1000 ;
      secondlife = life * 3 / 4 ;
      normaldamage = 10 ;
      superdamage = 20 ;
      fraction = 1.0f ;
      fraction = 1 / life ;
      attacktype = 1 ;
      shieldtype = 1 ;
      speed = 2 ;
      speed = 3 ;
      timebomb = 2 ;
      fighting = false ;
      StatesCS.arrowshieldedon = true ;
      caudio = ((UnityEngine.AudioSource)this.GetComponent ( typeof( UnityEngine.AudioSource ))  ) ;
      canim = ((UnityEngine.Animation)this.GetComponent ( typeof( UnityEngine.Animation ))  ) ;
      heroin = false ;
      yield return new UnityEngine.WaitForSeconds (2);
      go = true ;
      UnityEngine.Time.timeScale = 1.0f ;
      fighting = true ;
      StartCoroutine ( superattackwithgap (  ) ) ;
   }
   
   public void Update () 
   {
      if ( fighting )
      {
         // Keeps boss and hero facing each other. checkdeath clears fighting when the flee begins,
         // so the boss can turn toward secondtarget.
         this.transform.LookAt ( achilles ) ;
         achilles.LookAt ( this.transform ) ;
      }
      if ( go && ( dead == false )  && ( superattacking == false )  && ( vulnerable == false )  )
      {
         inneranimation [ "run00" ].speed = 0.70f ;
         inneranimation.Play (  "run00" ) ;
         // Moves along local forward at speed units per second; while fighting, LookAt makes that
         // forward point at the hero.
         this.transform.Translate ( UnityEngine.Vector3.forward * UnityEngine.Time.deltaTime * speed ) ;
      }
      // A new attack is picked only when none of attack1 to attack4 is playing, so each clip runs
      // to its end. Range(1, 5) yields 1 to 4.
      if ( heroin && ( ! inneranimation.IsPlaying (  "attack1" ) ) && ( ! inneranimation.IsPlaying (  "attack2" ) ) && ( ! inneranimation.IsPlaying (  "attack3" ) ) && ( ! inneranimation.IsPlaying (  "attack4" ) ) && ( shielding == false )  && ( superattacking == false )  && ( vulnerable == false )  && ( fleing == false )  && ( herodead == false )  )
      {
         attacktype = UnityEngine.Random.Range ( 1, 5 ) ;
         if ( attacktype == 1 )
         {
            inneranimation [ "attack1" ].speed = 0.60f ;
         }
         inneranimation.CrossFade (  "attack" + attacktype ) ;
      }
      else if ( shielding && ( ! inneranimation.IsPlaying (  "shield1" ) ) && ( ! inneranimation.IsPlaying (  "shield2" ) ) && ( ! inneranimation.IsPlaying (  "shield3" ) ) && ( ! inneranimation.IsPlaying (  "shield4" ) ) && ( fleing == false )  )
      {
         shielding = false ;
      }
   }
   
   public void OnTriggerEnter ( UnityEngine.Collider o ) 
   {
      if ( o.name == "Achilles" )
      {
         heroin = true ;
         // The hero is in reach, so the boss stops and idles unless it is kneeling, dead or super
         // attacking.
         if ( ( vulnerable == false )  && ( dead == false )  && ( superattacking == false )  )
         {
            go = false ;
            inneranimation.Play (  "idle03" ) ;
         }
      }
      else if ( o.name == "sword" && ( dead == false )  )
      {
         // Outside the kneel window, every sword hit is blocked by a random shield clip: shield1
         // at speed 2.0, the others at 1.2, each with a spark and sound.
         if ( ( vulnerable == false )  )
         {
            shieldtype = UnityEngine.Random.Range ( 1, 5 ) ;
            shielding = true ;
            if ( shieldtype == 1 )
            {
               inneranimation [ "shield1" ].speed = 2.00f ;
               shieldhit (  ) ;
            }
            else
            {
               inneranimation [ "shield" + shieldtype ].speed = 1.20f ;
               shieldhit (  ) ;
            }
            inneranimation.CrossFade (  "shield" + shieldtype ) ;
         }
         else
         {
            // Damage lands only during the kneel window after a super attack.
            life = life - normaldamage ;
            // Hits where attack.attacktype exceeds 10 take superdamage as well, 30 in total
            // instead of 10, and the bar shows it.
            if ( attack.attacktype > 10 )
            {
               life = life - superdamage ;
               caudio.PlayOneShot ( scut1 ) ;
            }
            else
            {
               caudio.PlayOneShot ( scut2 ) ;
            }
            // For example, 1000 minus 10 leaves 990, which shows as 0.99.
            lifebar.fillAmount = life * fraction ;
            spatterA (  ) ;
            checkdeath (  ) ;
         }
      }
      else if ( o.name == "secondtarget1" )
      {
         // First flee waypoint. Clearing go stops the Translate in Update, and the camera sequence
         // starts.
         if ( fleing )
         {
            StartCoroutine ( switchcams (  ) ) ;
            go = false ;
            canim.Play (  "fleing" ) ;
            inneranimation [ "run00" ].speed = 1.00f ;
            inneranimation.Play (  "run00" ) ;
         }
      }
      else if ( o.name == "secondtarget2" )
      {
         if ( fleing )
         {
            go = false ;
            inneranimation [ "jump01" ].speed = 0.60f ;
            inneranimation.CrossFade (  "jump01" ) ;
            inneranimation.CrossFadeQueued (  "idle03" ) ;
            // Detaching secondcam2 and zeroing its world rotation stops it from following its
            // parent through the jump.
            secondcam2.transform.parent = null ;
            secondcam2.transform.eulerAngles = new UnityEngine.Vector3 ( 0, 0, 0 ) ;
         }
      }
      else if ( o.name == "g4killer" )
      {
         inneranimation.Stop (  ) ;
         // Also blocks Update from picking new attacks.
         herodead = true ;
      }
   }
   
   public void OnTriggerExit ( UnityEngine.Collider o ) 
   {
      if ( o.name == "Achilles" )
      {
         heroin = false ;
         if ( ( dead == false )  && ( vulnerable == false )  && ( superattacking == false )  )
         {
            go = true ;
         }
      }
   }
   
   /// <summary>
   /// Same random attack choice as Update, used when the boss rises from its kneel next to the
   /// hero.
   /// </summary>
   public void startattacking (  ) 
   {
      attacktype = UnityEngine.Random.Range ( 1, 5 ) ;
      if ( attacktype == 1 )
      {
         inneranimation [ "attack1" ].speed = 0.60f ;
      }
      inneranimation.CrossFade (  "attack" + attacktype  ) ;
   }
   
   public void shieldhit (  ) 
   {
      caudio.PlayOneShot ( sshield ) ;
      // The spawn position is replaced once the spark is parented and placed 1.3 above the boss's
      // origin.
      spark1 = UnityEngine.Object.Instantiate ( spark, new UnityEngine.Vector3 ( 0, 1, 0 ), UnityEngine.Quaternion.identity ) as UnityEngine.Transform ;
      spark1.gameObject.active = true ;
      spark1.parent = this.transform ;
      spark1.localPosition = new UnityEngine.Vector3 ( 0, 1.30f, 0 ) ;
      spark1.localRotation = UnityEngine.Quaternion.Euler ( 0, 0, 90 ) ;
   }
   
   /// <summary>
   /// Plays the 20-second inferno clip and waits 20 scaled seconds. It then fires unless the boss
   /// is dead or fleeing, or StatesCS.alive is false. superfireattack restarts this coroutine, so
   /// the cycle repeats until one of those checks fails.
   /// </summary>
   public System.Collections.IEnumerator superattackwithgap (  )
   {
      infernoanim.Play (  "inferno20s" ) ;
      yield return new UnityEngine.WaitForSeconds (20);
      if ( ( dead == false )  && StatesCS.alive && ( fleing == false )  )
      {
         superfireattack (  ) ;
      }
   }
   
   public void superfireattack (  ) 
   {
      superattacking = true ;
      go = false ;
      inneranimation [ "attacksa1" ].speed = 1.00f ;
      inneranimation.CrossFade (  "attacksa1" ) ;
      // go was cleared just above, so idle03 is the clip queued.
      if ( go )
      {
         inneranimation.PlayQueued (  "walk01" ) ;
      }
      else
      {
         inneranimation.PlayQueued (  "idle03" ) ;
      }
      // The fire spawn and the kneel both wait timebomb seconds from here, while a fresh 20-second
      // countdown starts.
      StartCoroutine ( superattack (  ) ) ;
      infernoanim.Stop (  ) ;
      StartCoroutine ( superattackwithgap (  ) ) ;
      StartCoroutine ( superattackingoff (  ) ) ;
   }
   
   /// <summary>
   /// With timebomb 2 and in scaled time: kneel and vulnerable at 2 s, stand-up from 7 s,
   /// vulnerable cleared at 8 s.
   /// </summary>
   public System.Collections.IEnumerator superattackingoff (  )
   {
      yield return new UnityEngine.WaitForSeconds (timebomb);
      if ( superattacking )
      {
         inneranimation [ "kneel" ].speed = 0.30f ;
         inneranimation.CrossFade (  "kneel" ) ;
         superattacking = false ;
         vulnerable = true ;
      }
      yield return new UnityEngine.WaitForSeconds (5);
      // If the flee began during the kneel, the boss does not stand up here.
      if ( fleing == false )
      {
         inneranimation [ "kneel" ].speed = -0.80f ;
         // Starting at the clip's end with negative speed plays the kneel backwards, so the boss
         // stands up.
         inneranimation [ "kneel" ].time = inneranimation [ "kneel" ].length ;
         inneranimation.CrossFade (  "kneel" ) ;
         yield return new UnityEngine.WaitForSeconds (1);
         if ( ( dead == false )  )
         {
            if ( ( heroin == false )  )
            {
               go = true ;
            }
            else if ( StatesCS.alive )
            {
               startattacking (  ) ;
            }
            vulnerable = false ;
         }
      }
   }
   
   public System.Collections.IEnumerator superattack (  )
   {
      yield return new UnityEngine.WaitForSeconds (timebomb);
      // Fire and crack spawn at the boss, and the aim marker at the hero's position at that
      // moment; each copy is activated after cloning.
      hellfire = UnityEngine.Object.Instantiate ( samplehf, this.transform.position, UnityEngine.Quaternion.identity ) as UnityEngine.GameObject ;
      hellfire.active = true ;
      crack = UnityEngine.Object.Instantiate ( cracksample, this.transform.position, UnityEngine.Quaternion.identity ) as UnityEngine.GameObject ;
      crack.active = true ;
      aim = UnityEngine.Object.Instantiate ( aimsample, achilles.position, UnityEngine.Quaternion.identity ) as UnityEngine.GameObject ;
      aim.active = true ;
   }
   
   public void spatterA (  ) 
   {
      spatter1 = UnityEngine.Object.Instantiate ( spattera, this.transform.position, UnityEngine.Quaternion.Euler ( 0, 0, 110 ) ) as UnityEngine.Transform ;
      spatter1.gameObject.active = true ;
      spatter1.parent = this.transform ;
      spatter1.localPosition = new UnityEngine.Vector3 ( 0, 1, 0 ) ;
   }
   
   /// <summary>
   /// Called first in Start, so the camera clip, HUD and normal time scale are in place during the
   /// 2-second wait.
   /// </summary>
   public void startgame (  ) 
   {
      cam.gameObject.active = true ;
      cam.Play (  "gameattackend" ) ;
      UnityEngine.Time.timeScale = 1.0f ;
      gamebuttons.active = true ;
      jy.active = true ;
      locked.Play (  "locked" ) ;
      villanhealth.active = true ;
      infernobar.active = true ;
      help.active = true ;
      gamestuffs.active = true ;
   }
   
   public void checkdeath (  ) 
   {
      // The death branch needs second already set, so the first crossing below secondlife takes
      // the flee branch. For example, 760 to 730 starts the flee; dead is set only below 650.
      if ( ( life < secondlife - 100 )  && ( second == true )  && ( dieing == false )  && ( dead == false )  )
      {
         dead = true ;
      }
      else if ( ( life < secondlife )  && ( second == false )  )
      {
         second = true ;
         fighting = false ;
         this.transform.LookAt ( secondtarget ) ;
         normalcontrol (  ) ;
         fleing = true ;
         cutscenemodeon (  ) ;
         // Ends any kneel window and sets go, so Update runs the boss toward secondtarget while
         // the HUD is hidden.
         vulnerable = false ;
         go = true ;
      }
   }
   
   /// <summary>
   /// Swaps from the villan joystick to the normal one.
   /// </summary>
   public void normalcontrol (  ) 
   {
      normaljy.active = true ;
      villanjy.active = false ;
   }
   
   /// <summary>
   /// WaitForSeconds counts scaled time while timeScale drops, so real durations stretch: the 1 s
   /// at 0.30 lasts about 3.3 s, and the final 0.5 s at 0.10 about 5 s.
   /// </summary>
   public System.Collections.IEnumerator switchcams (  )
   {
      cam.gameObject.active = false ;
      secondcam1.active = true ;
      UnityEngine.Time.timeScale = 0.90f ;
      yield return new UnityEngine.WaitForSeconds (0.60f);
      secondcam1.active = false ;
      secondcam2.active = true ;
      yield return new UnityEngine.WaitForSeconds (2);
      UnityEngine.Time.timeScale = 0.50f ;
      yield return new UnityEngine.WaitForSeconds (0.60f);
      speaker.volume = 0.010f ;
      secondcam2.active = false ;
      secondcam3.active = true ;
      UnityEngine.Time.timeScale = 0.30f ;
      yield return new UnityEngine.WaitForSeconds (1);
      UnityEngine.Time.timeScale = 0.10f ;
      secondcam3.active = false ;
      secondcam4.active = true ;
      yield return new UnityEngine.WaitForSeconds (0.20f);
      speaker.volume = 0.30f ;
      yield return new UnityEngine.WaitForSeconds (0.50f);
      // Returns to the main camera and normal time and restores the HUD. It then hides block and
      // this boss and shows nextvillan.
      secondcam4.active = false ;
      cam.gameObject.active = true ;
      UnityEngine.Time.timeScale = 1.0f ;
      fleing = false ;
      cutscenemodeoff (  ) ;
      block.active = false ;
      gameObject.active = false ;
      nextvillan.active = true ;
   }
   
   public void cutscenemodeon (  ) 
   {
      // Hides the buttons, joystick, health and inferno bars, help and game items for the
      // cutscene; cutscenemodeoff shows each again.
      gamebuttons.active = false ;
      normaljy.active = false ;
      villanhealth.active = false ;
      infernobar.active = false ;
      help.active = false ;
      gamestuffs.active = false ;
   }
   
   public void cutscenemodeoff (  ) 
   {
      gamebuttons.active = true ;
      normaljy.active = true ;
      villanhealth.active = true ;
      infernobar.active = true ;
      help.active = true ;
      gamestuffs.active = true ;
   }
}
