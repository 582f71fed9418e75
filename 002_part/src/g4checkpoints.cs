using UnityEngine;
/// <summary>
/// The last checkpoint passed on levels 4 and 5; -1 until the first one.
/// </summary>
[System.Serializable]
public class g4checkpoints : MonoBehaviour {
	 [System.NonSerialized]
	 public static int currentcp = -1;
}
