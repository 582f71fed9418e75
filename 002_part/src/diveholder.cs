/*
 * Fills random slots with random prefab clones when it starts. An object whose name ends in
 * Single(Clone) gets one clone, and any other name gets two clones in different slots. getNE or
 * getNEdouble must run before create or createdouble, since they set the prefabs those methods
 * clone.
 */
using UnityEngine;

[System.Serializable]
public class diveholder : MonoBehaviour {
    public Transform[] a = new Transform [5];
    public Transform[] pos = new Transform [5];
	public Transform mypos;
    public Transform t0, attacker,t1,t2,t3;
    public int focus, i, item, rand, iteme, itemo1, itemo2, gap;
    public float xpos;
    public Transform enemy, ob1, ob2, leftob, rightob;
    public int holderpositions;

	// Use this for initialization


    public void Start ()
    {
    	holderpositions = 4;
		// holderpositions ends up as the array length (5 by default), so getNEdouble may pick any
		// entry, and its two picks may be the same prefab.
		holderpositions=a.Length;
	if (gameObject.name.EndsWith("Single(Clone)"))
	{
	getNE();
	create();
	}
	else
	{
	getNEdouble();
	createdouble();
	}
	}
	

public void  getNE (){
// Range(0,2) picks a[0] or a[1].
item = getrandom(0, 2);
t0 = a[item];
}

public void  getNEdouble (){
item = getrandom(0, holderpositions);
t0 = a[item];
item = getrandom(0, holderpositions);
t1 = a[item];
}

public void  create (){
// Range(0,3) picks slot 0, 1 or 2.
mypos = pos[getrandom(0,3)];
enemy = Transform.Instantiate(t0, new Vector3(0,0,0), Quaternion.Euler(0,0,0));
enemy.gameObject.active=true;
enemy.parent =  mypos;
enemy.localPosition = new Vector3(0,0,0);
}

public void  createdouble (){
item = getrandom(0, 3);
mypos = pos[item];
enemy = Transform.Instantiate(t0, new Vector3(0,0,0), Quaternion.Euler(0,0,0));
enemy.gameObject.active=true;
enemy.parent =  mypos;
enemy.localPosition = new Vector3(0,0,0);
// The second slot is the next one cyclically (0→1, 1→2, 2→0), so the two clones never share a
// slot.
if (item>=2)
item = 0;
else
item++;
mypos = pos[item];
enemy = Transform.Instantiate(t1, new Vector3(0,0,0), Quaternion.Euler(0,0,0));
enemy.gameObject.active=true;
enemy.parent =  mypos;
enemy.localPosition = new Vector3(0,0,0);
}

public int getrandom (int a, int b){
int rand;
rand = Random.Range (a, b) ;
return rand;
}
}
