// Stand-ins for the AppLovin and Vungle ad plug-ins: no network is reached, no video is shown.
using System;
using UnityEngine;

public static class AppLovin
{
    /// <summary>Stand-in only: whether a rewarded video is ready (tests may set it), and whether one was shown.</summary>
    public static bool incentReady;
    public static bool shown;

    public static bool IsIncentInterstitialReady() { return incentReady; }

    public static void ShowRewardedInterstitial()
    {
        Console.WriteLine("AppLovin rewarded video");
        shown = true;
    }
}

public static class Vungle
{
    /// <summary>Stand-in only: whether an ad is available; tests may set it.</summary>
    public static bool available;

    /// <summary>Raised with the placement id when an ad has finished playing.</summary>
    public static event Action<string> onAdFinishedEvent;

    public static bool isAdvertAvailable(string placementID) { return available; }

    public static void playAd(string placementID)
    {
        Console.WriteLine("Vungle ad " + placementID);
        Engine.nextFrame.Add(() => onAdFinishedEvent?.Invoke(placementID));
    }
}
