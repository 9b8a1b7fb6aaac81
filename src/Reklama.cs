/*
 * Sets up Appodeal ads once and keeps this object alive across scene loads so it can receive
 * rewarded video callbacks. Start initializes interstitial and rewarded video, and DonatReklam
 * shows a rewarded video when one is ready.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class Reklama : MonoBehaviour, IRewardedVideoAdListener
{

    void Start()
    {
        // Keeps this listener alive across scene loads so registered callbacks still have a
        // target.
        DontDestroyOnLoad(this.gameObject);
        string appKey = "YOUR_APPODEAL_APP_KEY";
        Appodeal.disableLocationPermissionCheck();
        // The two ad types are combined as bit flags into one initialize call.
        Appodeal.initialize(appKey, Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
        Appodeal.setRewardedVideoCallbacks(this);
    } 
    
    public static void FullScreenReklam()
    {
    }
    public static void DonatReklam()
    {
        // Nothing happens when no rewarded video is loaded yet; the caller gets no signal.
        if (Appodeal.canShow(Appodeal.REWARDED_VIDEO))
        {
            Appodeal.show(Appodeal.REWARDED_VIDEO);
        }
    }

    public void onRewardedVideoLoaded()
    {
        Debug.Log("Rewarded Video loaded");
    }

    public void onRewardedVideoFailedToLoad()
    {
        Debug.Log("Rewarded Video failed to load");
    }

    public void onRewardedVideoShown()
    {
        Debug.Log("Rewarded Video opened");
    }

    public void onRewardedVideoClosed(bool isFinished)
    {
        Debug.Log("Rewarded Video closed, finished:" + isFinished);
    }

    /// <summary>
    /// Only logs the reward amount and name; no reward is granted here.
    /// </summary>
    public void onRewardedVideoFinished(int amount, string name)
    {
        Debug.Log("Rewarded Video Reward: " + amount + " " + name);
    }
}
