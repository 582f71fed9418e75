/*
 * Swings a door about local z between its starting rotation and a quarter turn off it, easing
 * toward whichever end the closed flag selects.
 */
using UnityEngine;

public class HingeScript : MonoBehaviour {
 
    private Vector3 m_ClosedAngle, m_OpenAngle;
    private float m_lerp = 1.0f;
    public bool m_TurnRight, closed = true;
    public float m_DoorSpeed = 1.0f;
    void Start () {
        m_ClosedAngle = transform.localRotation.eulerAngles;
        m_OpenAngle = m_ClosedAngle;
        if (m_TurnRight)
            m_OpenAngle.z -= 90.0f;
        else
            m_OpenAngle.z += 90.0f;
    }
    
    void Update () {
 
        float t = Time.deltaTime;
        if(!closed)
            m_lerp -= t * m_DoorSpeed;
        else
            m_lerp += t * m_DoorSpeed;
        // m_lerp is 1 at closed and 0 at open; at speed 1 a full swing takes one second.
        if (m_lerp > 1.0f)
            m_lerp = 1.0f;
        else if (m_lerp < 0.0f)
            m_lerp = 0.0f;
 
        transform.localRotation = Quaternion.Euler(Vector3.Lerp(m_OpenAngle, m_ClosedAngle, m_lerp));
 
    }
}
