/*
 * Drives the character's animations, swim sound and shield state from the virtual joystick named
 * "Move_Turn_Joystick". Handlers join EasyJoystick's static move and move-end events while the
 * component is enabled. During a move, a vertical axis magnitude below 0.5 picks walk and 0.5 or
 * above picks run, or the swim clip whenever StatesCS reports swimming. The swimming field keeps
 * the looping swim sound from restarting each frame, and the move-end handler clears it.
 */
using UnityEngine;

public class JoystickEvent : MonoBehaviour 
{
	public Transform achilles;
	public Transform cam;
	public bool thisattacking, thisaction;
	public Transform supershield;

	public GameObject speaker;
	public AudioSource speakersource;

	public AudioClip sswim;
	/// <summary>
	/// Set once the looping swim clip has started; releasing the joystick in water clears it, so
	/// the next swim move starts the clip again.
	/// </summary>
	public bool swimming;

	// Use this for initialization
	void Start () 
	{
		swimming = false;
	}

	void OnEnable() 
	{
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}

	void OnDisable()
	{
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	void OnDestroy()
	{
		// Remember to always unsubscribe from events when they are destroyed, to avoid a memory leak
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		// Removing a handler that OnDisable already removed is a no-op for a C# event.
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}
	
	void On_JoystickMoveEnd(MovingJoystick move)
	{
		thisattacking = StatesCS.attacking;
		thisaction = StatesCS.attacking;

		if(move.joystickName == "Move_Turn_Joystick" && !thisattacking && !thisaction && StatesCS.alive && !StatesCS.hanging && !StatesCS.swiming)
		{
			if(!StatesCS.action)
				achilles.GetComponent<Animation>().CrossFade("idle B");
			else
				achilles.GetComponent<Animation>().CrossFade("ready");
		}
		else if(move.joystickName == "Move_Turn_Joystick" && !thisattacking && !thisaction && StatesCS.alive && !StatesCS.hanging && StatesCS.swiming)
		{
			achilles.GetComponent<Animation>().Play("myfloat");
			Debug.Log("float sound");
			// Releasing in water switches to floating and silences the speaker.
			swimming = false;
			speakersource = speaker.GetComponent<AudioSource>();
			speakersource.Stop();
		}
	}

	void On_JoystickMove(MovingJoystick move)
	{
		if (move.joystickName == "Move_Turn_Joystick")
		{
			thisattacking = StatesCS.attacking;
			thisaction = StatesCS.attacking;

			// A zero vertical axis matches neither branch, so pure sideways input changes nothing;
			// y = -0.3 walks, y = 0.7 runs.
			if (Mathf.Abs(move.joystickAxis.y) > 0 && Mathf.Abs(move.joystickAxis.y) < 0.5 && 
				!thisattacking && !thisaction && StatesCS.alive && !StatesCS.hanging)
			{
				if (!StatesCS.swiming)
					achilles.GetComponent<Animation>().CrossFade("walk");
				else
				{
					achilles.GetComponent<Animation>().CrossFade("myswim");
					if(!swimming)
					{
						speakersource = speaker.GetComponent<AudioSource>();
						speakersource.clip=sswim;
						speakersource.loop = true;
						speakersource.Play();
						Debug.Log("swim sound");
					}
					swimming = true;
				}
				// Unless the arrow shield is on, moving drops the shield, playing the camera's end
				// clip only if it was raised.
				if(!StatesCS.arrowshieldedon)
				{
					if(StatesCS.shielded)
					{
						cam.GetComponent<Animation>().Play("gameattackend");
					}
					StatesCS.shielded = false;
					supershield.gameObject.SetActive(false);
				}
			}
			else if (Mathf.Abs(move.joystickAxis.y) >= 0.5 && !thisattacking && !thisaction 
				&& StatesCS.alive && !StatesCS.hanging)
			{	
				if (!StatesCS.swiming)
					achilles.GetComponent<Animation>().CrossFade("run");
				else
				{
					achilles.GetComponent<Animation>().CrossFade("myswim");
					if(!swimming)
					{
						speakersource = speaker.GetComponent<AudioSource>();
						speakersource.clip=sswim;
						speakersource.loop = true;
						speakersource.Play();
						Debug.Log("swim sound");
					}
					swimming = true;
				}
				if(!StatesCS.arrowshieldedon)
				{
					if(StatesCS.shielded)
					{
						cam.GetComponent<Animation>().Play("gameattackend");
					}
					StatesCS.shielded = false;
					supershield.gameObject.SetActive(false);
				}
			}
		}
	}
}
