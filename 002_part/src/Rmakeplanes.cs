/*
 * Spawns the next plane segment when the object named "Bip01 Pelvis" enters this trigger. It picks
 * plane1 or plane2 at random and places the copy 200 units ahead in z at a fixed depth.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Rmakeplanes : MonoBehaviour
{
	public Transform plane1;
	public Transform plane2;
	public Transform plane;
	public Transform plane0;
	public float extra;
	public int item;
	public Camera cam;
	public int i;
	public virtual void OnTriggerEnter (Collider other)
	{
		Debug.Log ((object)RuntimeServices.op_Addition ("Entrance ", other.name));
		if (other.name == "Bip01 Pelvis") {
			Debug.Log ((object)"Entrance");
			item = (int)(int)UnityEngine.Random.Range ((int)0, (int)(44));
			// Values 0 to 43 split at 22 give each plane an equal chance.
			if (item < 22) {
				plane = plane1;
			} else if (item < 44) {
				plane = plane2;
			}
			extra = transform.position.z % 145;
			Transform myholder = (Transform)(Transform)Transform.Instantiate (plane, new Vector3 (0, -547, transform.position.z + 200), (Quaternion)Quaternion.Euler (0, 0, 0));
			myholder.gameObject.active = true;
		}
	}
}
