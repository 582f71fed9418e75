/*
 * Spawns at most one attacker across all instances: the first Start that finds RStatus.makesides
 * set and archerer clear creates one and sets archerer, so later instances skip.
 */
using UnityEngine;

[System.Serializable]
public class createside : MonoBehaviour {
    public Transform[] a = new Transform [5];
    public Transform[] pos = new Transform [3]; 
	public Transform mypos;
    public Transform t0, attacker;
    public int item, rand;
    public float xpos;
    public Transform enemy; 
    public int holderpositions;

	// Use this for initialization


    public void Start ()
    {
		holderpositions=a.Length;
		if (RStatus.makesides && !RStatus.archerer)
		{
			getandcreateattacker();
			RStatus.archerer = true;
		}
    }

public int getrandom (int a, int b){
int rand;
rand = Random.Range (a, b) ;
return rand;
}

public void  getandcreateattacker (){
	// Range excludes its maximum: while ground running item is 0 or 1, otherwise always 0.
	if (RStatus.groundrunning)
	item = getrandom(0, 2);
	else
	item = getrandom(0, 1);

attacker = a[item];
// Range(1,3) picks pos[1] or pos[2], never pos[0]; the clone is turned 180 degrees and parented
// there.
mypos = pos[getrandom(1,3)];
enemy = Transform.Instantiate(attacker, new Vector3(0,0,0), Quaternion.Euler(0,180,0));
enemy.gameObject.active=true;
enemy.parent =  mypos;
enemy.localPosition = new Vector3(0,0,1);
}
}
