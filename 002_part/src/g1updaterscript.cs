using UnityEngine;
/// <summary>
/// The first runner's coin count and score. While a run plays, the score counts its time in
/// tenths of a second.
/// </summary>
[System.Serializable]
public class g1updaterscript : MonoBehaviour {
	 [System.NonSerialized]
	 public static int coincount;
	 [System.NonSerialized]
	 public static int score;
	public float tenths;

	public virtual void  Update (){
		if(g1ponmenu.playing){
			tenths+=Time.deltaTime*10;
			score+=(int)tenths;
			tenths-=(int)tenths;
		}
	}
}
