/*
 * Collects a pickup once when an object named Bip01 enters it from lower z. It raises the shared
 * count, updates the label, and hides and disables the pickup while its own AudioSource plays the
 * sound.
 */
using UnityEngine;

[System.Serializable]
public class coinpick : MonoBehaviour {
    public AudioClip a;
    public GUIText coinscore;
	public Collider mycollider;
	public Renderer myrenderer;
	
	public AudioSource caudio;

   public void  Start (){
		mycollider = (Collider) this.GetComponent(typeof(Collider));
		myrenderer = (Renderer) this.GetComponent(typeof(Renderer));
   	  caudio = (AudioSource) GetComponent(typeof(AudioSource));
   }

   public void  OnTriggerEnter ( Collider  other   ){


     // Disabling the collider stops a second trigger from counting the same pickup twice.
     if (other.name=="Bip01" && other.transform.position.z<this.transform.position.z){
       g1updaterscript.coincount++;
       coinscore.text="Meat :" + g1updaterscript.coincount;
	   mycollider.enabled=false;
		myrenderer.enabled=false;
       caudio.PlayOneShot(a);
     }
   }
}
