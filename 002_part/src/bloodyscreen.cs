using UnityEngine;

[System.Serializable]
public class bloodyscreen : MonoBehaviour {
	public RectTransform me;


    /// <summary>
    /// rec is a copy; assigning its height does not change the RectTransform.
    /// </summary>
    public void Start ()
    {
    	Rect rec = me.rect;
    	rec.height = (float) Screen.height;
    }
}
