/// <summary>
/// Spawns two copies of one randomly chosen prefab, a[0] or a[1], on two of the three holders
/// pos[0] to pos[2], leaving one holder empty. Start first picks the prefab, then createdouble
/// picks the empty slot and places both copies.
/// </summary>
[System.Serializable]
public class waterholdertwin : UnityEngine.MonoBehaviour
{
   public UnityEngine.Transform [  ] a = new UnityEngine.Transform [5];
   public UnityEngine.Transform [  ] pos = new UnityEngine.Transform [5];
   public UnityEngine.Transform mypos1;
   public UnityEngine.Transform mypos2;
   public UnityEngine.Transform t0;
   public UnityEngine.Transform t1;
   public UnityEngine.Transform t2;
   public UnityEngine.Transform t3;
   public UnityEngine.Transform attacker;
   public int focus;
   public int emptypos;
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
      getNEdouble (  ) ;
      createdouble (  ) ;
   }
   
   public void getNEdouble (  ) 
   {
      item = getrandom ( 0, 2 ) ;
      t0 = a [ item ] ;
      // Both copies use the same prefab.
      t1 = a [ item ] ;
   }
   
   public void createdouble (  ) 
   {
      // emptypos is the holder left free; for example, 1 fills pos[0] and pos[2]. Range(0, 3)
      // yields only 0 to 2, so one of the three branches always runs.
      emptypos = getrandom ( 0, 3 ) ;
      if ( emptypos == 0 )
      {
         mypos1 = pos [ 1 ] ;
         mypos2 = pos [ 2 ] ;
      }
      else if ( emptypos == 1 )
      {
         mypos1 = pos [ 0 ] ;
         mypos2 = pos [ 2 ] ;
      }
      else if ( emptypos == 2 )
      {
         mypos1 = pos [ 0 ] ;
         mypos2 = pos [ 1 ] ;
      }
      // Each copy is cloned at the origin, parented, then zeroed locally so it sits exactly on its
      // holder.
      enemy = UnityEngine.Object.Instantiate ( t0, new UnityEngine.Vector3 ( 0, 0, 0 ), UnityEngine.Quaternion.Euler ( 0, 0, 0 ) ) as UnityEngine.Transform ;
      enemy.gameObject.active = true ;
      enemy.parent = mypos1 ;
      enemy.localPosition = new UnityEngine.Vector3 ( 0, 0, 0 ) ;
      enemy = UnityEngine.Object.Instantiate ( t1, new UnityEngine.Vector3 ( 0, 0, 0 ), UnityEngine.Quaternion.Euler ( 0, 0, 0 ) ) as UnityEngine.Transform ;
      enemy.gameObject.active = true ;
      enemy.parent = mypos2 ;
      enemy.localPosition = new UnityEngine.Vector3 ( 0, 0, 0 ) ;
   }
   
   public int getrandom ( int a, int b ) 
   {
      return UnityEngine.Random.Range ( a, b ) ;
   }
}
