/*
 * Plays this trap's "Up Down" animation when the "Bip01 Pelvis" object enters its trigger.
 */
using UnityEngine;

[System.Serializable]
public class trap : MonoBehaviour {
	public  Animation  canimation;


		public virtual void  OnTriggerEnter ( Collider  other  ){
			if ((other.gameObject.name == "Bip01 Pelvis")){
				// The Animation component is looked up again on every matching entry rather than
				// cached.
				canimation = ((Animation) GetComponent(typeof(Animation)) );
				canimation.Play("Up Down");
			}
		}
		
		public virtual void  Main (){
		}
}
