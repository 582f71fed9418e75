/*
 * Empty component with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class spidercollider : MonoBehaviour {
		public virtual void  Main (){
		}
}
