using UnityEngine;
/// <summary>
/// The map screen's shared level number (ltl: -1 opening, 0 map, n level n) and its flags.
/// </summary>
[System.Serializable]
public class mapclicks : MonoBehaviour {
	 [System.NonSerialized]
	 public static int ltl;
	 [System.NonSerialized]
	 public static bool credits;
	 [System.NonSerialized]
	 public static bool prophasy;
}
