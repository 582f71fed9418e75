/*
 * Shows a random splash sprite, restores normal time scale, and starts an async load of the scene
 * chosen by mapclicks.ltl, copying that value to StatesCS.ltl. Update meanwhile writes the load
 * progress into percent.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
[Serializable]
public class loading : MonoBehaviour{
	public GameObject image;
	public Sprite[] spriteImage=new Sprite[5] ;
	public Image myimage;
	public Text percent;
	public AsyncOperation async;
	public loading() {
spriteImage=new Sprite[5];
}
	 public virtual IEnumerator Start (){
		Debug.Log(mapclicks.ltl);
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		 myimage=((Image)image.GetComponent(typeof(UnityEngine.UI.Image)));
		myimage.sprite=spriteImage[UnityEngine.Random.Range(0,5)];
		
		Time.timeScale=1f;
		StatesCS.ltl=mapclicks.ltl;
		// A positive level number loads "<n>game" (for example, ltl 3 loads "3game") and counts
		// another trial. -1 loads "1cutscene", and 0 resets trials and loads "0map". Any other
		// value leaves async null.
		if(mapclicks.ltl > 0)
		{
			StatesCS.trial++;
			async= Application.LoadLevelAsync( mapclicks.ltl+"game");
			
		}
		else if(mapclicks.ltl==-1)
		{
			myimage.sprite=spriteImage[3];
			yield return new WaitForSeconds(0.1f);
			async=Application.LoadLevelAsync("1cutscene");
			
			
		}
		else if(mapclicks.ltl == 0)
		{
			StatesCS.trial=0;
			myimage.sprite=spriteImage[4];
			yield return new WaitForSeconds(0.1f);
			async=	Application.LoadLevelAsync("0map");

		}
			
		
		
		
		yield return async;
		
	}
	 public virtual void  Update (){
		// Progress 0.45 is shown as "45 %".
		if(async != null && percent!=null)
		percent.text=(UnityScript.Lang.UnityBuiltins.parseInt((async.progress*100))+" %");
	}
	 public virtual void  Main (){
	}
}
