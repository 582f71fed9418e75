using UnityEngine;

[System.Serializable]
public class bloodyscreen : MonoBehaviour {
	public RectTransform me;


    /// <summary>
    /// The blood screen takes the screen's height.
    /// </summary>
    public void Start ()
    {
    	me.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (float) Screen.height);
    }
}
