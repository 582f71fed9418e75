/*
 * Drives one enemy: it waits until it has a parent, then runs at achilles, attacks on contact and
 * loses life to objects named sword until it dies. Starting life depends on the object's name
 * suffix, and fraction turns remaining life into the lifebar's vertical scale. die disables both
 * colliders, plays the death animation and sound, and removes the object after four seconds.
 */
using UnityEngine;
using System.Collections;

public class game2enemy : MonoBehaviour
{
    public int speed;
    public bool go;
    public bool meactive;
    public bool dead;
    public Transform achilles;
    public Transform hero;
    public Transform inner;
    public float life;
    public float fraction;
    public Transform lifebar;
    public Transform spatter1;
    public AudioClip sdie;
    public AudioClip sflesh1;
    public Transform spatter;
    public Quaternion spatterangle;
    public Transform sword;
    public Transform mysword;
    public Transform cylinder;
    public string myname;
    public int damage;
    public string swordname;
    public Collider mycollider;
    public Collider myswordcollider;
    public Animation inneranimation;
    public AudioSource caudio;
    public Animation heroanimation;

    IEnumerator die()
    {
        // Colliders go off first so no further hits or sword contacts register during the death
        // animation.
        mycollider.enabled = false;
        myswordcollider.enabled = false;
        inneranimation.Stop();
        inneranimation.Play("Die");
        caudio.PlayOneShot(sdie);
        Destroy(cylinder.gameObject);
        yield return new WaitForSeconds(4);

        Destroy(gameObject);
    }
    void Attack1()
    {
        inneranimation.Play("Attack_01");
    }

    // Use this for initialization
    void Start () {
        mycollider = GetComponent(typeof(Collider)) as Collider;
        myswordcollider = mysword.GetComponent(typeof(Collider)) as Collider;
        inneranimation = inner.GetComponent(typeof(Animation)) as Animation;
        heroanimation = hero.GetComponent(typeof(Animation)) as Animation;
        caudio = GetComponent(typeof(AudioSource)) as AudioSource;
        speed = 2;
        meactive = false;
        myname = this.gameObject.name;
        life = 4;
        // A name with none of these suffixes keeps the default of 4.
        if (myname.EndsWith("Assassin")) life = 10;
        else if (myname.EndsWith("Soldier")) life = 16;
        else if (myname.EndsWith("Troll")) life = 25;
        fraction = 1;
        // Computed once from starting life, so the bar scale is remaining over full life: a
        // Soldier at 16 gets 0.0625.
        fraction = 1 / life;
        damage = 1;
        swordname = "sword";

    }
	

	// Update is called once per frame
    void Update () {

        // Gaining a parent is the activation signal; the first such frame starts the chase and
        // shows the cylinder.
        if (transform.parent != null)
        {
            if (meactive == false)
            {
                meactive = true;
                go = true;
                cylinder.gameObject.active = true;
            }
            else
            if (heroanimation.IsPlaying("idle B")) heroanimation.CrossFade("ready", 1);
        }
        if (go)
        {
            if (dead == false)
            {
                if (!inneranimation.IsPlaying("Run")) inneranimation.Play("Run");

                // Faces achilles and moves toward it at speed units per second, restarting Run
                // only when it is not already playing.
                transform.LookAt(achilles);
                transform.Translate(Vector3.forward * Time.deltaTime * speed);
            }
        }
     }

    void OnTriggerEnter(Collider o)
    {

        if ((o.name == "Achilles") && (dead == false))
            {
            // Stops on touching Achilles and enables its sword collider for the attack;
            // OnTriggerExit resumes the chase.
            go = false;
            inneranimation.Play("Attack_01");
            myswordcollider.enabled = true;
        }

        else if ((o.name == "sword") && (dead == false))
                
            {
            swordname = o.name;
            setdamage();
            // Uses the damage just set: a Soldier at 16 hit for 2 scales the bar to (16 - 2) x
            // 0.0625 = 0.875, then life drops to 14.
            float reduction = ((life - damage) * fraction);
            Vector3 temp = lifebar.transform.localScale;
            temp.y = reduction;
            lifebar.transform.localScale = temp;
            life -= damage;
            caudio.PlayOneShot(sflesh1);
            spatter1 = Instantiate(spatter, new Vector3(0, 1, 0), Quaternion.identity) as Transform;
            spatter1.gameObject.active = true;
            spatter1.parent = transform;
            spatter1.localPosition = new Vector3(0, 1.5f, 0.5f);
            spatter1.LookAt(sword);
            // A hit that brings life to zero or below kills; dead then stops further chasing and
            // hits.
            if (life > 0)
            {
                inneranimation.Play("Hit");
                inneranimation.PlayQueued("Attack_01");
            }
            else
            {
                StartCoroutine("die");
                dead = true;
            }

        }
        else if (o.name == "g4killer")
        {
            // While the player is alive the enemy is removed at once; after the player's death it
            // only stops its animation.
            if (StatesCS.alive) Destroy(gameObject);
            else inneranimation.Stop();
        }
       
    }

    void OnTriggerExit(Collider o)
    {

        if (o.name == "Achilles")
        {
            if (dead == false) go = true;
        }
    }

    public void setdamage()
    {
        // Attack types below 3 deal 1 point, all others 2.
        if (attack.attacktype <3) damage = 1; else damage = 2;
    }

}
