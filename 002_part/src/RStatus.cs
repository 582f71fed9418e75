/*
 * Holds the run's shared state as static flags and speeds, and switches between the home menu and
 * a run. Start puts the object at startpos, caches the camera, animation and renderer used later,
 * and reads the saved tutorial and kill values. Each frame, Update either waits on the home screen
 * for a new single touch to begin a run, or moves the object by the speed that matches running,
 * diving or swimming. Whenever the static backhomeswitch flag is raised, Update tears the run down
 * and restores the menu, cameras, effects and armour.
 */
using UnityEngine;
[System.Serializable]
public class RStatus : MonoBehaviour {
	public Transform startpos;
	 [System.NonSerialized]
	 public static bool playing;
	 [System.NonSerialized]
	 public static bool diving;
	 [System.NonSerialized]
	 public static bool swimming;
	 [System.NonSerialized]
	 public static bool running;
	 [System.NonSerialized]
	 public static bool groundrunning;
	 [System.NonSerialized]
	 public static bool ob;
	 [System.NonSerialized]
	 public static bool makeob;
	 [System.NonSerialized]
	 public static bool groundmakeob;
	 [System.NonSerialized]
	 public static bool divemakeob;
	 [System.NonSerialized]
	 public static bool watermakeob;
	 [System.NonSerialized]
	 public static bool archerer;
	 [System.NonSerialized]
	 public static bool diveaccel;
	 [System.NonSerialized]
	 public static bool home;
	 [System.NonSerialized]
	 public static bool backhomeswitch;
	 [System.NonSerialized]
	 public static int trophies;
	 [System.NonSerialized]
	 public static bool trophyon;
	 [System.NonSerialized]
	 public static bool slowmotionattack;
	 [System.NonSerialized]
	 public static bool slowshield;
	 [System.NonSerialized]
	 public static bool makesides;
	 [System.NonSerialized]
	 public static bool showtutorial;
	 [System.NonSerialized]
	 public static bool swipeupstandby;
	 [System.NonSerialized]
	 public static bool swipedownstandby;
	 [System.NonSerialized]
	 public static bool swipesidestandby;
	 [System.NonSerialized]
	 public static bool tutorialstandby;
	public GameObject startermakeob;
	public GameObject tutorialob;
	public GameObject tutorialcollider;
	public Transform gameSpeaker;
	public Transform bSpeaker;
	public Transform waterfall;
	public Transform wind;
	public Transform splash;
	public Transform leaves;
	 [System.NonSerialized]
	 public static float speed;
	 [System.NonSerialized]
	 public static float speedbackup;
	 /// <summary>
	 /// Dive speed 28 and swim speed 9 are set only in Start, not in initialize, so any change made
	 /// during a run carries into the next one.
	 /// </summary>
	 [System.NonSerialized]
	 public static int divespeed;
	 [System.NonSerialized]
	 public static float swimspeed;
	public Transform hero;
	public Transform herocollider;
	public Transform outer;
	public Transform outersample;
	public Transform killer;
	public Transform startcam;
	public Transform gamecam;
	public Transform gamecamSample;
	public Camera mycam;
	 [System.NonSerialized]
	 public static int obstacleno;
	 [System.NonSerialized]
	 public static int armourcount;
	public Transform shoulder1;
	public Transform shoulder2;
	public Transform hip;
	public Transform thigh;
	public Transform fa1;
	public Transform fa2;
	public Transform a1;
	public Transform a2;
	public Transform chest;
	public Transform abs;
	public Transform gshoe;
	public Transform gshoulder;
	public Transform ghip;
	public Transform gthigh;
	public Transform gfa;
	public Transform ga;
	public Transform gchest;
	public Transform gabs;
	public TextMesh gstatus;
	public Transform josh;
	public Material skin;
	public Transform armourtemplate;
	public Animation cheroanimation;
	public Renderer cjoshrenderer;
	public Transform goscreen;
	public GameObject gamehit;
	public GameObject menu;
	public GameObject game;
	public GameObject countertut;
	public GameObject attacktut;
	public GameObject jumptut;
	public GameObject movetut;
	public GameObject tilttut;
	public GameObject swimtut;
	public GameObject divecam1;
	public GameObject divecam2;
	public UnityEngine.UI.Text killsgame;
	
 /// <summary>
 /// Resets the per-run values. It is called from Start and again at every run start, so speed
 /// returns to 7 and trophies to 0 even after a run changed them.
 /// </summary>
 public void initialize()
	{
		speedbackup=7;
		speed=speedbackup;
		trophies=0;
	}
	 public void Start()
		{
			transform.position=startpos.position;
			Time.timeScale=1;
			// mycam has to be fetched before startswitchcam, because that method sets this
			// camera's far clip plane to 60.
			mycam=(Camera)gamecam.GetComponent(typeof(UnityEngine.Camera));
			Screen.orientation=ScreenOrientation.Portrait;
			// -1 is SleepTimeout.NeverSleep, which keeps the screen from dimming.
			Screen.sleepTimeout=-1;
			startswitchcam();
			initialize();
			armourcount=0;
			makeob=false;
			home=true;
		playing=false;
		ob=true;
		divespeed=28;
		swimspeed=9;
		killsgame.text="KILLS:"+PlayerPrefs.GetInt ("kills", 0);
		// A tutorial value of 0 (never saved) or 1 means the tutorial is unfinished, so 1 is
		// stored and the tutorial is shown. Rgesturedetection.tutorialover stores 2, and any value
		// other than 0 or 1 skips the tutorial.
		if(PlayerPrefs.GetInt("tutorial",0)==0||PlayerPrefs.GetInt("tutorial",0)==1)
		{
			PlayerPrefs.SetInt("tutorial",1);
			showtutorial=true;
		}
		else
		{
			showtutorial=false;
		}
		cheroanimation=(Animation)hero.GetComponent(typeof(Animation));
		cjoshrenderer=(Renderer)josh.GetComponent(typeof(Renderer));
		}
	 public void Update () {
		// The start-touch check only runs while not playing, and the movement branch is its else,
		// so the two never run in the same frame.
		if(!playing)
		{
		if(home)
		{
			// Exactly one finger starts a run, and only in the Began phase, so multi-touch and a
			// held finger do nothing.
			if(Input.touchCount==1)
			{
			
				if(Input.GetTouch(0).phase==TouchPhase.Began)
				{
				playing=true;
				initialize();
				home=false;
				gameSpeaker.gameObject.active=true;
				bSpeaker.gameObject.active=false;
				menu.active=false;
				game.active=true;
				killer.gameObject.active=false;
				armourtemplate.gameObject.active=true;
				((Collider)herocollider.GetComponent(typeof(Collider))).enabled=true;
				running=true;
				groundrunning=false;
				startrun();
				runswitchcam();
				// With the tutorial on, the tutorial obstacle and its collider replace the normal
				// obstacle starter, and the tutorialon flags and counter are reset.
				if(showtutorial==true)
				{
					startermakeob.active=false;
					tutorialob.active=true;
					tutorialcollider.active=true;
					tutorialon.attackt=true;
					tutorialon.countert=true;
					tutorialon.jumpt=true;
					tutorialon.movet=true;
					tutorialon.counter=0;
				}
				else
				{
					tutorialob.active=false;
					tutorialcollider.active=false;
					startermakeob.active=true;
				}
				}

				
				}
			}
		}
		else
		{
			if(playing)
			{
				// Only the first true state moves the object. At 60 frames per second, running
				// moves 7/60 ≈ 0.12 units forward a frame, diving 28/60 ≈ 0.47 down, and swimming
				// 9/60 = 0.15 forward.
				if(running)
				{
					transform.Translate(Vector3.forward*Time.deltaTime*speed);
				}
				else if(diving)
				{
					transform.Translate(Vector3.down*Time.deltaTime*divespeed);
				}
				else if(swimming)
				{
					transform.Translate(Vector3.forward*Time.deltaTime*swimspeed);
				}
			}
		}
				// This check runs every frame whether or not a run is playing. The flag is cleared
				// inside the block, so one request causes exactly one reset, and the kill text is
				// re-read from PlayerPrefs.
				if(backhomeswitch==true)
				{
				turnofftutorials();
				killsgame.text="KILLS:"+PlayerPrefs.GetInt ("kills", 0);
				gameSpeaker.gameObject.active=false;
				bSpeaker.gameObject.active=true;
				menu.active=true;
				game.active=false;
				RenderSettings.fog=true;
				gstatus.text="0/8";
				killer.gameObject.active=true;
				backhomeswitch=false;
				backcamreset();
				startswitchcam();
				home=true;
				playing=false;
				diving=false;
				swimming=false;
				running=false;
				groundrunning=false;
				archerer=false;
				returnhome();
				makeob=false;
				groundmakeob=false;
				divemakeob=false;
				watermakeob=false;
				armourtemplate.gameObject.active=false;
				slowmotionattack=false;
				Time.timeScale=1;
				accelerometer.first=false;
				goscreen.gameObject.active=false;
				gamehit.active=false;
				}

	}
	 public void startrun()
		{
			cheroanimation.Play("run");

		}

	 /// <summary>
	 /// Shows the start camera and hides the game camera. mycam is the game camera's Camera, so its
	 /// far clip plane is set even while it is hidden.
	 /// </summary>
	 public void startswitchcam()
		{
			startcam.gameObject.active=true;
			mycam.farClipPlane=60;
			
			gamecam.gameObject.active=false;
		}

	 public void runswitchcam()
		{
			startcam.gameObject.active=false;
			gamecam.gameObject.active=true;

		}

	 public void returnhome()
		{
			divecam1.active=false;
			startswitchcam();
			((Animation)gamecam.GetComponent(typeof(Animation))).Stop();
			cheroanimation.Play("idle B");
			diveaccel=false;
			transform.position=startpos.position;
			((Animation)outer.GetComponent(typeof(Animation))).Stop();
			outer.localPosition=new Vector3(0,0,0);
			outer.localRotation=outersample.localRotation;
			waterfall.gameObject.active=false;
			leaves.gameObject.active=false;
			// splash and wind are unparented before being moved to the world origin and hidden, so
			// later moves of their former parent no longer carry them.
			splash.parent=null;
			splash.transform.position=new Vector3(0,0,0);
			splash.gameObject.active=false;
			wind.parent=null;
			wind.transform.position=new Vector3(0,0,0);
			wind.gameObject.active=false;
			armourdown1();
			armourdown2();

		}

	 public void backcamreset()
		{
			gamecam.localPosition=gamecamSample.localPosition;
			gamecam.localRotation=gamecamSample.localRotation;

		}

	 /// <summary>
	 /// Both armour reset methods zero armourcount and restore the skin material, so calling them
	 /// in either order leaves the same state.
	 /// </summary>
	 public void armourdown1()
		{
			armourcount=0;
			chainsOff();
			shoulder1.gameObject.active=false;
			shoulder2.gameObject.active=false;
			hip.gameObject.active=false;
			thigh.gameObject.active=false;
			fa1.gameObject.active=false;
			fa2.gameObject.active=false;
			a1.gameObject.active=false;
			a2.gameObject.active=false;
			chest.gameObject.active=false;
			abs.gameObject.active=false;
			
		}
	
	 public void armourdown2()
		{
			armourcount=0;
			chainsOff();
			gshoe.gameObject.active=false;
			gthigh.gameObject.active=false;
			ghip.gameObject.active=false;
			gshoulder.gameObject.active=false;
			gfa.gameObject.active=false;
			ga.gameObject.active=false;
			gchest.gameObject.active=false;
			gabs.gameObject.active=false;
			
		}
	
  /// <summary>
  /// Relies on cjoshrenderer having been cached in Start.
  /// </summary>
  public void chainsOff()
  {
  cjoshrenderer.material=skin;
  }
  
  /// <summary>
  /// Hides every tutorial prompt and clears the four standby flags that Rgesturedetection checks
  /// before allowing each swipe.
  /// </summary>
  public void turnofftutorials()
  {
		 countertut.active=false;
		 attacktut.active=false; 
		 jumptut.active=false;
		 movetut.active=false;
		 tilttut.active=false;
		 swimtut.active=false;
		 swipeupstandby=false;
		 swipedownstandby=false;
		 swipesidestandby=false;
		 tutorialstandby=false;
  }
}
