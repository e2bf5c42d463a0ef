// Stand-ins for the ad and analytics services: they print what they would show or log.
using UnityEngine;

public static class AdsUtility
{
    public static void showBanner()
    {
        show("banner");
    }

    public static void showAd(bool rewarded)
    {
        show("interstitial");
    }

    public static void showExitAd()
    {
        show("exit");
    }

    public static void removeAds()
    {
        PlayerPrefs.SetInt("RemoveAds", 1);
    }

    static void show(string ad)
    {
        if (PlayerPrefs.GetInt("RemoveAds", 0) != 1)
        {
            Debug.Log("Ad: " + ad);
        }
    }
}

public static class CustomAnalytics
{
    public static void logDesignEvent(string eventName)
    {
        Debug.Log("Analytics: " + eventName);
    }
}
