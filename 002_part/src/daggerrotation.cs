/*
 * Spins the object around y at -300 degrees per second, independent of frame rate.
 */
using UnityEngine;

[System.Serializable]
public class daggerrotation : MonoBehaviour {
    public float rotSpeed;

    public void Start ()
    {
        rotSpeed = -300;
    }

    public void Update ()
    {
        transform.Rotate(0, rotSpeed * Time.deltaTime, 0); 
    }
}
