using UnityEngine;

[System.Serializable]
public class attack3 : MonoBehaviour {
	/// <summary>
	/// Empty Start hook.
	/// </summary>
	public virtual void Start () {	}

	// Update is called once per frame
	public virtual void Update () { }
}
