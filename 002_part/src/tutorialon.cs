/// <summary>
/// Shows each of four tutorial prompts at most once, when a collider whose name starts with a
/// matching prefix touches this trigger while RStatus.showtutorial is set. Static flags and a
/// counter hold progress, and Start resets them. Each prompt sets RStatus standby flags, activates
/// its prompt object and slows time to 0.02. After all four are shown, the next contact ends the
/// tutorial.
/// </summary>
[System.Serializable]
public class tutorialon : UnityEngine.MonoBehaviour
{
   /// <summary>
   /// Each flag stays true until its prompt is shown. Being static, the flags are shared by every
   /// tutorialon.
   /// </summary>
   [System.NonSerialized]
   public static bool attackt;
   [System.NonSerialized]
   public static bool countert;
   [System.NonSerialized]
   public static bool jumpt;
   [System.NonSerialized]
   public static bool movet;
   [System.NonSerialized]
   public static int counter;
   public UnityEngine.GameObject countertut;
   public UnityEngine.GameObject attacktut;
   public UnityEngine.GameObject jumptut;
   public UnityEngine.GameObject movetut;
   
   public void Start (  ) 
   {
      counter = 0 ;
      countert = true ;
      attackt = true ;
      jumpt = true ;
      movet = true ;
   }
   
   public void OnTriggerEnter ( UnityEngine.Collider o ) 
   {
      if ( RStatus.showtutorial )
      {
         // Counter reaches 4 only after all four prompts, since each branch raises it once and
         // then clears its flag. The next contact, of any name, then calls reset.
         if ( counter >= 4 )
         {
            reset (  ) ;
         }
         else if ( o.name.StartsWith (  "fly" )  )
         {
            if ( countert )
            {
               countert = false ;
               RStatus.tutorialstandby = true ;
               RStatus.swipedownstandby = true ;
               showcountert (  ) ;
               // Runs the game at one fiftieth of normal speed while the prompt is shown.
               UnityEngine.Time.timeScale = 0.020f ;
               counter ++ ;
            }
         }
         else if ( o.name.StartsWith (  "obenemy" ) || o.name.StartsWith (  "still_" ) || o.name.StartsWith (  "enemy" )  )
         {
            if ( attackt )
            {
               attackt = false ;
               RStatus.tutorialstandby = true ;
               RStatus.swipedownstandby = true ;
               showattackt (  ) ;
               UnityEngine.Time.timeScale = 0.020f ;
               counter ++ ;
            }
         }
         else if ( o.name.StartsWith (  "objump" )  )
         {
            if ( jumpt )
            {
               jumpt = false ;
               RStatus.tutorialstandby = true ;
               RStatus.swipeupstandby = true ;
               showjumpt (  ) ;
               UnityEngine.Time.timeScale = 0.020f ;
               counter ++ ;
            }
         }
         else if ( o.name.StartsWith (  "ob" ) && movet )
         {
            movet = false ;
            RStatus.tutorialstandby = true ;
            RStatus.swipesidestandby = true ;
            showmovet (  ) ;
            UnityEngine.Time.timeScale = 0.020f ;
            counter ++ ;
         }
      }
   }
   
   public void showcountert (  ) 
   {
      countertut.active = true ;
   }
   
   public void showattackt (  ) 
   {
      attacktut.active = true ;
   }
   
   public void showjumpt (  ) 
   {
      jumptut.active = true ;
   }
   
   public void showmovet (  ) 
   {
      movetut.active = true ;
   }
   
   /// <summary>
   /// Clears showtutorial and restores all flags and the counter. It then deactivates this object,
   /// so it gets no more trigger calls.
   /// </summary>
   public void reset (  ) 
   {
      RStatus.showtutorial = false ;
      attackt = true ;
      countert = true ;
      jumpt = true ;
      movet = true ;
      counter = 0 ;
      gameObject.active = false ;
   }
}
