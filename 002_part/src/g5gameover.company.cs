using UnityEngine;

public partial class g5gameover : MonoBehaviour
{
	//--------------------------------------------
	// The hero reaches the heroine's dummy: she keeps him company to the romance music
	//--------------------------------------------

	public virtual void hp2company ()
	{
		aspeaker.clip = sromance;
		aspeaker.Play ();
		heroineanim.Play ();
		mycamanim.Play ();
		victory.active = true;
	}

	//--------------------------------------------
	// The targeted dummy revives, with its sound and a glow
	//--------------------------------------------

	public virtual void tryreborn ()
	{
		caudio.PlayOneShot (srevive);
		myglow = (Transform)Instantiate (glow, hero.position, Quaternion.identity);
		myglow.gameObject.active = true;
		gameover.active = false;
	}
}
