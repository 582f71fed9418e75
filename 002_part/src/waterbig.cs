/// <summary>
/// Spawns one copy of a randomly chosen prefab at Start. getNE picks one of a[0] to a[2], and
/// create places the copy on pos[0] or pos[1].
/// </summary>
[System.Serializable]
public class waterbig : UnityEngine.MonoBehaviour
{
   public UnityEngine.Transform [  ] a = new UnityEngine.Transform [5];
   public UnityEngine.Transform [  ] pos = new UnityEngine.Transform [5];
   public UnityEngine.Transform mypos;
   public UnityEngine.Transform t0;
   public UnityEngine.Transform t1;
   public UnityEngine.Transform t2;
   public UnityEngine.Transform t3;
   public UnityEngine.Transform attacker;
   public int focus;
   public int i;
   public int item;
   public int rand;
   public int iteme;
   public int itemo1;
   public int itemo2;
   public int gap;
   public float xpos;
   public UnityEngine.Transform enemy;
   public UnityEngine.Transform ob1;
   public UnityEngine.Transform ob2;
   public UnityEngine.Transform leftob;
   public UnityEngine.Transform rightob;
   public int holderpositions;
   
   public void Start (  ) 
   {
      holderpositions = 2 ;
      getNE (  ) ;
      create (  ) ;
   }
   
   public void getNE (  ) 
   {
      // Integer Range excludes its upper bound, so this yields 0, 1 or 2.
      item = getrandom ( 0, 3 ) ;
      t0 = a [ item ] ;
   }
   
   public void create (  ) 
   {
      // holderpositions is 2, so the holder index is 0 or 1.
      mypos = pos [ getrandom ( 0, holderpositions )  ] ;
      // Cloned at the world origin and then parented. Assigning parent keeps the world position,
      // so localPosition is zeroed to put the copy exactly on the holder.
      enemy = UnityEngine.Object.Instantiate ( t0, new UnityEngine.Vector3 ( 0, 0, 0 ), UnityEngine.Quaternion.Euler ( 0, 0, 0 ) ) as UnityEngine.Transform ;
      enemy.gameObject.active = true ;
      enemy.parent = mypos ;
      enemy.localPosition = new UnityEngine.Vector3 ( 0, 0, 0 ) ;
   }
   
   public int getrandom ( int a, int b ) 
   {
      return UnityEngine.Random.Range ( a, b ) ;
   }
}
