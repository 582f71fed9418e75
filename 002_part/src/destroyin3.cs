/*
 * Destroys its own GameObject three seconds after the component starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class destroyin3 : MonoBehaviour {


    public IEnumerator Start()
    {
        yield return new WaitForSeconds(3);
       
        Destroy(gameObject);
    }
}
