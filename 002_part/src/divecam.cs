/*
 * Turns this object to face target again every frame.
 */
using UnityEngine;

[System.Serializable]
public class divecam : MonoBehaviour {
public Transform target;


    public void Start ()
    {
        
    }

    public void Update ()
    {
        transform.LookAt(target);
    }
}
