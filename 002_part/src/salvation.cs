/*
 * Plays the finishing cutscene once enabled. Start hides the fight HUD, then crossfades slowed
 * achilles and ares clips and the camera animation in timed steps, and finally shows the game-over
 * and victory objects.
 */
using UnityEngine;
using System.Collections;



[System.Serializable]
public class salvation : MonoBehaviour
{
	public Animation achilles;
	public Animation ares;
	public Animation camanim;
	public GameObject gameover;
	public GameObject gamebuttons;
	public GameObject victory;
	public GameObject gamestuffs;
	public GameObject infernobar;
	public GameObject villanjy;
	public GameObject normaljy;
	public GameObject help;
	public GameObject villanhealth;
	public virtual IEnumerator Start()
	{

        gamebuttons.active = false;
		gamestuffs.active = false;
		infernobar.active = false;
		villanjy.active = false;
		normaljy.active = false;
		help.active = false;
		villanhealth.active = false;
        
        // The waits add up to 0.5 + 1.7 + 1 + 3 = 6.2 seconds of scaled time. They last longer
        // while the time scale is below 1, and the last line puts it back to 1.
        yield return new WaitForSeconds(.5f);
		
		achilles["attack 3"].speed = .2f;
		achilles.CrossFade("attack 3");
		achilles.CrossFadeQueued("ready");
		
		yield return new WaitForSeconds(1.7f);
		
		ares["hit"].speed = .2f;
		ares.CrossFade("hit");
		camanim.Play("camsalvation");
		
		yield return new WaitForSeconds(1);
		
		ares["kneel"].speed = .5f;
		ares.CrossFade("kneel");
		
		yield return new WaitForSeconds(3);
		
		gameover.active = true;
		victory.active = true;
		Time.timeScale = 1;
        
    }
	
	public virtual void  Main()
	{
	}
}
