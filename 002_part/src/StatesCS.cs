/*
 * Holds the hero's state as static fields only, with no methods. There is one copy of each value
 * for the whole process, read and set directly by other classes. Every flag starts false and every
 * number 0, and nothing here resets them.
 */
using UnityEngine;
/// <summary>
/// The hero's shared state, read and set by the fight, life, control and loading scripts.
/// </summary>
[System.Serializable]
public class StatesCS : MonoBehaviour {
	 /// <summary>
	 /// NonSerialized keeps these fields out of saved scene data. Because they are static, they
	 /// keep their last values across scene loads, so a script that needs a fresh state must set
	 /// them itself.
	 /// </summary>
	 [System.NonSerialized]
	 public static bool alive;
	 [System.NonSerialized]
	 public static bool shielded;
	 [System.NonSerialized]
	 public static bool attacking;
	 [System.NonSerialized]
	 public static bool superattacking;
	 [System.NonSerialized]
	 public static bool arrowshielded;
	 [System.NonSerialized]
	 public static bool arrowshieldedon;
	 [System.NonSerialized]
	 public static bool hanging;
	 [System.NonSerialized]
	 public static bool swiming;
	 [System.NonSerialized]
	 public static bool pushing;
	 [System.NonSerialized]
	 public static bool pushleft;
	 [System.NonSerialized]
	 public static bool pushright;
	 [System.NonSerialized]
	 public static bool attackstarted;
	 [System.NonSerialized]
	 public static bool dragonflying;
	 [System.NonSerialized]
	 public static bool first;
	 [System.NonSerialized]
	 public static bool action;
	 [System.NonSerialized]
	 public static bool shieldtutotrial;
	 [System.NonSerialized]
	 public static bool sup1;
	 [System.NonSerialized]
	 public static bool sup2;
	 [System.NonSerialized]
	 public static bool sup3;
	 [System.NonSerialized]
	 public static bool startsup1;
	 [System.NonSerialized]
	 public static bool startsup2;
	 [System.NonSerialized]
	 public static bool startsup3;
	 [System.NonSerialized]
	 public static int superpower1;
	 [System.NonSerialized]
	 public static int superpower2;
	 [System.NonSerialized]
	 public static int superpower3;
	 [System.NonSerialized]
	 public static int trapangle;
	 [System.NonSerialized]
	 public static int ltl;
	 [System.NonSerialized]
	 public static int trial;
}
