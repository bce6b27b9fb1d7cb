// Stand-in for the ad networks (interstitials, banner, rewarded videos); none is reached here.
// Ads are only logged, and no rewarded video is ever available unless a test's own call says
// one was watched.
using System.Collections.Generic;
using UnityEngine;

public static class AdNetwork
{
    /// <summary>Reader: the ads asked for, in order.</summary>
    public static readonly List<string> asked = new List<string>();

    public static void Show_Interstitials_Iron_nd_AdMob() { Ask("interstitial"); }
    public static void Game_Over_Pause_Ads() { Ask("pause interstitial"); }
    public static void hideAdmob() { Debug.Log("Ads: banner hidden"); }

    static void Ask(string ad)
    {
        if (PlayerPrefs.GetInt("removeAds") == 1) return;
        asked.Add(ad);
        Debug.Log("Ads: " + ad + " asked");
    }
}

public class All_Ads_Manager : MonoBehaviour
{
    /// <summary>Set only by a test's own call.</summary>
    public static bool videoWatched;

    public void Play_Rewarded_Videos()
    {
        Debug.Log("Ads: rewarded video " + (videoWatched ? "watched" : "not available"));
        FindObjectOfType<CurrentCash>().Rewarding_Player(videoWatched);
    }
}
