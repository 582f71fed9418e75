/*
 * Drives one chasing enemy: it waits until the hero passes its parent's z position, or starts at
 * once with no parent, then runs at the hero, swings when touching him and loses life to sword
 * hits. Starting life depends on the name suffix, and a bar's y scale shows the fraction left; at
 * zero the die coroutine disables its colliders, plays the death clip and destroys the object four
 * seconds later.
 */
using UnityEngine;
using System.Collections;
public class game1enemy : MonoBehaviour {
	public   int speed;
	public   bool go;
	public  bool meactive;

	    public bool dead;
	
	public     Transform achilles;
	public         Transform inner;
	
	public  float life;
	public float fraction;
		             public Transform lifebar;
	
	  public   AudioClip sdie;
	  public   AudioClip sflesh1;
	
	public     Transform spatter;
	public     Transform spatter1;
	
	public Quaternion spatterangle;
	 public 	   Transform sword;
				 public Transform mysword;
	public 	   Transform cylinder;
	public       string myname;
	      public        Collider mycollider;
	      public   Collider myswordcollider;
	public Animation inneranimation;
	      public     AudioSource caudio;    
	      
	      	      public           int damage;
	public 	      
	      IEnumerator die (){
	      	// Colliders go off first so no further hits or trigger calls land during the
	      	// four-second death clip.
	      	mycollider.enabled = false;
	      	myswordcollider.enabled = false;
	    inneranimation.Stop();
        inneranimation.Play("Die");
        caudio.PlayOneShot(sdie);
        Destroy(cylinder.gameObject);
        yield return new WaitForSeconds (4);
        Destroy(this.gameObject);
	      }
	      
	public 	      void Attack1()
	      {
	      	inneranimation.Play("Attack_01");
	      }
	

	public 	     void Start () {
	
		mycollider = (Collider)GetComponent(typeof(Collider));
		myswordcollider = (Collider)mysword.GetComponent(typeof(Collider));
		inneranimation = (Animation)inner.GetComponent(typeof(Animation));
		
			caudio = (AudioSource)GetComponent(typeof(AudioSource));
		
		speed =2;
		meactive = false;
		
		myname = gameObject.name;
		life = 4;
		// Starting life by name suffix: 4 by default, 15 for Soldier, 6 for Assassin, 25 for
		// Troll.
		if(myname.EndsWith("Soldier")) life = 15;
		else if(myname.EndsWith("Assassin")) life = 6;
			else if(myname.EndsWith("Troll")) life = 25;
		
		damage = 1;
		
		fraction = 1.0f;
		// Fraction is one over starting life, so a Soldier's bar steps by 1/15 per point lost.
		fraction = 1 / life;
	
	}
	
	public 	void Update () {
	if(transform.parent != null){
	if (meactive==false) 
		{
    	// Activation happens once; meactive stays true afterwards, so this check stops running.
    	if(this.achilles.position.z > transform.parent.position.z) 
    	{meactive = true; go = true; cylinder.gameObject.active=true;}
		}
		}
		else if (meactive==false) 
		{
    meactive = true; go = true; cylinder.gameObject.active=true;
		}

	
	           if(go == true && dead == false)
			    {
			    	if(!inneranimation.IsPlaying("Run"))
			    	inneranimation.Play("Run");
			        // Facing the hero before translating makes the forward step, 2 units per
			        // second, head straight at him.
			        transform.LookAt(this.achilles);
			         transform.Translate ( Vector3.forward *Time.deltaTime * speed) ;
			     }
	}
	
	public 	    void OnTriggerEnter(Collider o)
	{
		if(o.name=="Achilles")
		{
			if(dead==false)
			{
			go = false;
			inneranimation.Play("Attack_01");
			myswordcollider.enabled = true;
			}
		}
		else if(o.name=="sword")
		{
			if(dead==false)
			{
			setdamage();
			// Scale shows life after this hit: a Soldier at 15 hit for 1 gives 14/15, about 0.93.
			float f = (life-damage)*fraction;
			       Vector3 scaleChange = lifebar.transform.localScale;
					scaleChange.y =  f;
					lifebar.transform.localScale = scaleChange;
			   
			life-=damage;
			caudio.PlayOneShot(sflesh1);
			spatter1 = (Transform)Instantiate(spatter, new Vector3 (0,1,0),
						Quaternion.identity);
		    spatter1.gameObject.active = true;
		    spatter1.parent = this.transform;
			spatter1.localPosition = new Vector3 (0,1,0.5f);
			spatter1.LookAt(sword);

			// A Troll taking 2-point hits drops 25, 23, and so on down to 1, then -1, so the
			// thirteenth hit kills.
			if(life>0)
			{
			inneranimation.Play("Hit");
			inneranimation.PlayQueued("Attack_01");
			}
			else
			{
			  StartCoroutine( die());
			  dead = true;
			}
			}
			
			
		}
		else if(o.name=="g4killer")
		{
			// When the hero has died the enemy only freezes; otherwise touching this trigger
			// removes it.
			if(StatesCS.alive==false)
			inneranimation.Stop();
			else
			Destroy(this.gameObject);
		}
	}
	
	public    void OnTriggerExit(Collider o)
	{
		if(o.name=="Achilles")
		{
			if(dead==false)
			{
			go = true;
			Debug.Log("stopped0");
			if(StatesCS.alive == false)
			{
			inneranimation.Stop();
			Debug.Log("stopped1");
			}
			
			}
		}
	}
	
	public 	   void setdamage ()
	{
		// Attack types below 3 deal 1 point; any other type deals 2.
		if(attack.attacktype < 3) damage = 1;
		else damage = 2;
	}
	
	public virtual void   Main (){
	}
}
