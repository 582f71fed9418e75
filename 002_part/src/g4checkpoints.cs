using UnityEngine;
/// <summary>
/// A checkpoint's trigger on levels 4 and 5, holding that checkpoint's number. When the hero
/// ("Achilles") enters, the number becomes currentcp, the last checkpoint passed; -1 until the
/// first one, set again when a level's checkpoints load.
/// </summary>
[System.Serializable]
public class g4checkpoints : MonoBehaviour {
	 [System.NonSerialized]
	 public static int currentcp = -1;
	public int checkpointno;

	public virtual void  Start (){
		currentcp=-1;
	}

	public virtual void  OnTriggerEnter ( Collider o ){
		if(o.name=="Achilles"){
			currentcp=checkpointno;
		}
	}
}
