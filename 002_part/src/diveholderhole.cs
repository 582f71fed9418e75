/*
 * Places two clones in slots 0 and 1 when it starts, with at least one of them always a[0]. create
 * chooses a random prefab and slot for the first clone and then puts the second clone in the other
 * slot. The hole flag set by getNE decides whether the second prefab is random or forced to a[0].
 */
using UnityEngine;

[System.Serializable]
public class diveholderhole : MonoBehaviour {
    public Transform[] a = new Transform [5];
    public Transform[] pos = new Transform [5];
	public Transform mypos;
	public int choice;
    public Transform t0, attacker,t1,t2,t3;
    public int focus, i, item, rand, iteme, itemo1, itemo2, posno, gap;
    public float xpos;
    public Transform enemy, ob1, ob2, leftob, rightob;
    public int holderpositions;
	public bool hole;

    
    public void Start ()
    {
    	holderpositions = 4;
		holderpositions=a.Length;
		posno=1;
		create();
	}

public void  getNE (){
// Range(0,2) picks a[0] or a[1]; picking a[0] sets hole.
item = getrandom(0, 2);
t0 = a[item];
if (item==0)
hole=true;
}

public void  gethole (){
t0 = a[0];
}

public void  create (){
getNE();
posno = getrandom(0,2);

mypos = pos[posno];
enemy = Transform.Instantiate(t0, new Vector3(0,0,0), Quaternion.Euler(0,0,0));
enemy.gameObject.active=true;
enemy.parent =  mypos;
enemy.localPosition = new Vector3(0,0,0);

// Example: if the first pick is a[1], hole stays false and the second clone is a[0]; if it is
// a[0], the second is picked at random.
if (hole)
getNE();
else gethole();

// Swaps slot 0 and 1 so the second clone goes in the slot the first left free.
if (posno==0)
posno=1;
else if (posno==1)
posno=0;

mypos = pos[posno];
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
