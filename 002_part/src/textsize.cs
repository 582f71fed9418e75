/*
 * Scales this object's GUIText font to the screen height.
 */
using UnityEngine;

[System.Serializable]
public class textsize : MonoBehaviour {
	
	/// <summary>
	/// The division is integer division, so a 1080-pixel-high screen gives font size 72.
	/// </summary>
	public virtual void  Start (){
		((GUIText) this.gameObject.GetComponent(typeof(GUIText)) ).fontSize = (Screen.height - 0) / 15 ;
	}
	
	
	public virtual void  Update (){
	}
	
	public virtual void  Main (){
	}
}
