/// <summary>
/// Spawns one copy of a[0] or a[1], picked at random at Start, on the holder pos[0].
/// </summary>
[System.Serializable]
public class watersingle : UnityEngine.MonoBehaviour
{
   public UnityEngine.Transform [  ] a = new UnityEngine.Transform [5];
   public UnityEngine.Transform [  ] pos = new UnityEngine.Transform [5];
   public UnityEngine.Transform mypos1;
   public UnityEngine.Transform t0;
   public int item;
   public UnityEngine.Transform enemy;
   
   public void Start (  ) 
   {
      getNE (  ) ;
      create (  ) ;
   }
   
   public void getNE (  ) 
   {
      // Range(0, 2) yields 0 or 1.
      item = getrandom ( 0, 2 ) ;
      t0 = a [ item ] ;
   }
   
   public void create (  ) 
   {
      mypos1 = pos [ 0 ] ;
      // Zeroing localPosition after parenting puts the copy exactly on pos[0].
      enemy = UnityEngine.Object.Instantiate ( t0, new UnityEngine.Vector3 ( 0, 0, 0 ), UnityEngine.Quaternion.Euler ( 0, 0, 0 ) ) as UnityEngine.Transform ;
      enemy.gameObject.active = true ;
      enemy.parent = mypos1 ;
      enemy.localPosition = new UnityEngine.Vector3 ( 0, 0, 0 ) ;
   }
   
   public int getrandom ( int a, int b ) 
   {
      return UnityEngine.Random.Range ( a, b ) ;
   }
}
