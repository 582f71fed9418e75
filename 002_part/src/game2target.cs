/*
 * Ends the second level when the hero reaches this trigger. It records progress, plays a short
 * cutscene with a spawned copy of the hero, hides the play controls and map, and after five
 * seconds shows the victory panel. The remaining public methods are handlers for that panel's
 * buttons. They load another scene, open a store page or change the shared level counter
 * mapclicks.ltl before loading.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class game2target : MonoBehaviour
{
	public Transform  achilles;
	
	public Transform  inner;
	
	public Transform  myachilles;
	
	public Transform  cam;
	
	public Transform  targetentity;
	
	public Transform  goscreen;
	
	public Transform  victory;
	
	public Transform  fallen;
	
	public Text  status;
	
	public Transform  joystick;
	
	public Transform  gamestuffs;
	
	public Transform  gamebuttons;
	
	public Transform  map;
	
	public Animation  myachillesanimation;
	
	public Animation  camanimation;
	
	public Animation  targetentityanimation;
	
	public Animation  inneranimation;
	
	public game2target()
	{
	}
	
	public virtual  void Start()
	{
		mapclicks.ltl = 1;
		myachillesanimation = (Animation) ((Component)achilles).GetComponent(typeof(Animation));
		targetentityanimation = (Animation) ((Component)targetentity).GetComponent(typeof(Animation));
		camanimation = (Animation) ((Component)cam).GetComponent(typeof(Animation));
		inneranimation = (Animation) ((Component)inner).GetComponent(typeof(Animation));
		// Leaves the shared level counter at 2 for this level; next() increments it from here and
		// restart() sets it back to 2.
		mapclicks.ltl = 2;
	}
	
	public virtual IEnumerator OnTriggerEnter( Collider  o )
	{
		// Logs every object that enters the trigger, but only the one named Achilles starts the
		// ending.
		Debug.Log(RuntimeServices.op_Addition(string.Empty, o.name));
		if (o.name == "Achilles")
		{
			// Raises the saved 'completed' value to 2, and sets 'prophecy', only when it is at
			// most 2, so a player already past this level keeps the higher value.
			if (PlayerPrefs.GetInt("completed", 0) <= 2)
			{
				PlayerPrefs.SetInt("completed", 2);
				PlayerPrefs.SetInt("prophecy", 1);
			}
			// The copy comes from the same achilles reference. It is parented under inner at its
			// origin with unit scale, so it follows inner's game2interacting animation.
			myachilles = (Transform) GameObject.Instantiate(achilles, new Vector3((float) 0, (float) 0, (float) 0), Quaternion.identity);
			myachilles.parent = inner;
			myachilles.localPosition = new Vector3((float) 0, (float) 0, (float) 0);
			myachilles.localScale = new Vector3((float) 1, (float) 1, (float) 1);
			((Animation) ((Component)myachilles).GetComponent(typeof(Animation))).Play("walk");
			targetentityanimation.Play("interact0");
			targetentityanimation.PlayQueued("interact1");
			inneranimation.Play("game2interacting");
			((Component)cam).gameObject.active = true;
			camanimation.Play("game2targetcam");
			((Component)o).gameObject.active = false;
			((Component)joystick).gameObject.active = false;
			((Component)gamestuffs).gameObject.active = false;
			((Component)gamebuttons).gameObject.active = false;
			((Component)map).gameObject.active = false;
			// The cutscene runs 3 s of walking and then 2 s idle. Since this is a coroutine, the
			// trigger object and controls stay hidden throughout, and the victory panel appears 5
			// s after entry.
			yield return new WaitForSeconds((float) 3);
			((Animation) ((Component)myachilles).GetComponent(typeof(Animation))).Play("idle B");
			yield return new WaitForSeconds((float) 2);
			Debug.Log("back");
			((Component)goscreen).gameObject.active = true;
			((Component)victory).gameObject.active = true;
			((Component)fallen).gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Reloads through the loading scene with the counter put back to 2, the value this level set
	/// in Start.
	/// </summary>
	public virtual  void restart()
	{
		Debug.Log("restart");
		mapclicks.ltl = 2;
		Application.LoadLevel("0loading");
	}
	
	/// <summary>
	/// Sets the shared mapclicks.prophasy flag before returning to the map scene; home() does the
	/// same load without the flag.
	/// </summary>
	public virtual  void prophasy()
	{
		mapclicks.prophasy = true;
		Debug.Log("home");
		Application.LoadLevel("0map");
	}
	
	public virtual  void rateus()
	{
		Debug.Log("rate");
		Application.OpenURL("market://details?id=YOUR_APP_ID");
	}
	
	/// <summary>
	/// Moves the shared counter on by one, for example from 2 to 3, before going through the
	/// loading scene.
	/// </summary>
	public virtual  void next()
	{
		mapclicks.ltl++;
		Debug.Log(RuntimeServices.op_Addition("next ltl=", mapclicks.ltl));
		Application.LoadLevel("0loading");
	}
	
	public virtual  void home()
	{
		Debug.Log("home");
		Application.LoadLevel("0map");
	}
	
	public virtual  void Main()
	{
	}
}
