/*
 * Handles level completion: when Achilles touches this trigger, a copy walks through the door,
 * then the victory screen appears. The restart, next and home methods leave the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class game1target : MonoBehaviour {
	
	public Transform	achilles;
	public Transform 	inner;
    public Transform	myachilles;
    public Transform	cam;
    public Transform	door;
    public Transform goscreen;

    public GameObject gamebuttons;
    public GameObject help;
    public Transform	victory;
	public Transform	fallen;
	public Text status;
	public Transform	joystick;
    public Transform	gamestuffs;
    public Animation	myachillesanimation;
    public Animation	dooranimation;
    public Animation inneranimation;
    public GameObject killer;

    void Start () {
        // Sets the shared level index to 1 on each start; next increments it before reloading.
        mapclicks.ltl = 1;
		dooranimation = door.GetComponent(typeof(Animation)) as Animation;
        inneranimation = inner.GetComponent(typeof(Animation)) as Animation;
    }

    //	Wait for the target to be hit and then, walk to and through the door and on to the Victory screen
    IEnumerator OnTriggerEnter(Collider o) {

            // Unity runs an IEnumerator trigger handler as a coroutine, so the wait below delays
            // only this sequence.
            if (o.name == "Achilles")
            {
            
            // Writes 1 only when the stored value is 0 or 1, so higher saved progress is kept.
            if (PlayerPrefs.GetInt("completed", 0) <= 1) PlayerPrefs.SetInt("completed", 1);

            // The copy is parented to inner at its local origin with unit scale, so the inner
            // walk-in animation carries it through the door.
            myachilles = Instantiate (achilles, new Vector3 (0, 0, 0), Quaternion.identity) as Transform;
			myachilles.parent = inner;
			myachilles.localPosition = new Vector3 (0, 0, 0);
			myachilles.localScale = new Vector3 (1, 1, 1);
			myachillesanimation = myachilles.GetComponent (typeof(Animation)) as Animation;
			myachillesanimation.Play ("walk");
			dooranimation.Play ("game1door");
			inneranimation.Play ("game1walkin");
			cam.gameObject.active = true;
			// Disables the touching Achilles object, leaving only the walking copy visible.
			o.gameObject.active = false;
			// The victory screen appears 2.5 scaled seconds after the hit.
			yield return new WaitForSeconds((float)2.5);
			print ("back");
			goscreen.gameObject.active = true;
            gamebuttons.active = false;
			help.active = false;
            victory.gameObject.active = true;
            fallen.gameObject.active = false;
			status.text = "VICTORY";
			joystick.gameObject.active = false;
            gamestuffs.gameObject.active = false;
            killeron();

        }
    }
    public void restart()
    {
        print("Restart " + mapclicks.ltl);
        // Reloads through the loading scene with the level index unchanged.
        Application.LoadLevel("0loading");
    }
    public void next()
    {
        mapclicks.ltl = mapclicks.ltl + 1;
        print("next ltl="+mapclicks.ltl);

        Application.LoadLevel("0loading");
    }

    public void home()
    {
        Application.LoadLevel("0map");
    }

    public void killeron()
    {
        this.killer.active = true;
        StartCoroutine("killeroff");
    }

    public IEnumerator killeroff()
    {
        yield return new WaitForSeconds(1);
        this.killer.active = false;
    }
}
