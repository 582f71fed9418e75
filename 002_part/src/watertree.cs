/// <summary>
/// Spawns one copy of a[0] at Start on pos[0] or pos[1], mirrored along x when it goes on pos[1].
/// </summary>
[System.Serializable]
public class watertree : UnityEngine.MonoBehaviour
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
      // Integer Range(0, 1) can only return 0, so t0 is a[0].
      item = getrandom ( 0, 1 ) ;
      t0 = a [ item ] ;
   }
   
   public void create (  ) 
   {
      // item is reused here as the holder index, 0 or 1.
      item = getrandom ( 0, holderpositions ) ;
      mypos = pos [ item ] ;
      enemy = UnityEngine.Object.Instantiate ( t0, new UnityEngine.Vector3 ( 0, 0, 0 ), UnityEngine.Quaternion.Euler ( 0, 0, 0 ) ) as UnityEngine.Transform ;
      enemy.gameObject.active = true ;
      enemy.parent = mypos ;
      // Parenting keeps the world position, so this zeroing puts the copy exactly on its holder.
      enemy.localPosition = new UnityEngine.Vector3 ( 0, 0, 0 ) ;
      // On the second holder, the copy's x scale is set to exactly -1, which mirrors it; y and z
      // scale stay unchanged.
      if ( item == 1 )
      {
         UnityEngine.Vector3 scale = enemy.transform.localScale ;
         scale.x = -1 ;
         enemy.transform.localScale = scale ;
      }
   }
   
   public int getrandom ( int a, int b ) 
   {
      return UnityEngine.Random.Range ( a, b ) ;
   }
}
