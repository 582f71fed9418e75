using UnityEngine;
/// <summary>
/// The first runner's coin count and score.
/// </summary>
[System.Serializable]
public class g1updaterscript : MonoBehaviour {
	 [System.NonSerialized]
	 public static int coincount;
	 [System.NonSerialized]
	 public static int score;
}
