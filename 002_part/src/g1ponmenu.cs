using UnityEngine;
/// <summary>
/// The first runner's menu state. A single new touch while no run plays starts one: the last
/// run's copies are cleared, and the score and coins start again from 0.
/// </summary>
[System.Serializable]
public class g1ponmenu : MonoBehaviour {
	 [System.NonSerialized]
	 public static bool clearing;
	 [System.NonSerialized]
	 public static bool playing;
	 [System.NonSerialized]
	 public static bool first;

	public virtual void  Update (){
		if(playing){
			// Every script has seen clearing in one Update since the run began, so the new run's
			// copies stay.
			clearing=false;
		}
		else if(Input.touchCount==1 && Input.GetTouch(0).phase==TouchPhase.Began){
			clearing=true;
			g1updaterscript.score=0;
			g1updaterscript.coincount=0;
			playing=true;
			first=true;
		}
	}
}
