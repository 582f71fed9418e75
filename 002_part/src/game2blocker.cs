/*
 * Once Achilles leaves this trigger, the parent's collider stops being a trigger and becomes
 * solid.
 */
using UnityEngine;

public class game2blocker : MonoBehaviour {
    public Collider parentcollider;
    public void OnTriggerExit(Collider o)
    {

        
        if (o.name == "Achilles")
        {
            parentcollider = transform.parent.GetComponent(typeof(Collider)) as Collider;
            parentcollider.isTrigger = false;
        }
    }

}
