/*
 * Lets the player share a plain-text message through Android's share sheet, and grants a one-time
 * kill reward on the first share from the level screen. Both public entry points log an analytics
 * event and then build and launch an ACTION_SEND intent through Unity's Java bridge. A "shared"
 * flag in PlayerPrefs is set when the reward is given and checked at Start, so the free object
 * stays hidden on later loads.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.UI;

public class GeneralSharing : MonoBehaviour
{
    public Text killsgame;
    public GameObject free;


    void Start()
    {
        if(PlayerPrefs.GetInt("shared",0)==1)
        {
            hidehim();

        }
    }

    private void ScreenshotSaved()
    {
    }


    void ShareAndroidText()
    {
       

        var sendIntentClass =
            new AndroidJavaClass("android.content.Intent");

        var shareIntentObject =
            new AndroidJavaObject("android.content.Intent");

        // Each setAction, setType and putExtra call returns the intent itself, which is why the
        // calls are typed as returning AndroidJavaObject.
        shareIntentObject.Call<AndroidJavaObject>("setAction",

            sendIntentClass.GetStatic<string>("ACTION_SEND"));

        shareIntentObject.Call<AndroidJavaObject>("setType", "text/plain");

        shareIntentObject.Call<AndroidJavaObject>("putExtra",

            sendIntentClass.GetStatic<string>("EXTRA_SUBJECT"), "Hey ");

        shareIntentObject.Call<AndroidJavaObject>("putExtra",

            sendIntentClass.GetStatic<string>("EXTRA_TITLE"), "hi ");

        shareIntentObject.Call<AndroidJavaObject>("putExtra",

            sendIntentClass.GetStatic<string>("EXTRA_TEXT"),

            " checkout this free game Achilles.Install at "  +  "https://play.google.com/store/apps/details?id=mirodor.achilles.troy");

        // startActivity must be called on the running Android activity, which is read from Unity's
        // player class.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

        currentActivity.Call("startActivity", shareIntentObject);

    }

    public void OnShareSimpleText()
    {
       
        // The reward is granted before the share sheet opens, so it does not depend on the user
        // finishing the share.
        dothething();
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CShare", "level3", "level3");
        ShareAndroidText();
    }


    public void homeshare()
    {
       
        // Sharing from home only logs and shares, with no reward.
        SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CShare", "home", "home");
        ShareAndroidText();
    }

    void dothething()
    {
        if (PlayerPrefs.GetInt("shared", 0) == 0)
        {
            // Adds 30 once, so 12 kills become 42 and the label shows "KILLS:42".
            PlayerPrefs.SetInt("kills", PlayerPrefs.GetInt("kills", 0) + 30);
            PlayerPrefs.SetInt("shared", 1);
            killsgame.text = "KILLS:" + PlayerPrefs.GetInt("kills", 0);
            SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CGame", "level3", "freekills");
        }
        PlayerPrefs.SetInt("shared", 1);
        hidehim();
    }

    void hidehim()
    {
        if (free != null)
        {
            try
            {
                // Any exception from deactivating the object is swallowed.
                free.SetActive(false);
            }
            catch
            {
            }
        }
    }
}
