using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Handles all collisions and utility functions that are used when such objects are hit
/// </summary>
[Serializable]
public class RCollision : MonoBehaviour 
{
	public Transform  background;								//the background image object
	public AudioClip  sdive1; 									//first diving sound
	public AudioClip  sdive2;									//second diving sound
	public AudioClip  sflesh;									//sound when Achilles hits a flesh object
	public AudioClip  sarrowshield;								//sound when Achilles hits a arrow shield object
	public AudioClip  sarrowhit;								//sound when Achilles hits an arrow
	public AudioClip  slionattack;								//lion attacking sound
	public AudioClip  sliongrowl;								//lion growling sound
	public AudioClip  ssoldierattack;							//soldier attacking sound
	public AudioClip  ssoldiergrowl;							//soldier growling sound
	public Transform  hero;										//the hero object	
	public Transform  outer;									//the outer container
	public Transform  player;									//the player container(P)
	public Transform  waterfall;								//the waterfall object
	public Transform  leaves;									//the leaves object
	public Transform  cam1;										//camera1
	public Transform  cam2;										//camera2
	public Transform  cam;										//the camera container ("CT")
	public Camera	  mycam;									//the main camera ("Main camera")
	public Transform  divecam;									//diving camera
	public Transform  camNormal;								//camera normal state/position
	public Transform  camDiving;								//camera while diving position
	public Transform  outerNormal;								//outer (->RS script) normal state/position 
	public Transform  outerDiving; 								//outer (->RS script) while Tweening state/position 
	public AudioClip  achillescry;  							//sound when Achilles dies
	public TextMesh   armourstatus;								//the text object showing armour status
	public AudioClip  sArmour;  								//sound when Achilles is equipped with more armour
	public Transform  gameovergui;								//gameover gui container
	public GUIText 	  thisscore;								//the playerpref 'score' text
	public GUIText 	  thiscoin;									//the playerpref 'coin' text
	public Transform  gamegui;									//the game GUI
	public Transform  blood;									//blood splash object
	public Transform  terrain;									//default terrain type
	public Transform[] terrains = new Transform[5];				//store all terrains
	public int 	      item;										//item collected
	public int  	  thisterrain;								//terrain type
	public Transform  josh;										//josh object wit all characters
	public Material   chains;									//chains
	public Transform  armourtemplate;							//armour typical container
	public Transform  shoe1;									//equipped shoe  left
	public Transform  shoe2;									//equipped shoe  right
	public Transform  shoulder1;								//equipped shoulder left
	public Transform  shoulder2;								//equipped shoulder right
	public Transform  hip;										//equipped hip
	public Transform  thigh;									//equipped thigh left
	public Transform  fa1;										//equipped forward arm
	public Transform  fa2;										//equipped forward arm right
	public Transform  a1;										//equipped arm left
	public Transform  a2;										//equipped arm right
	public Transform  chest;									//equipped chest
	public Transform  abs;										//equipped abs
	public Transform  gshoe;									//gui shoe button
	public Transform  gshoulder;								//gui shoulder button
	public Transform  ghip;										//gui hip button
	public Transform  gthigh;									//gui thigh button
	public Transform  gfa;										//gui forward arm button
	public Transform  ga;										//gui arm button
	public Transform  gchest;									//gui chest button
	public Transform  gabs;										//gui abs button
	public Collider   mycollider;								//Achilles collider
	public AudioSource caudio;									//audio source component
	public Animation cheroanimation;							//hero animator
	public Animation camanimation;								//camera animator
	public Renderer  joshrenderer;								//josh object renderer component
	public GameObject countertut;								//tutorial for counter
	public GameObject attacktut;								//tutorial for attack
	public GameObject jumptut;									//tutorial for jump
	public GameObject movetut;									//tutorial for moving left and right
	public GameObject tilttut;									//tutorial for tilting
	public GameObject swimtut;									//tutorial for swimming
	public Transform  wind;										//wind object
	public Transform  splash;									//splash object
	public GameObject   gamehit;      						    //gameover title icon
	public int thiskill;										//keep track of kills
	public UnityEngine.UI.Text kills;							//text object showing kills
	public UnityEngine.UI.Text killsgame;						//text object showing kills in game
		
	public virtual void jerkback(Collider  o) //put obstacles on the sides
	{
		// Random.Range(0,2) returns 0 or 1, so each side is picked half the time; the obstacle
		// also moves 6 units forward in z.
		if(UnityEngine.Random.Range(0,2)==0) //choose random direction
			StartCoroutine(MoveObject(o.transform, o.transform.position, new Vector3(o.transform.position.x+2,o.transform.position.y, o.transform.position.z+6), 0.1f)); //move obstacle to the right
		else
			StartCoroutine(MoveObject(o.transform, o.transform.position, new Vector3(o.transform.position.x-2,o.transform.position.y, o.transform.position.z+6), 0.1f)); //move obstacle to the left
	
	}//jerkback
	
	public virtual void Start() //called once
	{
		item = 0; 
		thisterrain = 0; 
		
		// Components are fetched once here, so hero, cam and josh must be assigned before Start
		// runs.
		mycollider = GetComponent(typeof(Collider)) as Collider;//get collider
		caudio = GetComponent(typeof(AudioSource)) as AudioSource;//audio source component
		cheroanimation = hero.GetComponent(typeof(Animation)) as Animation; //get hero animation component
		camanimation = cam.GetComponent(typeof(Animation)) as Animation; //get camera animation component
		joshrenderer = josh.GetComponent(typeof(Renderer)) as Renderer; //get josh renderer component
		
		mycam = cam.GetComponent(typeof(Camera)) as Camera; //get attached camera component
	}//Start
	
	public virtual IEnumerator OnTriggerEnter(Collider  o) //called when a collider enters the main collider
	{
		if(o.name.StartsWith("ob")) //if the obstacles are hit
		{
			// While slowshield is set, for example during goslow, touching an obstacle does
			// nothing.
			if(!RStatus.slowshield)
			{
				// The collider is turned off first so that other triggers touched in the same
				// moment cannot run this death code again.
				mycollider.enabled = false; //make it not hit again
				caudio.volume = 1; //make sound full volume
				caudio.PlayOneShot(achillescry); //play cry sound
				RStatus.playing = false; //stop game
					
				if(hero != null) //if hero from heros exists
					achillesdie(); //make achilles die
						
				if(o.name=="obanimated_trap3")
					((o.GetComponent(typeof(Animation)) as Animation)).Play("Up Down"); //make tap go up and down hitting achilles
			
				
			}//if not slowshield
		}//ob
		else if(o.name.StartsWith("enemy")) //if we collide with an enemy
		{
			if(!RStatus.slowshield)
			{
				// The attack check runs before the kill or die choice, so an enemy touched during
				// runattack1 or runattack2 dies and the hero lives.
				if((cheroanimation.IsPlaying("runattack1"))||(cheroanimation.IsPlaying("runattack2"))) //if we attack using a long range animation
				{
					caudio.PlayOneShot(sflesh); //play hit sound
					(o.GetComponent(typeof(Animation)) as Animation).Play("rDie"); //make it die
					animalmakeblood(o.transform); //make blood
					// Kills are read from PlayerPrefs and written back each time, so the count is
					// kept across runs and is not reset by this class.
					thiskill = PlayerPrefs.GetInt("kills", 0);
					PlayerPrefs.SetInt("kills", thiskill+1);
					killsgame.text = "KILLS:"+(thiskill+1);
				}//runattack1
				else //if we don't kill with attack animation
				{
					RStatus.playing = false; //stop game
					mycollider.enabled = false; //don't collide again
					achillesdie(); //make achilles die
					makeblood(); //make achilles bleed
				}//runattack2
				
				if((o.name=="enemyLion")||(o.name=="enemyCheetah")||(o.name=="enemySpartanKing")||(o.name=="enemyBear")) //if its a lion or solider
				{
					// RStatus.playing is false here if the hero was just killed above, so this
					// check decides between a growl after a kill and an attack sound after a
					// death.
					if(RStatus.playing) //if game playing
					{	
						// Random.Range with ints excludes the upper bound, so getrandom(0,10)
						// gives 0 to 9 and values 0 and 1 make this a 2 in 10 chance.
						if(getrandom(0,10)<2) //20% of slow down
						{
							StartCoroutine(goslow()); //slow down time	
							RStatus.slowmotionattack = true; //slow attack
							RStatus.slowshield = true; //make game invincible for a while
						}
						else if(PlayerPrefs.GetInt("kills")<=1) //get free slow
						{
							StartCoroutine(goslow()); //slow down time	
							RStatus.slowmotionattack = true; //slow attack
							RStatus.slowshield = true; //make game invincible for a while
						}
						if((o.name=="enemyLion")||(o.name=="enemyCheetah")) //if it's the lion not dead					
							lionSound(false); //play lion growling sound
						else if(o.name=="enemySpartanKing") //if it's the spartan king					
							soldierSound(false); //play solder growling sound
							
							
							
					}
					else //if game is not playing
					{
						if((o.name=="enemyLion")||(o.name=="enemyCheetah")) //if it's the lion not dead					
							lionSound(true); //play attacking sound
						else if(o.name=="enemySpartanKing") //if it's the spartan king					
							soldierSound(true); //play attacking sound
					}
	
				}//if its a lion or spartan
				
				
			}//!slowshield
			
		}//enemy
		else if(o.name.StartsWith("still_")) //if we collide with a trap
		{
			
			if((cheroanimation.IsPlaying("runattack1"))||(cheroanimation.IsPlaying("runattack2"))) //if we attack using a long range animation
			{
				
				caudio.PlayOneShot(sflesh);
				// goslowrun sets slowshield, so the hero cannot be killed by obstacles, enemies or
				// arrows for about 1.15 seconds after this kill.
				StartCoroutine(goslowrun());
				(o.GetComponent(typeof(Animation)) as Animation).Play("Die");
				animalmakeblood(o.transform); //make blood
				thiskill = PlayerPrefs.GetInt("kills", 0);
				PlayerPrefs.SetInt("kills", thiskill+1);
				killsgame.text = "KILLS:"+(thiskill+1);
				
			}//runattack1
			else //if we do not kill it
			{
				(o.GetComponent(typeof(Animation)) as Animation).Play("Attack");
				(o.GetComponent(typeof(Animation)) as Animation).PlayQueued("Eat");
				RStatus.playing = false; //game not playing
				mycollider.enabled = false; //don't collide again
				achillesdie(); //make achilles die
				makeblood(); //make achilles bleed
			}//runattack2
			
			
			
		}//still
		else if(o.name.StartsWith("fly"))//if arrow
		{
			// This if covers the whole attack check that follows, so when slowshield is on an
			// arrow neither counts as a kill nor hurts the hero.
			if(!RStatus.slowshield)
			if((cheroanimation.IsPlaying("runattack1"))||(cheroanimation.IsPlaying("runattack2"))) //if we attack using a long range animation
			{
				// A blocked arrow is not destroyed, unlike the arrow that kills the hero below.
				caudio.PlayOneShot(sarrowshield);
				thiskill = PlayerPrefs.GetInt("kills", 0);
				PlayerPrefs.SetInt("kills", thiskill+1);
				killsgame.text = "KILLS:"+(thiskill+1);
			}//runattack1
			else //if we do not kill it
			{
				RStatus.playing = false; //game not playing	
				Destroy(o.gameObject); //destroy arrow
				caudio.PlayOneShot(sarrowhit);
				mycollider.enabled = false; //don't collide again
				achillesdie(); //make achilles die
				makeblood(); //make achilles bleed
			}//runattack2
		
		}//if arrow
		else if(o.name.StartsWith("armour"))//if armour
		{
			// Armour names map to fixed counts from 1 to 8, and the count is set, not added, so
			// picking up a piece sets the displayed total to that piece's number.
			if(o.name=="armourChest")
			{
				chainsOn();
				chestOn();
				RStatus.armourcount=5;
				updateArmourstatus();
			}//chest
			else if(o.name=="armourAbs")
			{
				
				RStatus.armourcount=4;
				updateArmourstatus();
				chainsOn();
				absOn();
			}//abs
			else if(o.name=="armourHips")
			{
				
				RStatus.armourcount=3;
				updateArmourstatus();
				chainsOn();
				hipOn();
			}//hips
			else if(o.name=="armourShoes")
			{
				
				RStatus.armourcount=1;
				updateArmourstatus();
				chainsOn();
				shoesOn();
			}//shoes
			else if(o.name=="armourShoulder")
			{
				
				chainsOn();
				shoulderOn();
				RStatus.armourcount=6;
				updateArmourstatus();
			}//shoulder
			else if(o.name=="armourThigh")
			{
				
				RStatus.armourcount=2;
				updateArmourstatus();
				chainsOn();
				thighOn();
			}//thigh
			else if(o.name=="armourArm")
			{
				
				chainsOn();
				armOn();
				RStatus.armourcount=7;
				updateArmourstatus();
			}//arm
			else if(o.name=="armourForearm")
			{
				
				RStatus.armourcount=8;
				updateArmourstatus();
				chainsOn();
				forearmOn();
			}//forearm
		
			
			
			
			// The armour object is destroyed for any armour name, even one that matches no branch
			// above.
			RStatus.trophyon=false; //make it have another trophy
			Destroy(o.gameObject); //destroy armour
			
		}//armour
		else if(o.name=="exit") //if we are about to go to the water
		{
			// Time is slowed to 0.1 and gofastin3 brings it back after 0.2 scaled seconds, which
			// is about 2 seconds in real time.
			RStatus.running = false; //stop main game
			(cam.gameObject as GameObject).active = false; //stop running caemra
			(divecam.gameObject as GameObject).active = true; //start diving camera
			Time.timeScale = 0.1f; //slow down time a lot	
			StartCoroutine(gofastin3()); //start normal time shortly after
			// A 0.6 second move at timeScale 0.1 lasts longer in real time, and it stops if the
			// game ends before it finishes.
			StartCoroutine(MoveObject(player, player.transform.position, new Vector3(player.position.x,player.position.y,502), 0.6f)); //move instantly to 502 z axis above water
			(outer.GetComponent(typeof(Animation)) as Animation).Play("Routerdive"); //tilt outer high above
			// align checks RStatus.playing after each wait, so a death in the first 0.6 seconds
			// leaves the diving camera active.
			StartCoroutine(align()); //align outer to be in straight line with water normal			
		}//exit
		else if(o.name=="exit0") //if we are about to start diving
		{
			(armourtemplate.gameObject as GameObject).active = false; //hide armour
			Time.timeScale = 1; //go back normal time
			// dive plays first and fly is queued to blend in over 0.4 seconds once dive ends.
			cheroanimation.Play("dive"); //play dive animation where its usually faster because cheroanimation speed=1
			cheroanimation.CrossFadeQueued("fly",0.4f); //fade game to a new animation slowly mixing them
			(background.gameObject as GameObject).active = false; //hide background water image
			caudio.PlayOneShot(sdive1); //play beginning of diving sound effect
		}//exit0
		else if(o.name=="beforedive")//disable fog and waterfall effect to increase performance
		{
			RenderSettings.fog=false;
			(waterfall.gameObject as GameObject).active = true;
			(leaves.gameObject as GameObject).active = true; 
			// The waterfall is turned on here and hidewfin3 turns it off again after 13 scaled
			// seconds.
			StartCoroutine(hidewfin3());
			RStatus.makeob = false; //stop make makeobs on running
			RStatus.makesides = false; //stop makesides on running
			RStatus.makesides = false;
		}//beforediove
		else if(o.name.StartsWith("diveaccel")) //if we start to hit diveacceloramter sensors
		{
			RStatus.diveaccel = true; //start accelerometer sensors	
			RStatus.obstacleno = 0;		
			(wind.gameObject as GameObject).active = true; //activate wind
			wind.parent = outer; //put infront of camera
			wind.transform.localPosition = new Vector3(0,0,0); //to zero		
			tilttut.active=true;
			// The yield here makes OnTriggerEnter a coroutine; the tutorial stays visible for 3.5
			// scaled seconds.
			yield return new WaitForSeconds(3.5f);
			tilttut.active=false;
		}//diveaccel
		else if(o.name=="Impact0") //if we are close to impacting the water
		{
			caudio.PlayOneShot(sdive1); //play first diving sound
			// Time stays at 0.3 until the Impact trigger sets it back to 1.
			Time.timeScale = 0.3f; //slow down time a bit
			cheroanimation["swimdive"].speed=5; //make axchilles diving animation faster
			cheroanimation.Play("swimdive"); //play diveing animation
			RStatus.diveaccel = false; //stop accelerometer sensors
			int newpos=0;
			Vector3 itt = player.transform.position; //get container position
			// The hero is put at x 0 so the swim section starts in the middle after the side
			// movement stops.
			itt.x = newpos;//stop moving sided
			player.transform.position = itt; //make player stay in the middle
			wind.parent=null; //put out of cam
			wind.transform.position = new Vector3(0,0,0); //and to 0
			(wind.gameObject as GameObject).active = false; //not active
			accelerometer.first=false; //stop firt sensor getter
			RenderSettings.fog=true;
		}//Impact0
		else if(o.name=="Impact") //if we are close to impacting the water making the muinsterms stronger
		{ 	
			RStatus.diving = false; //betetr for diving accelrmeter
			// The sink takes 1 second to reach y -547.9; waterend later puts the player at -546.6.
			StartCoroutine(MoveObject(player, player.transform.position, new Vector3(player.position.x,-547.9f,player.position.z), 1)); //move infront and down
			RStatus.swimming = true; //modify sinking		
			RStatus.obstacleno = 0; //reset obstacleno
			cheroanimation.Play("swim"); //play swimming animation
			Time.timeScale = 1;	//go back normal time
			RStatus.watermakeob = true; //make obstacles
			// The outer container is tilted by the Routerdive animation, so its rotation is reset
			// here before swimming.
			outer.localRotation = Quaternion.Euler(0,0,0); //make outer back to normal on !=0 because of diving
			outer.localPosition = new Vector3(0,0,0.8f); //slowly fit in water
			camanimation.Play("Rcamswimstart"); //play bumpwater camera animation
			(waterfall.gameObject as GameObject).active = false; //hide waterfall
			(leaves.gameObject as GameObject).active = false; //hide leaves effect to increase performance		
			(armourtemplate.gameObject as GameObject).active = true; //show armour
			(splash.gameObject as GameObject).active = true; //show splash
			splash.parent = outer; //link splash to outer
			splash.transform.localPosition = new Vector3(0,0,0); //match with transform, outer's is 0,0,0
			swimtut.active=true;
			yield return new WaitForSeconds(3.5f);
			swimtut.active=false;
		}//Impact
		else if(o.name=="waterstart"){} //nothing to do at the start of the water
		else if(o.name=="waterend") //if we reached the surface of the water again
		{
			// The player is snapped straight to this height before the jump animation starts,
			// without a move.
			float a=-546.6f; 
			Vector3 b = player.transform.position;
			b.y=a;
			player.transform.position=b;
			cheroanimation.Play("edge jump up"); //play jumping out of the water animation
			cheroanimation.PlayQueued("run");//continue running
			RStatus.swimming = false; //stop swimming
			RStatus.running = true; //start running
			RStatus.groundrunning = true; //standard system of collision is activated
			splash.parent = null;
			splash.transform.position = new Vector3(0,0,0);
			(splash.gameObject as GameObject).active = false; //hide splash
		}//waterend
		else if(o.name=="bottommakeob")  //if the hero gets near the bottom of the water to start running making obstacles on the ground
		{
			RStatus.swimming = false; //stop swimming
			RStatus.running = true; //start running
			RStatus.groundmakeob = true; //make ground obastacles
		}//bottommakeob
		else if(o.name=="sideON") 
		{
			RStatus.makesides = true; 
		}//sideON
		else if(o.name.StartsWith("makeob"))
		{
			RStatus.makeob = true; 
		}//makeob
		else if(o.name.StartsWith("divemakeob"))
		{
			RStatus.divemakeob = true; 
		}//divemakeoob
		else if(o.name.StartsWith("diveexit"))
		{
			RStatus.divemakeob = false;
			RStatus.obstacleno = 0;
		}//diveexit
		else if(o.name.StartsWith("waterexit"))
		{
			RStatus.watermakeob = false; 
		}//wateroff
		else if(o.name.StartsWith("vally"))
		{
			// Setting the far clip plane to 400 is never undone in this class.
			mycam.farClipPlane=400; 
		}//vally
		else if(o.name.StartsWith("over"))
		{
			RStatus.groundmakeob = false; 
		}//over
		
	}//OnTriggerEnter
	
	public virtual void dive(){} //does nothing
	
	
	public virtual IEnumerator align() //align outer with water
	{ 
		// Diving sensors start 0.1 seconds in, and the camera switch follows 0.5 seconds later.
		yield return new WaitForSeconds(0.1f); //wait
		if(RStatus.playing) //if game still on
			RStatus.diving=true; //start diving sensors
		yield return new WaitForSeconds(0.5f); //wait
		if(RStatus.playing) //if game still on
		{
			caudio.PlayOneShot(sdive2);	//play second sound effect diving
			(cam.gameObject as GameObject).active = true; //show real cam
			camanimation.Play("Rcamdivestart"); //swing the camera horizontally
			(divecam.gameObject as GameObject).active = false; //hide diving cam... not cam because its back object which we dont want achilles to swing with cam
			// Time is set back to 1 here as well as by gofastin3, whichever happens first.
			Time.timeScale = 1; //go back normal time
			StartCoroutine(backgroundin1()); //show background in 1sec
		}//playing
	}//align

	public virtual IEnumerator gofastin3() //go back to normal time shortly after
	{
		yield return new WaitForSeconds(0.2f); //wait a bit		
		Time.timeScale = 1; //go back to normal time	
	}//gofast

	public virtual IEnumerator hidewfin3() //hide waterfall after some seconds
	{
		yield return new WaitForSeconds(13); //wait 13 secs		
		(waterfall.gameObject as GameObject).active = false; //hide fall infront	
	}//hidewin3

	public virtual IEnumerator backgroundin1() //show background after a sec
	{
		yield return new WaitForSeconds(1); //wait 1 sec		
		(background.gameObject as GameObject).active = true; //show background
	}//backgroudnin1
	
	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) //moves a transform to an endPos from startPos in time
	{
		var i = 0.0f; //default
		// Rate converts seconds into lerp progress per second: time 0.6 gives a rate of about
		// 1.67, so i reaches 1 after 0.6 scaled seconds.
		var rate= 1.0f/time; //calc distance
		// The loop also stops as soon as RStatus.playing goes false, so a death freezes any move
		// in progress where it is; with time 0.1 the rate is 10, so the move finishes in about a
		// tenth of a second of scaled time.
		while (i < 1.0f&&RStatus.playing)
		{
			// Time.deltaTime is scaled by Time.timeScale, so while time is slowed to 0.1 a move
			// lasts ten times longer in real time.
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}//while
	}//MoveObject
	
	public virtual void gameover(){} //does nothing

	public virtual void achillesdie() //make achilles die
	{
		cheroanimation.Play("dead B"); //play dead animation
		// Time is set back to 1 so a death during slow motion does not leave the game slowed.
		Time.timeScale = 1; //go back normal speed
		hidetutorials();
		wind.parent=null; //put out of cam
		wind.transform.position = new Vector3(0,0,0); //and to 0
		(wind.gameObject as GameObject).active = false; //not active
		// This stops the sensor reading in the accelerometer class in the same way Impact0 does.
		accelerometer.first=false; //stop firt sensor getter
		gamehit.active=true;
		// The kills shown are the saved total, which the kill branches above have already updated.
		kills.text="KILLS:"+PlayerPrefs.GetInt("kills", 0); //show kills
	}//achillesdie
	
	public virtual void makeblood() //make achilles bleed
	{			
		// The blood is placed at the hero's x and z with a fixed height of 0.4 and is parented to
		// player so it moves with the container.
		Transform bloodclone = Instantiate(blood, new Vector3(transform.position.x,0.4f,transform.position.z),Quaternion.Euler(0,270,0)); //make blood splash
		(bloodclone.gameObject as GameObject).active = true; //show it
		bloodclone.parent = player; //link it to the main container where diving and running
	}//makeblood
	
	public virtual void animalmakeblood(Transform o)
	{
		Vector3 pos = new Vector3();
		pos=o.position;
		// If the animal has a child named neck, the blood goes there; otherwise it goes to the
		// animal's own position.
		if(o.Find("neck")!=null)
			pos=o.Find("neck").position;
		Transform bloodclone = Instantiate(blood, new Vector3(0,0,0),Quaternion.Euler(0,270,0)); //make blood splash
		(bloodclone.gameObject as GameObject).active = true; //show it
		bloodclone.transform.position = pos; //place it at the animal
	}//animalmakeblood

	public virtual void x() //play dead animation
	{
		cheroanimation.Play("dead B"); //play dead animation
	}//x

	public virtual void chainsOn() //chains on render object
	{
		joshrenderer.material = chains; //show it
	}//chainsOn
	
	public virtual void chestOn() //chestOn
	{
		(chest.gameObject as GameObject).active = true; //show it
		(gchest.gameObject as GameObject).active = true; //show it
	}//chestOn
	
	public virtual void thighOn() //thighOn
	{
		(thigh.gameObject as GameObject).active = true; //show it
		(gthigh.gameObject as GameObject).active = true; //show it
	}//thighOn
	
	public virtual void hipOn() //hipOn
	{
		(hip.gameObject as GameObject).active = true; //show it
		(ghip.gameObject as GameObject).active = true; //show it
	}//hipOn
	
	public virtual void absOn() //absOn
	{
		(abs.gameObject as GameObject).active = true; //show it
		(gabs.gameObject as GameObject).active = true; //show it
	}//absOn

	public virtual void forearmOn() //forearmOn
	{
		(fa1.gameObject as GameObject).active = true; //show it
		(fa2.gameObject as GameObject).active = true; //show it
		(gfa.gameObject as GameObject).active = true; //show it
	}//forearmOn

	public virtual void armOn() //armOn
	{
		(a1.gameObject as GameObject).active = true; //show it
		(a2.gameObject as GameObject).active = true; //show it
		(ga.gameObject as GameObject).active = true; //show it
	}//armOn

	public virtual void shoesOn() //shoesOn
	{
		(shoe1.gameObject as GameObject).active = true; //show it
		(shoe2.gameObject as GameObject).active = true; //show it
		(gshoe.gameObject as GameObject).active = true; //show it
	}//shoesOn

	public virtual void shoulderOn() //shoulderOn
	{
		(shoulder1.gameObject as GameObject).active = true; //show it
		(shoulder2.gameObject as GameObject).active = true; //show it
		(gshoulder.gameObject as GameObject).active = true; //show it
	}//shoulderOn

	public virtual void updateArmourstatus() //update armour status text count
	{
		//send text to object
		armourstatus.text = string.Empty+RStatus.armourcount+"/8";
		caudio.PlayOneShot(sArmour); //play an armour sounde when its equipped
	}//updateArmourstatus
	
	//diving camera stuffs
	public virtual void resetcam() //revert back normal camera
	{
		cam.position = camNormal.position; //take to normal camera position
		cam.localRotation = camNormal.localRotation; //take noraml camera rotation
	}//resetcam
	
	public virtual void resetouter()//revert back outer
	{
		outer.position = outerNormal.position; //take to normal outer position
		outer.localRotation = outerNormal.localRotation; //take normal outer rotation
	}//resetouter
	
	public virtual void lionSound(bool status) //lionsound
	{
		if(status)
			caudio.PlayOneShot(slionattack); //on attacking
		else
			caudio.PlayOneShot(sliongrowl); //not attacking
	}//lionSound
	
	public virtual void soldierSound(bool status) //soldierSound
	{
		if(status)
			caudio.PlayOneShot(ssoldierattack); //on attacking
		else
			caudio.PlayOneShot(ssoldiergrowl); //not attacking
	}//soldierSound
	
	public virtual IEnumerator goslow() //lazy motion effect
	{
		// Each of the three camera steps lasts 0.1 scaled seconds at timeScale 0.1, so about 1
		// second of real time each.
		Time.timeScale = 0.1f; //slow time
		yield return new WaitForSeconds(0.1f); //wait a bit
		(cam.gameObject as GameObject).active = false; //turn off camera on achilles
		(cam1.gameObject as GameObject).active = true; //turn on another camera xz axis
		yield return new WaitForSeconds(0.1f); //wait a bit
		(cam1.gameObject as GameObject).active = false; //turn off
		(cam2.gameObject as GameObject).active = true;//turn on another camera rotating around the achilles
		yield return new WaitForSeconds(0.1f); //wait a bit
		(cam2.gameObject as GameObject).active = false; //turn off and revert back camera to achilles
		(cam.gameObject as GameObject).active = true;//turn on
		Time.timeScale = 1; //revert back time
		RStatus.slowmotionattack = false; //disable attacking in slow motion
		// slowshield stays on for 1 more second after normal time returns, so the hero is not
		// killed right after the slow motion.
		yield return new WaitForSeconds(1f); //wait a bit for another slow down
		RStatus.slowshield = false; //end slowshield
	}//goslow
	
	public virtual IEnumerator goslowrun() //lazy motion effect
	{
		// Setting both flags at the start protects the hero from the moment the trap dies.
		RStatus.slowmotionattack = true;
		RStatus.slowshield = true;
		Time.timeScale = 0.2f; //slow time
		yield return new WaitForSeconds(0.15f); //wait a bit
		Time.timeScale = 1f; //revert back time
		RStatus.slowmotionattack = false; //disable attacking in slow motion
		yield return new WaitForSeconds(1f); //wait a bit for another slow down
		RStatus.slowshield = false; //end slowshield
	}//goslowrun

	
	/// <summary>
	/// Upper bound b is excluded, as with int Random.Range.
	/// </summary>
	public virtual int getrandom(int a,int b)
	{
		return UnityEngine.Random.Range(a,b);
	}//random

	public virtual void hidetutorials()
	{
		countertut.active=false;
		movetut.active=false;
		jumptut.active=false;
		attacktut.active=false;
	}

}//main class
