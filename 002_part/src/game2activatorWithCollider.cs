/*
 * Turns on the child named child whenever an object named Achilles enters this trigger; leaving
 * does nothing.
 */
using UnityEngine;

public class game2activatorWithCollider: MonoBehaviour
{
    public bool inneractive;
    void OnTriggerEnter(Collider o)
    {

        print("Kick " + o.name);
        if (o.name == "Achilles")
        {
            inneractive = true;
            transform.Find("child").gameObject.active = true;
        }
    }

    void OnTriggerExit(Collider o)
    {
        if (o.name == "Achilles")
        {
        }
    }
}
