using UnityEngine;
/// <summary>
/// The tilt sensor's first-reading flag.
/// </summary>
[System.Serializable]
public class accelerometer : MonoBehaviour {
	 [System.NonSerialized]
	 public static bool first;
}
