/*
 * An empty MonoBehaviour whose Start, Update and Main do nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class g6dummymaster : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void Main ()
	{
	}
}
