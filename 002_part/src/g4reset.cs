/*
 * Records the inner transform's starting local position in Start, and when a collider named
 * g4killer enters the trigger, moves inner back there and turns it to face 180 degrees around Y.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class g4reset : MonoBehaviour
{
	public Vector3 pos;
	public Transform inner;

	public virtual void Start ()
	{
		pos = inner.transform.localPosition;
	}

	public virtual void OnTriggerEnter (Collider o)
	{
		if (o.name == "g4killer" && inner != null) {
			inner.transform.localPosition = pos;
			inner.transform.eulerAngles = new Vector3 (0, 180, 0);
		}
	}

	public virtual void Main ()
	{
	}

	public g4reset ()
	{
	}
}
