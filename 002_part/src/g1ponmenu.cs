using UnityEngine;
/// <summary>
/// The first runner's menu state.
/// </summary>
[System.Serializable]
public class g1ponmenu : MonoBehaviour {
	 [System.NonSerialized]
	 public static bool clearing;
	 [System.NonSerialized]
	 public static bool playing;
	 [System.NonSerialized]
	 public static bool first;
}
