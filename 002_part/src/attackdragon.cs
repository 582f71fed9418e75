/*
 * Drives the player character's combat and movement from UI button callbacks and a per-frame
 * Update. Button handlers for taps, super attacks, shield, wall, push, movement and help set flags
 * and start animations and sounds. Update then reads the shared static flags in StatesCS to move
 * while hanging or pushing. It also turns a pending single tap into an attack when its frame
 * window runs out, and notices when an attack animation has finished so it can return to the ready
 * pose or a held shield. Start must run first, since it caches the Animation and AudioSource
 * components every handler uses.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class attackdragon : MonoBehaviour {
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
	public AudioClip ss;
	public Transform cam;
	/// <summary>
	/// counter, offset and max form a frame countdown that tells a single tap from a double tap:
	/// offset is 1 only while a first tap is waiting, and counter runs down from max by offset each
	/// frame.
	/// </summary>
	public int counter;
	public int offset;
	public int max;
	/// <summary>
	/// attacktype is 0 when idle, 1 for a single-tap attack, 2 for a double-tap combo and 11, 22 or
	/// 33 for the three super attacks, so attacktype&lt;3 means no super attack is running.
	/// </summary>
	[System.NonSerialized]
	public static int attacktype;
	[System.NonSerialized]
	public static bool slowmotion;
	[System.NonSerialized]
	public static bool shielded;
	public Transform powerswitch;
	public AnimationState queuedSpin;
	public bool superShielding;
	[System.NonSerialized]
	public static int superCounter;
	public int uniqueShieldId;
	public Transform superShield;
	/// <summary>
	/// prev holds the last seen value of achillesAttackCounter, so Update can notice when that
	/// counter rises or is reset.
	/// </summary>
	public int prev;
	[System.NonSerialized]
	public static int achillesAttackCounter;
	public AudioSource caudio;
	public Animation achillesanimation;
	public Animation camanimation;
	public bool shbuttonclicked;
	[System.NonSerialized]
	public static bool walljump;
	[System.NonSerialized]
	public static bool pushstart;
	[System.NonSerialized]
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
	/// <summary>
	/// pausespeed keeps Time.timeScale while the help panel has the game paused; Start sets it to 1
	/// so resume has a usable value even before any pause.
	/// </summary>
	public float pausespeed;



	/// <summary>
	/// Sets max to 9, so a pending tap has about ten frames to receive a second tap before it
	/// counts as a single tap.
	/// </summary>
	public void  Start (){
		pausespeed = 1;
		superCounter = 0;
		uniqueShieldId = 0;
		max = 9;
		counter = max;
		offset = 0;
		attacktype = 0;
		prev = achillesAttackCounter;
		caudio = (AudioSource)  this.GetComponent(typeof(AudioSource));
		achillesanimation = (Animation) this.achilles.GetComponent(typeof(Animation));
		camanimation = (Animation) cam.GetComponent(typeof(Animation));
		shbuttonclicked = false;
	speed = 0.03f;
		length = 20;
		updatelength();
    }
	
	public void  Update (){



		// Hanging and pushing moves translate by 2*speed (0.06 with the Start value) each frame,
		// not scaled by deltaTime, and only while both the held direction button and the matching
		// StatesCS or g4life permission flag are true.
		if (StatesCS.hanging)
		{
			if (left && g4life.moveleft)
			{
			achillesanimation["edge move left"].speed =2;
			achillesanimation.Play("edge move left");
			achillesouter.transform.Translate(-2*speed,0,0);
			}
			else if (right && g4life.moveright)
			{
			achillesanimation["edge move right"].speed =2;
				achillesanimation.Play("edge move right");
				achillesouter.transform.Translate(2*speed,0,0);
			}
			else
			achillesanimation.Play("edge idle");
		}
		else if (StatesCS.pushing)
		{
			if (left && StatesCS.pushleft)
			{
			achillesanimation.Play("pull");
				achillesouter.transform.Translate(0,0,-2*speed);
			}
			else if (right && StatesCS.pushright)
			{
                achillesanimation.Play("push");
				achillesouter.transform.Translate(0,0,2*speed);
			}
		}




		// Clears attackstarted once achillesAttackCounter has risen past prev; if the counter
		// falls, prev follows it down so the next rise is still noticed.
		if (StatesCS.attackstarted==true && achillesAttackCounter>prev)
		{
		prev=achillesAttackCounter;
		StatesCS.attackstarted = false;
		}
		else if (achillesAttackCounter<prev)
		{
		prev=achillesAttackCounter;
		}
	
	
	// Example with max 9: a first tap sets offset to 1, counter goes 8, 7, ... 0, and on the tenth
	// frame it reaches -1, so singletap fires and the countdown is disarmed.
	counter = counter - offset;
	
       if (counter<0)
       {
           singletap();
		   offset=0;
           counter=max;
       }	
        
	
		// An attack is over when attacking is still set but none of the attack clips is playing;
		// the pose then returns to ready, or to the shield if the shield button is still held, and
		// the camera end animation runs only for super attacks (attacktype 11, 22 or 33).
		if (StatesCS.attacking==true && StatesCS.alive==true && !(achillesanimation.IsPlaying("attack 1"))&& !(achillesanimation.IsPlaying("attack 2")) && !(achillesanimation.IsPlaying("attack 3")) && !(achillesanimation.IsPlaying("attack 4"))&& !(achillesanimation.IsPlaying("attack 5"))&& !(achillesanimation.IsPlaying("attack5"))&& !(achillesanimation.IsPlaying("attack 55")) && !(achillesanimation.IsPlaying("attack 6")))
		{
			if (!superShielding)
			{
				if (shbuttonclicked)
				supershieldon();
				else
				achillesanimation.Play("ready");
			}
			StatesCS.attacking=false;
			StatesCS.superattacking=false;
			//play camera animation
			if (attacktype>3)
			camanimation.Play("gameattackend");
			
			// While slowmotion is set, attacktype keeps its value after the attack ends.
			if (!slowmotion)
			attacktype=0;
		}
		
		// Time.timeScale is static, so it is set back to 1 here; otherwise a help pause would
		// carry into the map scene.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("0map");
			Time.timeScale=1;
		}
	
	}
	
	/// <summary>
	/// A first tap (counter at max) arms the countdown; a second tap while counter is between 1 and
	/// max-1 becomes a double tap. A tap while counter is exactly 0, or while the player is dead,
	/// is ignored.
	/// </summary>
	public void  onClick (){
	
		if (StatesCS.alive==true)
		{
			if (counter==max)
			offset = 1;
			else if (counter>0)
			{
			doubletap();
			offset=0;
			counter=max;
			}
		}
	}
	
	/// <summary>
	/// Each super attack starts only when no super attack is running (attacktype&lt;3), its
	/// StatesCS.supN flag is set and the player is alive. It then spends its charge through
	/// superpowerN, drops the shield and sets both attacking and superattacking so Update can
	/// detect the end.
	/// </summary>
	public void  attack1 (){
		if (attacktype<3 && StatesCS.sup1==true && StatesCS.alive==true)
		{
		  ((Animation)attack3inner.GetComponent(typeof(Animation))).Stop();
		  glow3.active=false;
		  superpower1();
		  StatesCS.shielded=false;
		  attacktype=11;
		  StatesCS.attacking=true;
		  StatesCS.superattacking=true;
		  camanimation.Play("gameattackstart");
		  achillesanimation.Stop();
		  achillesanimation.Play("attack 4");
		  achillesanimation.PlayQueued("ready");
		  caudio.PlayOneShot(sp1);
		}
	}
	
	public void  attack2 (){
		if (attacktype<3 && StatesCS.sup2==true && StatesCS.alive==true)
		{
		 ((Animation)attack2inner.GetComponent(typeof(Animation))).Stop();
		 glow2.active=false;
		 superpower2();
		 StatesCS.shielded=false;
		 attacktype=22;
		 StatesCS.attacking=true;
		 StatesCS.superattacking=true;
		 camanimation.Play("gameattackstart");
		 achillesanimation["attack 55"].speed = 0.5f;
		 achillesanimation.Stop();
		 achillesanimation.Play("attack 55");
		 // The queued clip's state is kept so its speed can be halved after queuing, matching the
		 // half speed set on attack 55.
		 queuedSpin = achillesanimation.PlayQueued("attack5");
		 achillesanimation.PlayQueued("ready");
		 queuedSpin.speed = 0.5f;
		 caudio.PlayOneShot(sp2);
		}
	}
	
	public void  attack3 (){
		if (attacktype<3 && StatesCS.sup3==true && StatesCS.alive==true)
		{
		superpower3();
		((Animation)attack1inner.GetComponent(typeof(Animation))).Stop();
		glow1.active=false;
		StatesCS.shielded=false;
		attacktype=33;
		StatesCS.attacking=true;
		StatesCS.superattacking=true;
		camanimation.Play("gameattackstart");
		achillesanimation.Stop();
		achillesanimation.Play("attack 6");
		achillesanimation.PlayQueued("ready");
		caudio.PlayOneShot(sp3);
		// sp3 plays at once and sp2 follows 1.5 seconds later through waitandplaysp2.
		StartCoroutine(waitandplaysp2());
		}
	}
	
	/// <summary>
	/// Pressing the shield raises it at once unless a super attack is running. In that case the
	/// held flag lets Update raise it when the attack ends, and in arrow-shield mode arrowshielded
	/// is set right away.
	/// </summary>
	public void  shielddown (){
		shbuttonclicked = true;
		if (!StatesCS.superattacking && StatesCS.alive==true)
		supershieldon();
		else if (StatesCS.superattacking && StatesCS.arrowshieldedon)
		StatesCS.arrowshielded=true;
	}
	
	/// <summary>
	/// Releasing lowers the shield only when it is up and no super attack is running, but
	/// superShielding, superCounter and arrowshielded are cleared in every case.
	/// </summary>
	public void  shieldup (){
		shbuttonclicked = false;
		if (StatesCS.alive==true && !StatesCS.superattacking && StatesCS.shielded==true)
		{
		  StatesCS.shielded=false;
		  superShield.gameObject.active=false;
		  StatesCS.shielded=false;
		  achillesanimation.CrossFade("ready");
		  camanimation.Play("gameattackend");
		}
		superShielding=false;
		superCounter=0;
		StatesCS.arrowshielded=false;
	}
	
	/// <summary>
	/// Toggles hanging: entering plays jump to edge forward and swaps the joystick for the edge
	/// move buttons; leaving plays the same clip backwards by setting speed -1 and starting its
	/// time at the clip's end.
	/// </summary>
	public void  wall (){
		if (!StatesCS.hanging)
		{
		achillesanimation["jump to edge"].speed=1;
		achillesanimation.Play("jump to edge");
		achillesanimation.PlayQueued("edge idle");
		camanimation.Play("wallon");
		StatesCS.hanging=true;
		joystick.active=false;
		move.active=true;
		attack.walljump=true;
		}
		else
		{
		achillesanimation["jump to edge"].speed=-1;
		achillesanimation["jump to edge"].time = achillesanimation["jump to edge"].length;
		achillesanimation.Play("jump to edge");
		camanimation.Play("walloff");
		StatesCS.hanging=false;
		joystick.active=true;
		move.active=false;
		}
	}
	
	/// <summary>
	/// Toggles pushing: entering sets yaw to 0 so Update's translation along local z follows a
	/// fixed heading, and swaps the joystick for the push buttons.
	/// </summary>
	public void  push (){
		if (!StatesCS.pushing)
		{
		StatesCS.pushing = true;
		float heading = 0;
		var vec = achillesouter.eulerAngles;
		vec.y = heading;
		achillesouter.eulerAngles = vec;
		attack.pushstart=true;
		camanimation.Play("wallon");
		joystick.active=false;
		pushmove.active=true;
		}
		else
		{
		StatesCS.pushing = false;
		attack.pushstop=true;
		camanimation.Play("walloff");
		achillesanimation.CrossFade("idle B", 1.0f);
		joystick.active=true;
		pushmove.active=false;
		}
	}
	
	/// <summary>
	/// Showing help starts pause, which stops time only after a 0.5 second delay and only if help
	/// is still shown, letting helpon run before time stops; hiding help restores the saved time
	/// scale.
	/// </summary>
	public void  helpclick (){
	if (!helpshown)
	{
	helpbutton.Play("buttonupdown");
	help.Play("helpon");
	helpshown=true;
	StartCoroutine(pause());
	}
	else
	{
	helpbutton.Play("buttondownup");
	help.Play("helpoff");
	helpshown=false;
	resume();
	}
	}
	
	public IEnumerator  pause (){
	yield return new WaitForSeconds(0.5f);
	if (helpshown)
	{
	pausespeed=Time.timeScale;
	Time.timeScale = 0;
	}
	}
	
	public void  resume (){
	
	Time.timeScale = pausespeed;
	}
	
	/// <summary>
	/// Pressing one direction clears the other, so these buttons never leave left and right both
	/// true.
	/// </summary>
	public void  moveleftdown (){
		left = true;
		right = false;
	}
	
	public void  moveleftup (){
		left = false;
	}
	
	public void  moverightdown (){
		right = true;
		left = false;
	}
	
	public void  moverightup (){
		right = false;
	}
	
	/// <summary>
	/// Random.Range(0,100) gives 0 to 99: 0-32 plays attack 1, 33-65 attack 2 and 66-99 attack 3,
	/// each with its own sound; nothing happens if an attack is already running.
	/// </summary>
	public void  singletap (){
		rand = Random.Range(0,100);
		if (!StatesCS.attacking)
		{
		attacktype=1;
		StatesCS.shielded=false;
		StatesCS.attacking=true;
			if (rand<33)
			{
				//normal1
				achillesanimation.Stop();
				achillesanimation.Play("attack 1");
				caudio.PlayOneShot(s1);
			}
			else if (rand<66)
			{
				//normal2
				//play2 audio
				achillesanimation.Stop();
				achillesanimation.Play("attack 2");
			    caudio.PlayOneShot(s2);
			}
			else
			{
				//normal3
				//play3 audio
				achillesanimation.Stop();
				achillesanimation.Play("attack 3");
				caudio.PlayOneShot(s3);
			}
			achillesanimation.CrossFadeQueued("ready", 0.5f);
		caudio.PlayOneShot(s1);
		}
	}
	
	/// <summary>
	/// Chains attack 1, 2 and 3 and then ready as one combo, and playaudio times the three sounds
	/// to the chain.
	/// </summary>
	public void  doubletap (){
		rand = Random.Range(0,100);
		if (!StatesCS.attacking)
		{
			attacktype=2;
			StatesCS.shielded=false;
			StatesCS.attacking=true;
			StatesCS.attackstarted = true;
			StatesCS.first=true;
			achillesanimation.Play("attack 1");
			achillesanimation.PlayQueued("attack 2");
			achillesanimation.PlayQueued("attack 3");
			achillesanimation.PlayQueued("ready");
			StartCoroutine(playaudio());
		}
	}
	
	/// <summary>
	/// The sounds fire at 0, 0.5 and 1.3 seconds; attackstarted and first are raised again before
	/// the third sound, since Update clears attackstarted when achillesAttackCounter rises.
	/// </summary>
	public IEnumerator  playaudio (){
		caudio.PlayOneShot(s1);
		yield return new WaitForSeconds(0.5f);
		caudio.PlayOneShot(s2);
		yield return new WaitForSeconds(0.8f);
			StatesCS.attackstarted = true;
			StatesCS.first=true;
		caudio.PlayOneShot(s3);
	}
	
	public IEnumerator  waitandplaysp2 (){
	yield return new WaitForSeconds(1.5f);
	caudio.PlayOneShot(sp2);
	}
	
	/// <summary>
	/// Each superpowerN empties its meter, clears its ready flag and sets its start flag in
	/// StatesCS.
	/// </summary>
	public void  superpower1 (){
		StatesCS.superpower1=0;
		StatesCS.sup1=false;
		StatesCS.startsup1=true;
	}
	
	public void  superpower2 (){
	StatesCS.superpower2=0;
	StatesCS.sup2=false;
	StatesCS.startsup2=true;
	}
	
	public void  superpower3 (){
	StatesCS.superpower3=0;
	StatesCS.sup3=false;
	StatesCS.startsup3=true;
	}
	
	/// <summary>
	/// Normally shows the superShield object and plays block1 at 0.6 speed; in arrow-shield mode it
	/// sets arrowshielded and crossfades to ready B instead.
	/// </summary>
	public void  supershieldon (){
		superShielding=false;
		StatesCS.shielded=true;
		caudio.PlayOneShot(ss);
		achillesanimation.Stop();
		if (!StatesCS.arrowshieldedon)
		{
		superShield.gameObject.active=true;
		//play camera animation
		camanimation.Play("gameattackstart");
		achillesanimation["block1"].speed = 0.6f;
		achillesanimation.Play("block1");
		}
		else
		{
		StatesCS.arrowshielded=true;
		camanimation.Play("gameattackstart");
		achillesanimation.CrossFade("ready B");
		}
	}
	
	public void  restart (){
	Application.LoadLevel("0loading");
	}
	
	/// <summary>
	/// Respawns at the current checkpoint: z is (currentcp+1)*length, so checkpoint 2 with length
	/// 20 gives z 60, or 90 when length is 30. Life returns to 400, and killer stays active for one
	/// second through turnoffin1.
	/// </summary>
	public void  checkpoint (){
	gameover.active=false;
	fallen.active=false;
	gamebuttons.active=true;
	achillesanimation.Play("stand");
	updatelength();
	achillesouter.transform.position = new Vector3(0,5,(g4checkpoints.currentcp+1)*length);
	var vec = achillesouter.eulerAngles;
	vec.y = 0;
	achillesouter.eulerAngles = vec;
	StatesCS.alive=true;
	g4life.alive=true;
	g4life.life=400;
	updatelife();
	camanimation.Play("2gamestart");
	joystick.active=true;
	killer.active=true;
	StartCoroutine(turnoffin1());
	StatesCS.pushleft=true;
	StatesCS.pushright=true;
	}
	
	public void  rate (){
	Application.OpenURL("market://details?id=YOUR_APP_ID");
	}
	
	public void  nextlevel (){
	mapclicks.ltl+=1;
	Application.LoadLevel("0loading");
	}
	
	public void  home (){
	Application.LoadLevel("0map");
	}
	
	public void  updatelife (){
		// The 400f literal makes this a float division, so a life of 100 fills a quarter of the
		// bar.
		lifebar.fillAmount = g4life.life/400f;
	}
	
	public IEnumerator  turnoffin1 (){
	yield return new WaitForSeconds(1);
	killer.active=false;
	}
	
	/// <summary>
	/// length is 20 from Start and becomes 30 only when mapclicks.ltl is 5.
	/// </summary>
	public void  updatelength (){
	if (mapclicks.ltl==5)
	length=30;
	}
}
