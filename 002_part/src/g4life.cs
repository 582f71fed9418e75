/*
 * Runs the hero's health, hit reactions and the level events that trigger colliders start,
 * identifying each collider by its name. Start resets life to 400 and the shared static flags.
 * OnTriggerEnter sets damage and calls drainlife, which subtracts it and redraws the bar, then
 * starts checkdeath. Update polls flags raised in StatesCS and attack to drive wall turns, pushing
 * and the 20 second refill of three super powers, with trial acting as a generation counter that
 * voids stale refills. The level-end triggers switch the hero to a scripted forward walk that
 * overrides all other per-frame logic.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class g4life : MonoBehaviour
{
   /// <summary>
   /// Static, so one value is shared by every instance and keeps its value across scene loads until
   /// Start resets it; 400 is full health.
   /// </summary>
   public static float life;
   public float lifeoffset;
   /// <summary>
   /// Each trigger branch writes this right before drainlife reads it, so the set-then-drain order
   /// matters.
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
   public Image lifebar;
   public RectTransform powerbar;
   public Transform goscreen;
   public Transform victory;
   public Transform fallen;
   public Transform powerswitch;
   public Text status;
   /// <summary>
   /// Mirrors StatesCS.alive; Start sets both and checkdeath clears both.
   /// </summary>
   public static bool alive;
   /// <summary>
   /// Raising it does not subtract life by itself; Update consumes it once with spatter, sound, bar
   /// redraw and a death check.
   /// </summary>
   public static bool lifedrained;
   public Transform joystick;
   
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
   public GameObject pushbuttons;
   public bool nearwall;
   public bool nearpush;
   public Transform wall;
   public Transform pushobject;

   public Transform achilles;
   public Vector2 touchDeltaPosition;
   public float speed;
   /// <summary>
   /// The endl and endr triggers clear these and their exits set them again; a wall entry sets both
   /// true.
   /// </summary>
   public static bool moveright; 
   public static bool moveleft;
   public static bool achilleswalk;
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
   /// Each sup coroutine captures this value when it starts and acts only if it still matches when
   /// its delay ends.
   /// </summary>
   public int trial;
   public Transform swimpos;
   public GameObject speaker;
   public AudioSource speakersource;
   public Transform water;
void Start()
{
   speed=0.04f;
   // Static fields survive a scene reload, so without these resets a replay after death would
   // begin with alive false and spent powers.
   life=400;
   damage=20;
   StatesCS.superpower1=1;
   StatesCS.superpower2=1;
   StatesCS.superpower3=1;
   StatesCS.alive=true;
   alive=true;
   trial=0;
   StatesCS.sup1=true;
   StatesCS.sup2=true;
   StatesCS.sup3=true;
   lifeoffset=0.08f;
   lifedrained=false;
   achilleswalk=false;
   caudio=GetComponent(typeof(AudioSource)) as AudioSource;
speakersource=speaker.GetComponent(typeof(AudioSource)) as AudioSource;
   canimation=GetComponent(typeof(Animation))as Animation;
   camanimation=cam.GetComponent(typeof(Animation)) as Animation;
shieldedtextanim=
shieldedtext.GetComponent("Animation") as Animation;
StatesCS.pushleft=true;
StatesCS.pushright=true;
if(mapclicks.ltl==4)camanimation.Play("4gamestart");  
}
    /// <summary>
    /// Vector3.Lerp clamps its factor, so the last step lands exactly on endPos even when i passes
    /// 1. For time 2 the rate is 0.5, so at 60 fps this takes about 120 frames.
    /// </summary>
    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) 
    {
        var i= 0.0f;
        var rate= 1.0f/time;
        while (i < 1.0f)
        {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

void Update()
{ 
  // The scripted walk moves the hero one unit per second forward, and while it runs no damage,
  // wall, push or power logic runs even if alive.
  if(achilleswalk) 
    achilles.Translate(Vector3.forward*Time.deltaTime*1);
  else if(alive)
     {
     if(lifedrained)
       {lifedrained=false;
        wooshblood();
        caudio.PlayOneShot(sspike);
        updatelife();
      StartCoroutine(checkdeath());

       }

      if(nearwall&&attack.walljump){ 
       attack.walljump=false;
       // LookAt can tilt the hero toward the wall's pivot, so x and z are zeroed and yaw is
       // snapped to 90 or -90. eulerAngles reads back in 0 to 360, so a y of 135 snaps to 90, and
       // a y of 200 or exactly 0 snaps to -90, stored as 270.
       achilles.LookAt(wall);
       Vector3 rot;
      rot= achilles.eulerAngles;
       rot.x=0;
       achilles.eulerAngles=rot;
       rot=achilles.eulerAngles;
       rot.z=0;
       achilles.eulerAngles=rot;
       if(achilles.eulerAngles.y>0 && achilles.eulerAngles.y<180)
       {
        rot=achilles.eulerAngles;
        rot.y=90;
       achilles.eulerAngles=rot;
       }
       else{
       rot=achilles.eulerAngles;
        rot.y=-90;
       achilles.eulerAngles=rot;
       }
       }
     
       // The else binds to the inner if, so pushstop is handled only while nearpush is true.
       // Parenting drags the object along with each hero move, and clearing the parent leaves it
       // where it stands.
       if(nearpush)
         if(attack.pushstart)
          {
          attack.pushstart=false;
          pushobject.parent=achilles;
          canimation.Play("push idle");
          }
      else if(attack.pushstop)
          {
          attack.pushstop=false;
          pushobject.parent=null;
          }

// Each start flag is consumed once. Its refill coroutine gets a 20 second delay and the current
// trial, and its bar animator is set to 1 until a refill or reset sets it to -1.
if(StatesCS.startsup1)
    {
     StatesCS.startsup1=false;
     StartCoroutine(sup1on(20,trial));
     powerbar1anim.SetInteger("ivalue",1);
    }

if(StatesCS.startsup2)
    {
     StatesCS.startsup2=false;
     StartCoroutine(sup2on(20,trial));
     powerbar2anim.SetInteger("ivalue",1);
    }
if(StatesCS.startsup3)
    {
     StatesCS.startsup3=false;
     StartCoroutine(sup3on(20,trial));
    powerbar3anim.SetInteger("ivalue",1);
    }
    }
}
 IEnumerator OnTriggerEnter(Collider o)
  {
  // Swords are ignored entirely during a super attack. A plain sword that hits while the shield is
  // up falls to the last branch and gives a spark with zero damage.
  if(o.name.EndsWith("sword")&&alive&&!StatesCS.superattacking)
   {
    if(!StatesCS.shielded && !o.name.EndsWith("mastersword"))
       {
       // Damage is 10, 15 and 20, so only the troll hit reaches the threshold in drainlife that
       // flashes the bloody screen.
       if(o.name=="assassinsword")
        {caudio.PlayOneShot(sdagger);damage=10;drainlife();}
       else if(o.name=="soldiersword")
        {caudio.PlayOneShot(sflesh0);damage=15;drainlife();}
       else if(o.name=="trollsword")
         { caudio.PlayOneShot(shit);
          
           damage=20;drainlife();
         }
       } 
    else if(o.name.EndsWith("mastersword")) 
     {
      // A blocked master hit still calls drainlife with zero damage, which leaves life unchanged
      // but redraws the bar.
      if(o.name=="assassinmastersword")
         {
          caudio.PlayOneShot(sdagger);
          if(!StatesCS.shielded){damage=30;caudio.PlayOneShot(sflesh0);}
          else if(StatesCS.shielded){damage=0;shieldhit();}

          drainlife();
         }
      else if(o.name.EndsWith("assassin1mastersword")) 
         {
           // Names ending in assassin1, soldier1 or troll1 mastersword are heavy hits of 150, 200
           // and 220 with a hit animation and blood; from 400, a troll1 hit leaves 180, a bar fill
           // of 0.45.
           if(!StatesCS.shielded)
      {
       damage=150;
       canimation.Play("hit B1");
               canimation.PlayQueued("ready");
       caudio.PlayOneShot(sflesh);
       spatter1=Instantiate(spatter,new Vector3(0,1,0),Quaternion.identity);
       spatter1.gameObject.active=true;
                    spatter1.parent=transform;
                    spatter1.localPosition=new Vector3(0,1.5f,0.5f);
                    spatter1.localRotation= Quaternion.Euler(0,0,90);
                 } 
     else   
      { damage=0;
        caudio.PlayOneShot(ssshield);
        supershieldhit();
        }

          drainlife();
         }
      else if(o.name=="soldiermastersword") 
         {
          caudio.PlayOneShot(sdagger);
          if(!StatesCS.shielded){damage=40;caudio.PlayOneShot(sflesh0);}
          else if(StatesCS.shielded){damage=0;shieldhit();}
          
          drainlife();
         }
         else if(o.name.EndsWith("soldier1mastersword")) 
         {
            if(!StatesCS.shielded)
      {
       damage=200;
       canimation.Play("hit B1");
              canimation.PlayQueued("ready");
       caudio.PlayOneShot(sflesh);
       spatter1=Instantiate(spatter,new Vector3(0,1,0),Quaternion.identity);
       spatter1.gameObject.active=true;
                    spatter1.parent=transform;
                    spatter1.localPosition=new Vector3(0,1.5f,0.5f);
                    spatter1.localRotation= Quaternion.Euler(0,0,90);
                 }  
     else   
      { damage=0;
        caudio.PlayOneShot(ssshield);
        supershieldhit();
        }

          drainlife();
         }
     else if(o.name=="trollmastersword") 
         {
             
             caudio.PlayOneShot(sdagger);
          if(!StatesCS.shielded){damage=50;caudio.PlayOneShot(sflesh0);}
          else if(StatesCS.shielded){damage=0;shieldhit();}
          
          drainlife();
         }
         else if(o.name.EndsWith("troll1mastersword")) 
         {
           if(!StatesCS.shielded)
             {
              damage=220;
  
              canimation.Play("hit B1");
                     canimation.PlayQueued("ready");
              caudio.PlayOneShot(sflesh);
              spatter1=Instantiate(spatter,new Vector3(0,1,0),Quaternion.identity);
              spatter1.gameObject.active=true;
                    spatter1.parent=transform;
                    spatter1.localPosition=new Vector3(0,1.5f,0.5f);
                    spatter1.localRotation= Quaternion.Euler(0,0,90);
             
             }
           else  {damage=0;  
            caudio.PlayOneShot(ssshield);
             supershieldhit();
              }
          drainlife();
         }
     }
    else if(StatesCS.shielded)
       {
         shieldhit();damage=0;drainlife();
       }
   // Every sword contact, blocked ones included, runs the death check.
   StartCoroutine(checkdeath());
   }
  else if(o.name.Equals("pitob")&&alive)
   {
    caudio.PlayOneShot(shit);
     // 1000 exceeds the full 400, so this kills from any health.
     damage=1000;drainlife();
   StartCoroutine(checkdeath());
   }
  else if(o.name.Equals("objumpanimated_trap3")&&alive)
   {
    caudio.PlayOneShot(shit);
     damage=80;drainlife();
   StartCoroutine(checkdeath());
   }
 
  else if(o.name.StartsWith("flyArrow")||o.name.StartsWith("flyDagger"))
     {
         if(alive)
       {caudio.PlayOneShot(shit);
        // Two of these kill from full health, since 2 × 210 = 420, which is more than 400.
        damage=210;
        wooshblood();

           drainlife();
         StartCoroutine(checkdeath());
         yield break;
       }
     }
  
 else if(o.name.StartsWith("flame")&&alive)
   {
     // Hanging is cleared, the hero is shifted half a unit left and the joystick is shown again
     // before the 1000 damage kills.
     StatesCS.hanging=false;
    caudio.PlayOneShot(shit);
     damage=1000;
    float pos;
    pos=achilles.position.x-0.5f;
    Vector3 poss;
    poss=achilles.position;
    poss.x=pos;//hardcoded to hanging point
    achilles.position=poss;
    joystick.gameObject.active=true;
    wooshblood();
   drainlife();
   StartCoroutine(checkdeath());
    }
  else if(o.name.Equals("bar")&&alive)
      {caudio.PlayOneShot(sflesh);
       damage=30;drainlife();
        StartCoroutine(checkdeath()); 
      }
  else if(o.name.Equals("wallcollider")&&alive)
      {
       // The wall transform is kept as the LookAt target for the turn in Update.
       wall=o.transform;
       fightbuttons.active=false;
       wallbuttons.active=true;
       nearwall=true;
       moveleft=true;
        moveright=true;
      }
  else if(o.name.Equals("pushcollider")&&alive)
      {
       
       // The trigger is a child collider; its parent is the object that pushing moves.
       pushobject=o.transform.parent;
       fightbuttons.active=false;
       pushbuttons.active=true;
       nearpush=true;
      
      }
   else if(o.name.Equals("potion")&&alive)
       {life=400 ;updatelife();caudio.PlayOneShot(sheal);o.gameObject.active=false;}
   else if(o.name.Equals("endl")&&alive)
       moveleft=false;
   else if(o.name.Equals("endr")&&alive)
      moveright=false;
   else if(o.name.Equals("g4target")&&alive)
   {
    // Saved progress only rises: a stored value above 4 is kept, and 0 through 4 becomes 4. GetInt
    // returns 0 when the key is absent.
    if(PlayerPrefs.GetInt("completed",0)<=4)PlayerPrefs.SetInt("completed",4);
    joystick.gameObject.active=false;
    fightbuttons.active=false;
    achilleswalk=true;
    
    // Yaw 0, pitch -5 and X at 0 line the hero up for the walk; one second later the main camera
    // gives way to camover.
    Vector3 rot;
    int y=0 ;
    rot= achilles.eulerAngles;
    rot.y=y;
    achilles.eulerAngles=rot;
    int x;
    x=-5;
    rot=achilles.eulerAngles;
    rot.x=x;
    achilles.eulerAngles=rot;
    int z=0;
    Vector3 pos;
    pos=achilles.position;
    pos.x=z;
    achilles.position=pos;
    canimation.Play("walk with sword");
    yield return new WaitForSeconds(1);
    cam.gameObject.active=false;
    camover.active=true;

   }
  
  else if(o.name.Equals("g4targetkill")&&alive)
   {
    achilleswalk=false;
    // WaitForSeconds counts scaled time, so at 0.3 the 0.3 second wait is about one real second
    // and the next wait about 3.3 real seconds.
    Time.timeScale=0.3f;
    canimation.Play("attack 3");
      yield return new WaitForSeconds(0.3f);
     heroendsword.active=true;
    yield return new WaitForSeconds(1);
    canimation.CrossFade("ready",2f);
    Time.timeScale=1f;
    canimation.Play("walk with sword");
    achilleswalk=true;
    Vector3 rot;
    float x=0;
    rot= achilles.eulerAngles;
    rot.x=x;
    achilles.eulerAngles=rot;
    Vector3 pos;
    float z=5;
    pos=achilles.position;
    pos.y=z;
    achilles.position=pos;
    camoveranim=camover.GetComponent(typeof(Animation)) as Animation;
    camoveranim.Stop();
    
    // camover's own animation is stopped and it is parented to the hero, so it follows the resumed
    // walk.
    camover.transform.parent=achilles;
    yield return new WaitForSeconds(1);
    heroendsword.active=false;
   }
  
  else if(o.name.Equals("union")&&alive)
    canimation.Play("stand");
      
  else if(o.name.Equals("g4killer")&&alive)
   {
    // Raising trial voids every pending refill, because the value each one captured no longer
    // matches; all three powers are made ready at once.
    trial+=1;
    powerbar1anim.SetInteger("ivalue",-1);
    powerbar2anim.SetInteger("ivalue",-1);
    powerbar3anim.SetInteger("ivalue",-1);
    StatesCS.sup1=true;
    StatesCS.sup2=true;
    StatesCS.sup3=true;
    (attack1inner.GetComponent(typeof(Animation)) as Animation).Play("buttonbeat");
    (attack2inner.GetComponent(typeof(Animation)) as Animation).Play("buttonbeat");
    (attack3inner.GetComponent(typeof(Animation)) as Animation).Play("buttonbeat");
    glow1.active=true;
    glow2.active=true;
    glow3.active=true;
   }
   else if(o.name.Equals("wc1")&&alive)
    {
     // The splash effect is kept in mysplash, and the fight buttons stay hidden until the wc1
     // exit.
     canimation.Play("swim");
     StatesCS.swiming=true;
     speakersource.PlayOneShot(sblum);
     splashon();
     fightbuttons.active=false;
    }
  else if(o.name.Equals("dummies")&&alive)
    o.transform.Find("child").gameObject.active=true;

 
  }

/// <summary>
/// Runs every physics step while inside an end zone, so a wall entry that set both directions true
/// cannot keep the way out open.
/// </summary>
void OnTriggerStay(Collider o)
  {

   if(o.name.Equals("endl")&&alive)
       moveleft=false;
   else if(o.name.Equals("endr")&&alive)
      moveright=false;

  }

/// <summary>
/// Undoes the swaps made on entry; leaving wc1 also stops the speaker and destroys the splash.
/// </summary>
void OnTriggerExit(Collider o)
  {
   if(o.name.Equals("wallcollider")&&alive)
      {
       wall=o.transform;
       fightbuttons.active=true;
       wallbuttons.active=false;
       nearwall=false;
      }
   else if(o.name.Equals("pushcollider")&&alive)
      {
       pushobject=o.transform;
       fightbuttons.active=true;
       pushbuttons.active=false;
       nearpush=false;
      }
  else if(o.name.Equals("endl")&&alive)
       moveleft=true;
   else if(o.name.Equals("endr")&&alive)
      moveright=true;
   else if(o.name.Equals("wc1")&&alive)
    {
    StatesCS.swiming=false;
    speakersource.Stop();
    fightbuttons.active=true;
    splashoff();
    }
  }
void drainlife()
  {
  // Only hits of 20 or more flash the screen, for 0.2 seconds. Life is not clamped, so 100 minus
  // 210 leaves -110.
  if(damage>=20)
  {this.bloodyscreen.gameObject.active=true;
   StartCoroutine(hidebloodyscreen()); 
  }    
   life-=damage;
   updatelife();
    }
    

void updatelife()
{  lifebar.fillAmount=life/400;
 }

/// <summary>
/// Death check, started after every damage source. life is tested as not greater than zero, so
/// exactly zero kills. The alive test stops a second hit during the slow motion from replaying the
/// death sequence.
/// </summary>
IEnumerator checkdeath()
{
  if(!(life>0)&&alive)
   { StatesCS.alive=false;
    alive=false; 
     // The clip speed of 0.2 and the time scale of 0.2 together play the death at 0.04 of normal
     // speed. The one second wait lasts about five real seconds, then the game-over screen shows
     // fallen, not victory.
     canimation["dead B"].speed=.2f;
   canimation.Play("dead B");
   Time.timeScale=0.2f;
   camanimation.Play("camdead"); 
    stufftohideondeath.gameObject.active=false;
   yield return new WaitForSeconds(1);
   Time.timeScale=1;
   goscreen.gameObject.active=true;
   victory.gameObject.active=false;
   fallen.gameObject.active=true;
   joystick.gameObject.active=false;
   }

}

void shieldhit()
     {
      caudio.PlayOneShot(sshield);
      // Setting the local position and rotation after parenting places the spark relative to the
      // hero, overriding the spawn position.
      spark1=Instantiate(spark,new Vector3(0,1,0),Quaternion.identity);
       spark1.gameObject.active=true;
                    spark1.parent=transform;
                    spark1.localPosition=new Vector3(0,1.3f,0);
                    spark1.localRotation= Quaternion.Euler(0,0,90);
     }
void splashon()
   {    mysplash=Instantiate(splash,new Vector3(0,0,0),Quaternion.identity);
                    mysplash.parent=transform;
                    mysplash.localPosition=new Vector3(0,0.4f,-0.2f);
                    Quaternion rot;
                    var y=0;
                    rot=mysplash.localRotation;
                    rot.y=y;
                    mysplash.localRotation=rot;
                    mysplash.gameObject.active=true;
   }

void splashoff()
  {
    // Destroys the instance from the most recent splashon.
    Destroy(mysplash.gameObject);
  }
void supershieldhit()
     {
      caudio.PlayOneShot(ssshield);
      superspark1=Instantiate(superspark,new Vector3(0,1,0),Quaternion.identity);
       superspark1.gameObject.active=true;
                    superspark1.parent=transform;
                    superspark1.localPosition=new Vector3(0,1.3f,0);
                    superspark1.localRotation= Quaternion.Euler(0,0,90);
       // Unlike shieldhit, this also plays the shielded text animation.
       shieldedtextanim.Play("shielded");
     }

IEnumerator hidebloodyscreen()
 {
  // The wait uses scaled time, so during the 0.2 time scale of a death it lasts about one real
  // second.
  yield return new WaitForSeconds(0.2f);
  this.bloodyscreen.gameObject.active=false;
  }

void wooshblood()
{
// The spatter sits at chest height with no tilt; spike drains, arrows and flames use it.
spatter1=Instantiate(spatter,new Vector3(0,0,0),Quaternion.identity);
       spatter1.gameObject.active=true;
                    spatter1.parent=transform;
                    spatter1.localPosition=new Vector3(0,1,0);
                    spatter1.localRotation= Quaternion.Euler(0,0,0);
}


IEnumerator sup1on(int delay,int trial1){
   yield return new WaitForSeconds(delay);
   // Example: a refill started at trial 0 does nothing if a g4killer raised trial to 1 within the
   // 20 seconds, since that event already made all powers ready.
   if(trial1==trial)
    {
    StatesCS.sup1=true;
    (attack3inner.GetComponent(typeof(Animation)) as Animation).Play("buttonbeat");
    glow3.active=true;
    powerbar1anim.SetInteger("ivalue",-1);
     }

   }
IEnumerator sup2on(int delay,int trial1){
    yield return new WaitForSeconds(delay);   
    // The refill applies only when trial has not changed since the coroutine started; then it sets
    // its bar animator back to -1.
    if(trial1==trial)
    {
     StatesCS.sup2=true; 
     (attack2inner.GetComponent(typeof(Animation)) as Animation).Play("buttonbeat");
     glow2.active=true;
     powerbar2anim.SetInteger("ivalue",-1);
     } 

   }
IEnumerator sup3on(int delay,int trial1){
   yield return new WaitForSeconds(delay);
   // The same trial check as the other refills; a reset by g4killer during the delay leaves this
   // one with nothing to do.
   if(trial1==trial)
    {
     StatesCS.sup3=true;
     (attack1inner.GetComponent(typeof(Animation)) as Animation).Play("buttonbeat");
      glow1.active=true;
      powerbar3anim.SetInteger("ivalue",-1);
     }
   }



}
