/// <summary>
/// Keeps the attached camera's viewport a square near the screen's upper-right corner.
/// </summary>
[System.Serializable]
public class viewportsetting : UnityEngine.MonoBehaviour
{
   /// <summary>
   /// Recomputed each frame; for example, 1920 by 1080 gives x 1574.4, y 756 and a side of about
   /// 308.6.
   /// </summary>
   public void Update (  ) 
   {
      ((UnityEngine.Camera)this.gameObject.GetComponent ( typeof( UnityEngine.Camera )) ).pixelRect = new UnityEngine.Rect (UnityEngine.Screen.width - UnityEngine.Screen.width * 0.180f, UnityEngine.Screen.height - UnityEngine.Screen.height * 0.30f, UnityEngine.Screen.height / 3.50f, UnityEngine.Screen.height / 3.50f);
   }
}
