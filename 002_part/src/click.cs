/*
 * Defines a component whose Start and myclick methods do nothing.
 */
using UnityEngine;

[System.Serializable]
public class click : MonoBehaviour {



   public void  Start (){
   }

public void  myclick (){
}
}
