/*
 * Plays the opening intro. On the first launch Start calls go directly; otherwise the start screen
 * stays up until go or skip runs, and skip loads the loading scene. go plays a sound, starts the
 * camera and door animations and the music, shows the army and signal objects, then hands off to
 * go2. go2 times the dragon, the screen dim and the switch to s11, then turns this object off.
 */
using UnityEngine;
using System.Collections;



[System.Serializable]
public class s1camstart : MonoBehaviour
{
	public Transform screen;
	public Transform s11;
	public Animation canimation;
	public Animation danimation;	
	public Animation dragonanimation;
	public Animation screenanimation;
	public GameObject army;
	public GameObject signal;
	public Animation dooranim;
	public AudioSource music;
	public GameObject startscreen;
	[System.NonSerialized]
	public static bool standby;
	public AudioClip stap;
	
	public virtual void  Start()
	{
		
		Screen.sleepTimeout = -1;
		standby = false;
		Time.timeScale = 1;
		// first defaults to 1 and is cleared right after, so only a launch with the key unset or 1
		// plays the intro at once.
		if ((PlayerPrefs.GetInt("first", 1) == 1))
			go();
		
		
		PlayerPrefs.SetInt("first", 0);

		// opencount rises by one per launch and stops at 6.
		if ((PlayerPrefs.GetInt("opencount", 0) < 6))
			PlayerPrefs.SetInt("opencount", (PlayerPrefs.GetInt("opencount", 0) + 1));
		
	}
	
	public virtual void  skip()
	{
		mapclicks.ltl = 0;
		Application.LoadLevel("0loading");
	}
	
	public virtual void  go()
	{
		((AudioSource) GetComponent(typeof(AudioSource))).PlayOneShot(stap);
		standby = true;
		startscreen.active = false;
		canimation.Play("s1cam01");
		canimation.PlayQueued("s1cam02");
		canimation.PlayQueued("s1camreset");
		dooranim.Play("door");
		music.timeSamples = 1425000;
		music.Play();
		army.active = true;
		signal.active = true;
		StartCoroutine("go2");
	}
	
	public virtual IEnumerator go2()
	{
		// The delays add up to 5 + 26 + 4 + 1 = 36 seconds of scaled time after go, and Start
		// keeps the time scale at 1.
		yield return new WaitForSeconds(5);
		danimation.Play("dragoncut");
		canimation.Play("s1cam");
		yield return new WaitForSeconds(26);
		dragonanimation.Play("fly breath fire");
		dragonanimation.PlayQueued("fly");
		yield return new WaitForSeconds(4);
		screen.gameObject.active = true;
		screenanimation.Play("s1screendim");
		yield return new WaitForSeconds(1);
		s11.gameObject.active = true;
		army.active = false;
		signal.active = false;
		gameObject.active = false;
	}
	
	public virtual void  Main()
	{
	}
}
