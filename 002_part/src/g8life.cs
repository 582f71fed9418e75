/*
 * Keeps the hero's life and the level's reactions around it. Trigger contacts pick damage by
 * hazard name (fire, hellfire, thrown arrows and daggers), show blood, lower the static life
 * through drainlife and start checkdeath, while the arrow shield turns hits into a dodge. Update
 * also polls static flags set elsewhere: lifedrained redraws the bar and checks death, and the
 * startsup flags start twenty-second cooldown coroutines. The trial counter, bumped by the
 * g4killer trigger, makes cooldowns started before a reset ignore their end. Leaving wall, push
 * and water triggers swaps the button sets back to fighting.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class g8life : MonoBehaviour {
	/// <summary>
	/// Static and shared by every instance; Start sets it back to lifemax so a value from an
	/// earlier run does not carry over.
	/// </summary>
	public static float life;
	public  float lifemax;
	public  float lifeoffset;
	public  int damage;
	public  AudioClip sshield;
	public  AudioClip ssplash;
	public  AudioClip ssshield;
	public  AudioClip sflesh0;
	public  AudioClip sflesh;
	public  AudioClip sheal;
	public  AudioClip shit;
	public  AudioClip sdagger;
	public  AudioClip sdrawsword;
	public  Image lifebar;
	public RectTransform  powerbar;
	public         Transform goscreen;
	public        Transform victory;
	public        Transform fallen;
	public         Transform powerswitch;
	public             Text status;
	public static bool alive;
	public static bool lifedrained;
	public         Transform joystick;
	public  GameObject gamestuffs;
	public  Transform spatter;
	public  Transform spatter1;
	public  Transform spark;
	public  Transform spark1;
	public  Transform splash;
	public Transform mysplash;
	public  Transform superspark;
	public  Transform superspark1;
	public         Transform bloodyscreen;
	public  AudioClip sspike;
	public  AudioClip sblum;
			public    Transform cam;
			
			public    GameObject camover;
				public    Transform stufftohideondeath;
     
	public  AudioSource caudio;
	public  Animation canimation;
	public  Animation camanimation;
	public  Animation camoveranim;
	public  Animation shieldedtextanim;
	public Transform    shieldedtext;
	public GameObject   fightbuttons;
	public GameObject   wallbuttons;
	public GameObject   pushbuttons;
	public bool   nearwall;
	public bool   nearpush;
	 public    Transform wall;
	 public   Transform pushobject;
	 public   Transform achilles;
			  public Vector2 touchDeltaPosition;
		             public float   speed;
	public static bool moveright;
	public static bool moveleft;
	public static bool  achilleswalk;
	public GameObject heroendsword;
	  public Transform attack1inner;
	  public Transform attack2inner;
	  public Transform attack3inner;
		
		public GameObject glow1;
		public GameObject glow2;
		public GameObject glow3;
		
		public            Animator powerbar1anim;
		public            Animator powerbar2anim;
		public            Animator powerbar3anim;
		
		/// <summary>
		/// Counts superpower resets; each cooldown coroutine compares its captured copy with this
		/// to tell whether a reset happened meanwhile.
		/// </summary>
		public int trial;
		public int deathno;
		
		public  Transform swimpos;
		public  GameObject speaker;
		public  AudioSource speakersource;
		
		public  GameObject handsword;
		
		public  GameObject ship;
		public  GameObject shield;
		public  GameObject  cut;
		
		public  GameObject  messages;
		
		public  GameObject  villan;
		
		public  GameObject endcut;
		public  GameObject enddragon;
		
		
		
	public virtual void  Start (){
		mapclicks.ltl = 8;
		// Time scale is a global static, so it is set back to 1 here rather than relying on
		// whatever value it last had.
		Time.timeScale=1;
			speed = 0.04f;
				lifemax = 600 ;
				life = lifemax;
				
				damage = 20;
				
				// Static power and alive states are reset here because statics keep their values
				// across scene loads.
				StatesCS.superpower1 = 1;
				StatesCS.superpower2 = 1;
				StatesCS.superpower3 = 1;
				StatesCS.alive = true;
				
				alive =true;
				
				trial = 0;
				deathno = 0;

				StatesCS.sup1 = true;
				StatesCS.sup2 = true;
				StatesCS.sup3 = true;
				
				
				lifeoffset =  0.08f;
				
				lifedrained = false;
				
				caudio = (AudioSource)GetComponent(typeof(AudioSource));
				// speaker must be assigned; its audio source is stopped when the hero leaves the
				// water.
				speakersource = (AudioSource)speaker.GetComponent(typeof(AudioSource));
				canimation = (Animation)GetComponent(typeof(Animation));
				camanimation = (Animation)cam.GetComponent(typeof(Animation));
				shieldedtextanim = (Animation) shieldedtext.GetComponent("Animation");
				
				StatesCS.pushleft = true;
				StatesCS.pushright = true; 
				
				// With a ship assigned the level opens on the sinking clip, shows the gameplay
				// objects and removes the cut object.
				if (ship != null){
				((Animation)ship.GetComponent(typeof(Animation))).Play("shipsink");
				gamestuffs.gameObject.active = true;
				Destroy(cut);
				Debug.Log("Sink");
				}
				
				
	}
	
	public virtual void  Update (){
		
		// Runs whether or not the hero is alive, moving achilles forward one unit per second along
		// its own facing.
		if(achilleswalk) this.achilles.Translate( Vector3.forward* Time.deltaTime  *  1 );
	if(alive)
	{ 
		// This branch does not itself change life; it only redraws the bar from the current static
		// value, then checks death.
		if(lifedrained)
		 {
			 lifedrained = false;
			 Debug.Log("lifedrained");
					wooshblood();
			caudio.PlayOneShot(sspike);
 		    	  updatelife();
		          StartCoroutine ( checkdeath ());
		      }
		      
		    if(StatesCS.startsup1)
		     {
		    	// Clearing the request first starts one cooldown per request; the current trial is
		    	// captured so a later reset can void it.
		    	StatesCS.startsup1 = false;
		    	StartCoroutine(  sup1on(20,this.trial)); 	
		    	powerbar1anim.SetInteger("ivalue",1);
		    	Debug.Log("sup1");
		     }
		    if(StatesCS.startsup2)
		     {
		    	StatesCS.startsup2 = false;
		    	StartCoroutine(  sup2on(20,this.trial)); 
		    	powerbar2anim.SetInteger("ivalue",1);
		     }
		    if(StatesCS.startsup3)
		     {
		    	StatesCS.startsup3 = false;
		    	StartCoroutine(  sup3on(20,this.trial));
		    	powerbar3anim.SetInteger("ivalue",1);
		     }
	}
				
				
		
	}
		 
		 
		 
	public virtual void  OnTriggerEnter ( Collider o  ){
		
			// Fire respects the arrow shield: with the shield on, the else further down turns the
			// contact into a dodge instead of 160 damage.
			if(o.name=="fire" && alive)
			if(StatesCS.arrowshielded==false)
			 {
			    	caudio.PlayOneShot(shit);
			       damage = 160;  
			wooshblood();
					drainlife ();
			            StartCoroutine ( checkdeath ());
			            
			   }
			else 
			      arrowshieldhit();
		 
		         	else if(o.name=="hellfire" && alive)
			   {
			    	// Hellfire ignores the shield and costs 160 whenever the hero is alive; from
			    	// 600 life it takes four hits: 440, 280, 120, -40.
			    	caudio.PlayOneShot(shit);
			       damage = 160;  
			       wooshblood();
					drainlife ();
			            StartCoroutine ( checkdeath ());
			            
			   }
		         	
		else if(o.name.StartsWith("flyArrow")||o.name.StartsWith("flyDagger"))
		            {
		                // The return below runs even when the hero is dead, so arrows and daggers
		                // then do nothing.
		                if(alive)
						{
				            Debug.Log("arrowhit "+StatesCS.arrowshielded );
				           if(StatesCS.arrowshielded==false)
				           {
				             Debug.Log("flyArrow");
				             		caudio.PlayOneShot(shit);
				            	 // 210 per hit: 600 becomes 390, 180, then -30, so the third
				            	 // unshielded arrow kills.
				            	 damage = 210;
				            	wooshblood();
				            	 drainlife();
				            	StartCoroutine(checkdeath()); 
				            }
				            else
				            {
				            	// Range with ints excludes the maximum, so the deflected
				            	// projectile gets a yaw from 0 to 179 degrees.
				            	int randnum = Random.Range(0,180);
				            	Vector3 angle = o.transform.eulerAngles;
										angle.y=randnum;
										o.transform.eulerAngles =angle;
				            	 arrowshieldhit();
				            } 
				        }
				        	return;
				     }
				     
			
			       else if(o.name.Equals("potion")&& alive)
			       {
			               Debug.Log("potion");
			                // A potion restores full life.
			                life =lifemax;
			                updatelife ();
			   caudio.PlayOneShot(sheal);
			   // Deactivating the potion keeps it from triggering again.
			   o.gameObject.active = false;
			     }
		
			 
			 
			else if(o.name.Equals("g4killer") && alive)
			{
				Debug.Log("SUPERPOWERS RESET");
				// Bumping trial voids every pending cooldown started before this reset, since
				// those coroutines hold the old value.
				trial++;
				 powerbar1anim.SetInteger("ivalue",-1);
			     powerbar2anim.SetInteger("ivalue",-1);
			     powerbar3anim.SetInteger("ivalue",-1);
				 
				 
				// All three powers become usable again at once, with their buttons pulsing and
				// glows shown.
				StatesCS.sup1=true;
				StatesCS.sup2=true;
				StatesCS.sup3=true;

             ((Animation)attack1inner.GetComponent(typeof(Animation))).Play("buttonbeat");
             ((Animation)attack2inner.GetComponent(typeof(Animation))).Play("buttonbeat");
             ((Animation)attack3inner.GetComponent(typeof(Animation))).Play("buttonbeat");
             
             glow1.active = true;
             glow2.active = true;
             glow3.active = true;
			}
			
		

	}

                    
	/// <summary>
	/// Leaving wall or push colliders stores the collider's transform and swaps back to the fight
	/// buttons; leaving endl or endr sets g4life's move flags, not this class's own statics;
	/// leaving wc1 ends swimming, silences the speaker and removes the splash.
	/// </summary>
	public virtual void  OnTriggerExit ( Collider o  ){
		        if(o.name.Equals("wallcollider" ) && alive == true){
				  wall = 	o.transform;
					Debug.Log("wallcollider exit");
					fightbuttons.active = true;
					wallbuttons.active = false;
				
					nearwall = false;
		        }
		        else if(o.name.Equals("pushcollider" ) && alive == true){
				  	pushobject = 	o.transform;
					Debug.Log("pushcollider exit");
					fightbuttons.active = true;
					pushbuttons.active = false;
				
					nearpush = false;
		        }
			else	if(o.name.Equals("endl")  && alive == true ) 
		        		g4life.moveleft = true;
		        	else if(o.name.Equals("endr")  && alive == true ) 
		        		g4life.moveright = true;
		        		
		        		
		        	else if(o.name.Equals("wc1"  )&& alive == true){
		        			
		        			StatesCS.swiming = false;
		        			Debug.Log("water exit");
		        			speakersource.Stop();
		        			fightbuttons.active = true;
							
							// splashoff needs a splash from splashon that still exists, since it
							// destroys mysplash.
							splashoff();
		        		}
		        			            
		        		            }
		    
	public virtual void  drainlife (){
			
		        	        // Every damage value set in this file is at least 20, so each of these
		        	        // hits flashes the bloody screen for 0.2 seconds.
		        	        if(damage>=20)
		        	        {
		        	        	this.bloodyscreen.gameObject.active = true;
					StartCoroutine( hidebloodyscreen());
					  }
					            life -= this.damage;
					            updatelife ();
		    }
		    
		    
		    
		  public virtual void  updatelife (){
		  
		              // Fill is remaining over maximum: 390 of 600 gives 0.65.
		              lifebar.fillAmount = (float)(life/lifemax) ;
		          
		     }
		    
		          public virtual IEnumerator  checkdeath (){
		          
		    // Death needs life at zero or below; the alive check keeps it from running twice.
		    if (life>0  || alive==false){
		    } 
		    else 
		  {
		        // Both the shared StatesCS flag and this class's static are cleared; game1enemy
		        // reads StatesCS.alive to freeze instead of vanishing.
		        StatesCS.alive = false;   
		        alive = false;
		  
				canimation.Play("dead B");
		   Debug.Log("die animation");
		   // Slow motion for the death clip; WaitForSeconds uses scaled time, so the one-second
		   // wait lasts about five real seconds.
		   Time.timeScale = 0.2f;
		        camanimation.Play("camdead");
		        stufftohideondeath.gameObject.active = false;
				deathno++;
				messages.active = false;
				
		        yield return new WaitForSeconds (1); 
		    
		    	Time.timeScale=1;
		        goscreen.gameObject.active=true;
				victory.gameObject.active =false;
				fallen.gameObject.active=true;
		    status.text="FALLEN";
		  
			  joystick.gameObject.active = false;	
		  	}
		  	
		  	}
		
		public virtual void  shieldhit (){
		   
		        caudio.PlayOneShot(sshield );
		        
		         // Spawned at a world point, then parented and repositioned so the spark sits 1.3
		         // units above the hero, turned 90 degrees on z.
		         spark1 = (Transform)Instantiate(spark, new Vector3 (0,1,0),
						Quaternion.identity);
		   spark1.gameObject.active = true;
		   		spark1.parent = this.transform;
					spark1.localPosition = new Vector3 (0,1.3f,0);
					spark1.localRotation = Quaternion.Euler(0,0,90f);
		}
		
		
		
		public virtual void  splashon (){
		 
		   // Each call spawns a new splash and overwrites mysplash, so splashoff destroys only the
		   // latest one.
		   mysplash = (Transform)Instantiate(this.splash, new Vector3 (0,0,0),
						Quaternion.identity);
		
		   
		   mysplash.parent = this.transform;
		  
		   mysplash.localPosition = new Vector3 (0,0.45f,-0.2f);
				 Quaternion splashrotation = mysplash.localRotation;
				 splashrotation.y  = 0;
				 mysplash.localRotation = splashrotation;
					
		      mysplash.gameObject.active = true;
		}
		
		public virtual void  splashoff (){
		        Destroy(mysplash.gameObject);
		}
		
		
		public virtual void  supershieldhit (){
		   
		 caudio.PlayOneShot(ssshield );
		   superspark1 = (Transform)Instantiate(superspark, new Vector3 (0,1,0),
						Quaternion.identity);
		   superspark1.gameObject.active = true;
		   superspark1.parent = this.transform;
					superspark1.localPosition = new Vector3 (0,1.3f,0);
					superspark1.localRotation = Quaternion.Euler(0,0,90f);
		  
		     shieldedtextanim.Play("shielded");
		 
		}
				
				/// <summary>
				/// Ends the flash that drainlife starts; each damaging hit starts its own timer.
				/// </summary>
				public virtual IEnumerator  hidebloodyscreen (){

		
		 yield return new WaitForSeconds (0.2f);
		   this.bloodyscreen.gameObject.active = false;
		   
		   }
		   	public virtual void  wooshblood (){
		 // Spatter is spawned, then parented one unit above the hero's origin, unrotated relative
		 // to him.
		 spatter1 = (Transform)Instantiate(spatter, new Vector3 (0,0,0),
						Quaternion.identity);
		    spatter1.gameObject.active = true;
		    spatter1.parent = this.transform;
			spatter1.localPosition = new Vector3 (0,1,0);
			spatter1.localRotation = Quaternion.Euler(0,0,0);
			   
		
		 
		 }
		   			
		public virtual IEnumerator sup1on ( int delay,  int trial1  ){
				yield return new WaitForSeconds (delay);
				// A mismatch means g4killer reset the powers since this cooldown began: trial 0
				// captured, a reset at 5 s makes trial 1, so at 20 s nothing happens.
				if(trial1==this.trial)
				{
		        StatesCS.sup1=true;
				        ((Animation)attack3inner.GetComponent(typeof(Animation))).Play("buttonbeat");
				        glow3.active=true;
				        powerbar1anim.SetInteger("ivalue",-1);
				         Debug.Log("OH CRAP");

		       }
		        
		}
		
		public virtual IEnumerator sup2on ( int delay, int trial1  ){
				yield return new WaitForSeconds (delay);
				if(trial1==this.trial)
				{
		        StatesCS.sup2=true;
				        ((Animation)attack2inner.GetComponent(typeof(Animation))).Play("buttonbeat");
				        glow2.active=true;
				        powerbar2anim.SetInteger("ivalue",-1);
				        
				}
		}
		public virtual IEnumerator sup3on ( int delay, int trial1  ){
		yield return new WaitForSeconds (delay);
		if(trial1==this.trial)
				{
		        StatesCS.sup3=true;
				        ((Animation)attack1inner.GetComponent(typeof(Animation))).Play("buttonbeat");
				       glow1.active=true;
				       powerbar3anim.SetInteger("ivalue",-1);
				}
		}
		public virtual void	handswordon (){
			handsword.active = true;
		}
		public virtual void	handshieldon (){
		 shield.active = true;
		}

		/// <summary>
		/// On shield contact it shows the super spark and shielded text, then plays a dodge that
		/// queues back to the ready B stance.
		/// </summary>
		public virtual void arrowshieldhit ()
		{
			supershieldhit();
		canimation.Play("dodge");
		  canimation.PlayQueued("ready B");
		}
		
		
		public virtual void shootarrow()
		{
	
		}
		
		public virtual void   Main (){
		}
}
