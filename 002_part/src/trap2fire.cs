/*
 * Hides this object 2 s after it starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class trap2fire : MonoBehaviour {


		public virtual IEnumerator Start (){
			yield return new WaitForSeconds (2) ;
			this.gameObject.active = false ;
		}
		
		/// <summary>
		/// Does the same wait-and-hide as Start, but runs only when a caller starts it as a
		/// coroutine.
		/// </summary>
		public virtual IEnumerator Active (){
			yield return new WaitForSeconds (2) ;
			this.gameObject.active = false ;
		}

		public virtual void  Main (){
		}
}
