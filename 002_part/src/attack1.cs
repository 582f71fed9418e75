/*
 * Fetches the camera and character Animation components once in Start, so each onClick can start
 * the attack zoom and the first attack clip.
 */
using UnityEngine;

[System.Serializable]
public class attack1 : MonoBehaviour {

	public Transform cam;
	public Transform achilles;

	public Animation camanimation;
	public Animation achillesanimation;

	public virtual void Start () {
		camanimation = (Animation)((Transform)cam).GetComponent(typeof(Animation));
		achillesanimation = (Animation)((Transform)achilles).GetComponent(typeof(Animation));
	}

	public virtual void onClick () {
		camanimation.Play("gameattackstart");
		achillesanimation.Play("attack 1");
	}
}
