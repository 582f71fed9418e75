using UnityEngine;
/// <summary>
/// The dragon fight's shared state.
/// </summary>
[System.Serializable]
public class DragonFight : MonoBehaviour {
	 [System.NonSerialized]
	 public static bool grounded;
	 [System.NonSerialized]
	 public static bool dieing;
	 [System.NonSerialized]
	 public static bool dead;
}
