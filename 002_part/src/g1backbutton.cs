/*
 * On Escape outside home, stops play, raises backhomeswitch and clears all three swipe standby
 * flags. At home it loads the 0map scene and resets the time scale to 1.
 */
using UnityEngine;

[System.Serializable]
public class g1backbutton : MonoBehaviour {
	
	public  void  Update () {
	if (Input.GetKeyDown(KeyCode.Escape)) {
		Debug.Log("back");
		if(RStatus.home==false){
			Debug.Log("back");
			RStatus.playing=false;
			RStatus.backhomeswitch=true;
			RStatus.swipeupstandby=false;
			RStatus.swipesidestandby=false;
			RStatus.swipedownstandby=false;
		}
		else{
			Application.LoadLevel("0map");
			Time.timeScale=1;
		}
		
	}
	
}
}
