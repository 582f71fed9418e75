using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Empty behaviour; it has no Start, Update or trigger logic of its own.
/// </summary>
[Serializable]
public class g6dummymaster : MonoBehaviour
{
	public override void Start ()
	{
	}

	public override void Update ()
	{
	}

	public override void Main ()
	{
	}
}
