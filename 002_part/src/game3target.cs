/*
 * Runs the third level's ending and its in-game menus. When the pelvis bone reaches the goal
 * trigger, it records progress, opens the door, and after one second stops the shared RStatus run
 * state and shows the victory screen. revive() and skip() spend the saved 'kills' total to
 * continue after a hit or to jump ahead, and shake a button when the player cannot pay.
 * helpclick() toggles a help panel and stops time through pause() and resume(), which share
 * pausespeed.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class game3target : MonoBehaviour
{
	public Animation  myachillesanimation;
	
	public Animation  dooranimation;
	
	public Transform  myachilles;
	
	public Transform  door;
	
	public Transform  goscreen;
	
	public Transform  victory;
	
	public Transform  fallen;
	
	public Text  status;
	
	public Transform  gamestuffs;
	
	public GameObject  killer;
	
	public GameObject  gamehit;
	
	public GameObject  pelvis;
	
	public Collider  mycollider;
	
	public GameObject  shake;
	
	public Animation  shakeanim;
	
	public Animation  shakeanim1;
	
	public AudioClip  srevive;
	
	public AudioClip  snorevive;
	
	public AudioSource  caudio;
	
	public Transform  aura;
	
	public Transform  myaura;
	
	public Text  killsgame;
	
	public Animation  helpbutton;
	
	public Animation  help;
	
	public bool helpshown;
	
	public float pausespeed;
	
	public game3target()
	{
	}
	
	public virtual  void Start()
	{
		// resume() uses this if it finds time stopped before pause() has saved a real scale.
		pausespeed = 1.000000f;
		myachillesanimation = (Animation) ((Component)myachilles).GetComponent(typeof(Animation));
		dooranimation = (Animation) ((Component)door).GetComponent(typeof(Animation));
		// killeroff() enables this pelvis collider again after a revive.
		mycollider = (Collider) pelvis.GetComponent(typeof(Collider));
		shakeanim = (Animation) shake.GetComponent(typeof(Animation));
		caudio = (AudioSource) ((Component)this).GetComponent(typeof(AudioSource));
	}
	
	public virtual IEnumerator OnTriggerEnter( Collider  o )
	{
		// Matches by object name, so any collider named Bip01 Pelvis ends the level.
		if (o.name == "Bip01 Pelvis")
		{
			if (PlayerPrefs.GetInt("completed", 0) <= 3) PlayerPrefs.SetInt("completed", 3);
			myachillesanimation.Play("walk");
			dooranimation.Play("game1door");
			// Speed is 3 for the one second while the door opens, then speed and playing are both
			// cleared to stop the run before the panel shows.
			RStatus.speed = 3;
			yield return new WaitForSeconds((float) 1);
			RStatus.playing = false;
			RStatus.speed = 0;
			myachillesanimation.Play("idle B");
			((Component)goscreen).gameObject.active = true;
			((Component)victory).gameObject.active = true;
			status.text = "VICTORY";
			((Component)gamestuffs).gameObject.active = false;
		}
	}
	
	public virtual  void restart()
	{
		Debug.Log("restart");
		// Unlike restart() in the other levels, this loads no scene itself; it only raises
		// RStatus.backhomeswitch.
		RStatus.backhomeswitch = true;
	}
	
	public virtual IEnumerator nextin2()
	{
		// trial is cleared before the wait and again inside next(), so it is zero both during the
		// 2 s delay and when the level changes.
		StatesCS.trial = 0;
		yield return new WaitForSeconds((float) 2);
		next();
	}
	
	public virtual  void next()
	{
		mapclicks.ltl++;
		StatesCS.trial = 0;
		Debug.Log(RuntimeServices.op_Addition("next ltl=", mapclicks.ltl));
		Application.LoadLevel("0loading");
	}
	
	public virtual  void home()
	{
		Application.LoadLevel("0map");
	}
	
	public virtual  void rate()
	{
		Application.OpenURL("market://details?id=YOUR_APP_ID");
		Debug.Log("RATE");
	}
	
	public virtual  void revive()
	{
		// A revive costs 10 kills. With 23 saved the player keeps 13 and the label reads KILLS:13.
		// With 9, nothing is spent and the shake clip and refusal sound play instead.
		if (PlayerPrefs.GetInt("kills", 0) >= 10)
		{
			PlayerPrefs.SetInt("kills", PlayerPrefs.GetInt("kills", 0) - 10);
			killsgame.text = RuntimeServices.op_Addition("KILLS:", PlayerPrefs.GetInt("kills", 0));
			// Clears the hit state, resumes play and picks the clip that matches the current
			// movement flag. If no flag is set, the current clip keeps playing.
			gamehit.active = false;
			RStatus.playing = true;
			if (RStatus.running || RStatus.groundrunning) myachillesanimation.Play("run"); else if (RStatus.swimming) myachillesanimation.Play("swim"); else if (RStatus.diving) myachillesanimation.Play("fly");
			// killer stays active and RStatus.ob stays false until killeroff() undoes them 2.5 s
			// later.
			killer.active = true;
			RStatus.ob = false;
			StartCoroutine(killeroff());
			caudio.clip = srevive;
			caudio.Play();
			// Each revive spawns a new aura under the hero, 1.3 units up; nothing here removes
			// earlier auras.
			myaura = (Transform) GameObject.Instantiate(aura, new Vector3((float) 0, (float) 0, (float) 0), Quaternion.identity);
			((Component)myaura).gameObject.active = true;
			myaura.parent = myachilles;
			myaura.localPosition = new Vector3((float) 0, 1.300000f, (float) 0);
		}
		else
		{
			shakeanim.Play("shake");
			caudio.clip = snorevive;
			caudio.Play();
		}
	}
	
	/// <summary>
	/// Costs 50 kills, raises "completed" to 3 (never lowers it) and moves on 2 s later through
	/// nextin2().
	/// </summary>
	public virtual  void skip()
	{
		if (PlayerPrefs.GetInt("kills", 0) >= 50)
		{
			PlayerPrefs.SetInt("kills", PlayerPrefs.GetInt("kills", 0) - 50);
			killsgame.text = RuntimeServices.op_Addition("KILLS:", PlayerPrefs.GetInt("kills", 0));
			caudio.clip = srevive;
			caudio.Play();
			myaura = (Transform) GameObject.Instantiate(aura, new Vector3((float) 0, (float) 0, (float) 0), Quaternion.identity);
			((Component)myaura).gameObject.active = true;
			myaura.parent = myachilles;
			myaura.localPosition = new Vector3((float) 0, 1.300000f, (float) 0);
			if (PlayerPrefs.GetInt("completed", 0) <= 3) PlayerPrefs.SetInt("completed", 3);
			StartCoroutine(nextin2());
		}
		else
		{
			// This uses shakeanim1, not the shakeanim used by revive(). Start assigns only
			// shakeanim, so shakeanim1 must be set in the inspector.
			shakeanim1.Play("shake");
			Debug.Log("shake2");
			caudio.clip = snorevive;
			caudio.Play();
		}
	}
	
	public virtual IEnumerator killeroff()
	{
		// Timeline after a revive: at 0.5 s the pelvis collider is enabled again. At 2.5 s killer
		// is hidden, RStatus.obstacleno is reset to 0 and RStatus.ob is set back to true.
		yield return new WaitForSeconds(0.500000f);
		mycollider.enabled = true;
		yield return new WaitForSeconds((float) 2);
		killer.active = false;
		RStatus.obstacleno = 0;
		RStatus.ob = true;
	}
	
	public virtual  void helpclick()
	{
		if (!helpshown)
		{
			helpbutton.Play("buttonupdown");
			help.Play("helpon");
			helpshown = true;
			StartCoroutine(pause());
		}
		else
		{
			helpbutton.Play("buttondownup");
			help.Play("helpoff");
			helpshown = false;
			resume();
		}
	}
	
	public virtual IEnumerator pause()
	{
		// This wait uses scaled time. helpshown is checked again afterwards, so closing help
		// within that half second cancels the pause.
		yield return new WaitForSeconds(0.500000f);
		if (helpshown)
		{
			pausespeed = Time.timeScale;
			Time.timeScale = 0.000000f;
		}
	}
	
	/// <summary>
	/// Restores the scale saved by pause(); if pause() never stopped time, the scale is left as it
	/// is.
	/// </summary>
	public virtual  void resume()
	{
		if (Time.timeScale == 0) Time.timeScale = pausespeed;
	}
	
	public virtual  void Main()
	{
	}
}
