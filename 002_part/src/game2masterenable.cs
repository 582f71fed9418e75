using UnityEngine;

public class game2masterenable : MonoBehaviour {
    public GameObject message;
	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider o)
    {

        if (o.name == "Achilles")
        {
            // Resets the tutorial flag, then shows the message on level 2 and starts the shield
            // tutorial, which game1life ends.
            PlayerPrefs.SetInt("shieldtutorial", 0);
            transform.Find("child1on1").gameObject.active = true;
            if ((mapclicks.ltl==2) && PlayerPrefs.GetInt("shieldtutorial",0) ==0 ) { message.active = true; StatesCS.shieldtutotrial = true; }
        }
    }
}
