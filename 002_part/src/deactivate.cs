/*
 * Destroys its own GameObject four seconds after the component starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class deactivate : MonoBehaviour {


    public IEnumerator Start()
    {
        yield return new WaitForSeconds(4);
       
        Destroy(gameObject);
    }
}
