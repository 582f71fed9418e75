/*
 * Spins the object around its y axis at rotSpeed degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class coinrotation : MonoBehaviour {
    public float rotSpeed = -50;

    public void Start ()
    {
    }

    public void Update ()
    {
        transform.Rotate(0, rotSpeed * Time.deltaTime, 0); 
    }
}
