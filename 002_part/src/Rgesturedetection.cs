/*
 * Turns the first touch into one swipe gesture per touch while a run is playing and not diving: up
 * jumps, down attacks, and left or right slides the object 1.5 units. Began records the start
 * point and time and clears the per-touch flags. Each Moved frame compares the finger against the
 * start, and once it has travelled past minSwipeDistance inside a direction's comfort zone, fires
 * that gesture and sets invalid so nothing else fires until the next touch. During the tutorial,
 * the RStatus standby flags block other gestures, and the matching handle method hides the prompt
 * and clears the flag.
 */
using UnityEngine;
using System.Collections; 
[System.Serializable]
public class Rgesturedetection : MonoBehaviour {
	public float startTime;
	public Vector2 startPos;
	public Vector3 pointA;
	 public float speed = 1.0f;

	 public float maxSwipeTime = 20000;
	 /// <summary>
	 /// Start overwrites these defaults with 50 for the vertical zone and 250 for the horizontal
	 /// zone.
	 /// </summary>
	 public float comfortZoneVerticalSwipe=350;
	 public float comfortZoneHorizontalSwipe=350;
	public float minSwipeDist;
	public float minSwipeTime;
	public float minSwipeDistance;
	public bool couldBeSwipe;
	public bool moving;
	public bool invalid;
	 [System.NonSerialized]
	 public static bool jumping;
	 [System.NonSerialized]
	 public static bool hitting;
	 public float swipedistance=4;
	 public float mynormalheight=10;
	public float previousHeight;
	public Transform achilles;
	public AudioClip attackSound;
	public AudioClip jumpSound;
	public int jumplength;
	public int attacklength;
	public int attackheight;
	public bool first;
	public Transform achillesoutter;
	public Transform camback;
	public Transform outer;
	public int arrackrand;
	public Animation achillesanimation;
	public Animation cambackanimation;
	public Animation outeranimation;
	public AudioSource caudio;
	public GameObject countertut;
	public GameObject attacktut;
	 public GameObject jumptut;
	public GameObject movetut;
	 /// <summary>
	 /// Starts a 0.1 s slide of 1.5 units along x: right when right converts to true, left
	 /// otherwise. While RStatus.diving is set, it also plays the matching dive animation on outer.
	 /// </summary>
	 public void updateSwipe(object right)
	{
	if(System.Convert.ToBoolean(right))
	{
	StartCoroutine(MoveObject(transform, new Vector3(transform.position.x, transform.position.y, transform.position.z),new Vector3((transform.position.x + 1.5f),transform.position.y,transform.position.z), 0.1f));
	if(RStatus.diving==true)
	{
		outeranimation.Play("diveright");
	}
	}
	else
	{
	StartCoroutine(MoveObject(transform, new Vector3(transform.position.x, transform.position.y, transform.position.z),new Vector3((transform.position.x - 1.5f),transform.position.y,transform.position.z), 0.1f));
	if(RStatus.diving==true)
	{
	outeranimation.Play("diveleft");
	}
	}
	}
	
	 /// <summary>
	 /// Same linear move as MoveObject.
	 /// </summary>
	 public IEnumerator jumpObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i=0.0f;
		float rate=1.0f/time;
		while(i<1.0f)
		{
			i+=Time.deltaTime*rate;
			thisTransform.position=Vector3.Lerp(startPos,endPos,i);
			yield return null;
		}
	}	
	/// <summary>
	/// Moves thisTransform from startPos to endPos over time seconds. i grows by deltaTime/time
	/// each frame, so with time 0.1 at 60 fps the move takes about 6 frames, and Vector3.Lerp
	/// clamps an i above 1 so the last step lands exactly on endPos.
	/// </summary>
	public IEnumerator MoveObject (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) 
	{
		float i = 0.0f;
		float rate = 1.0f/time;
		while(i < 1.0f)
		{
		    i += Time.deltaTime * rate;
		    thisTransform.position = Vector3.Lerp(startPos, endPos, i);
		    yield return null;
		}
	}	

	public void Start () {
		Main();
		jumplength=6;
		arrackrand=1;
		attacklength=3;
		attackheight=0;
		comfortZoneVerticalSwipe=50;
		comfortZoneHorizontalSwipe=250;	
		achillesanimation=(Animation)(this.achilles.GetComponent("Animation"));
		
		
		cambackanimation=(Animation)(camback.GetComponent("Animation"));
		outeranimation=(Animation)(outer.GetComponent("Animation"));
		caudio=(AudioSource)(this.GetComponent("AudioSource"));
	}
	
	public void Update () {
		//Check if the game is running
	if(RStatus.playing==true)
	{
// Check if there is an input on the screen.
if(Input.touchCount>0 && RStatus.diving==false )
{
// fetch the input through an accessor
var touch = Input.touches[0];

// Check on the phase of the input. This could be began, moved and ended which is neccessary for a swipe.
switch (touch.phase)
{
		 
		// This is executed when the phase has began, that is when the finger touched the screen
        case TouchPhase.Began:
		first=true;
		moving=false;
		invalid=false;
        startPos = touch.position;      //Records the initial touch position 
        startTime = Time.time;  // Records the time that the touch occured
        break;
               
        case TouchPhase.Moved:
		var touchTime = Time.time - startTime;  // Checks the time thats passed since the initial touch started
		var touchDist = (touch.position - startPos).magnitude;  // Checks how far the finger has moved from the initial touch

        // define a new 2 element vector to hold the values for touchpoint A
        var pointA= touch.position;
		
        // Check for upward swipe. Make sure the vertical touch goes in a realistic direction.
    	if( (Mathf.Abs(touch.position.x-startPos.x) < comfortZoneVerticalSwipe) && (touchDist > minSwipeDistance ))
    	{
    		if(Mathf.Sign (touch.position.y-startPos.y)>0)
    		{
    			if(invalid==false)
    			{
    				// invalid is set even if the jump is then refused, so a blocked swipe still
    				// uses up this touch.
    				invalid=true;
    				first=false;
    				// A new jump is refused while the jump clip is still playing, unless the
    				// tutorial is waiting for this swipe.
    				if((achillesanimation.IsPlaying("jump")==false)||RStatus.swipeupstandby==true)
    				{
    					if((RStatus.slowmotionattack==false && moving==false)&&RStatus.swipedownstandby==false &&RStatus.swipesidestandby==false&& RStatus.diving==false &&RStatus.swimming==false)
    						{
    							if(RStatus.swipeupstandby==true)
    							{
    									handleswipeup();
    							}
    							caudio.PlayOneShot(jumpSound);
    							moving=true;
    							cambackanimation.Stop();
    							achillesanimation.Stop();
    							// 0.9 slows the jump clip slightly, and run is queued to fade back
    							// in over 0.1 s when the jump ends.
    							achillesanimation["jump"].speed=0.9f;
    							achillesanimation.Play("jump");
    							achillesanimation.CrossFadeQueued("run",0.1f);
    						}
    				}
    			}
    		}
    	}
    	
    	 if( (Mathf.Abs(touch.position.x-startPos.x) < comfortZoneVerticalSwipe) && (touchDist > minSwipeDistance))
    	 {
    		if(Mathf.Sign (touch.position.y-startPos.y)<0)
    		{
    				if(invalid==false)
    				{
    					invalid=true;
    					// Down swipe: refused while either attack clip plays, unless the tutorial
    					// waits for it. Finishing the tutorial attack with archerer set stores
    					// tutorial 2, so later launches skip the tutorial.
    					if(((achillesanimation.IsPlaying("runattack1")==false)&&(achillesanimation.IsPlaying("runattack2")==false))||RStatus.swipedownstandby==true)
    					{
    						if((RStatus.slowmotionattack==false && moving==false)&&RStatus.swipeupstandby==false && RStatus.swipesidestandby==false&& RStatus.diving==false&& RStatus.swimming==false)
    						{
    							if(RStatus.swipedownstandby==true)
    							{
    								handleswipedown();
    								if(RStatus.archerer==true)
    								{
    									tutorialover();
    								}
    							}
    							//attack animation
    							 caudio.PlayOneShot(attackSound);
    							moving=true;
    							cambackanimation.Stop();
    							achillesanimation.Stop();
    							arrackrand=getrandom(1,3);
    							arrackrand=1;
    							// The clip name is built from arrackrand, so 1 plays runattack1.
    							achillesanimation.Play(("runattack"+arrackrand));
    							achillesanimation.CrossFadeQueued("run",0.1f);
    							}
    					}
    				}
    		}
    	}
    	
    	
    	 // Horizontal swipes allow 250 of vertical drift. Up and down are tested first and set
    	 // invalid, so a diagonal that passes both tests counts as vertical.
    	 if( (Mathf.Abs(touch.position.y-startPos.y) < comfortZoneHorizontalSwipe) && (touchDist > minSwipeDistance))
    	 {
    		if(Mathf.Sign (touch.position.x-startPos.x)<0)
    		{
    				
    				if(invalid==false)
    				{
    				// Left moves are allowed only while x is above -1.5, so from x 0 one left
    				// swipe reaches -1.5 and a second is ignored; the right branch mirrors this at
    				// 1.5.
    				if(transform.position.x>-1.5f)
    				{
    					invalid=true;
    							if((RStatus.slowmotionattack==false && moving==false)&&RStatus.swipedownstandby==false &&RStatus.swipeupstandby==false)
    							{
    								if(RStatus.swipesidestandby==true)
    								{
    									handleswipemove();
    								}
    								first=false;
    								moving=true;
    								updateSwipe(false);
    							}
    					
    				}
    				}
    		}
    	}
    	
    	
    	 if( (Mathf.Abs(touch.position.y-startPos.y) < comfortZoneHorizontalSwipe) && (touchDist > minSwipeDistance))
    	 {
    		if(Mathf.Sign (touch.position.x-startPos.x)>0)
    		{
    				
    				if(invalid==false)
    				{
    				if(transform.position.x<1.5f)
    				{
    					invalid=true;
    							if((RStatus.slowmotionattack==false && moving==false) &&RStatus.swipedownstandby==false &&RStatus.swipeupstandby==false)
    							{
    								if(RStatus.swipesidestandby==true)
    								{
    									handleswipemove();
    								}
    									first=false;
    								moving=true;
    								updateSwipe(true);
    							}
    					
    				}
    				}
    		}
    	}
    	break;
        }
}
		// Recorded every frame while playing, after the gesture handling.
		previousHeight = transform.position.y;
}
	}
	 /// <summary>
	 /// Random.Range with ints excludes b, so getrandom(1,3) returns 1 or 2.
	 /// </summary>
	 public int getrandom(int a, int b)
	{
	return Random.Range(a,b);
	}

	 /// <summary>
	 /// Each handle method hides its tutorial prompt, clears its standby flag and sets timeScale
	 /// back to 1.
	 /// </summary>
	 public void handleswipeup()
	{	
		jumptut.active=false;
	RStatus.swipeupstandby=false;
	Time.timeScale=1;
	}

	 public void handleswipedown()
	{
		countertut .active=false;
		 attacktut.active=false;
		RStatus.swipedownstandby=false;
	Time.timeScale=1;
	}

	 public void handleswipemove()
	{
		movetut.active=false;
		RStatus.swipesidestandby=false;
	Time.timeScale=1;
	}

	 /// <summary>
	 /// Value 2 makes RStatus.Start skip the tutorial on later launches.
	 /// </summary>
	 public void tutorialover()
	{
		PlayerPrefs.SetInt("tutorial",2);
	}

	/// <summary>
	/// Sets the 50-pixel swipe thresholds; Start calls this before any touch is read.
	/// </summary>
	public void Main()
	{
		minSwipeDist=50;
		minSwipeTime=0;
		minSwipeDistance=50;
	}
	
}
