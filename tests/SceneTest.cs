using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test begins from the stored defaults, online, with the stand-ins as they start.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Preferences.Instance.Reset();
        Time.timeScale = 1;
        AudioListener.volume = 1;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.openedURL = null;
        Advertisement.ready = true;
        Advertisement.result = ShowResult.Finished;
        AppLovin.incentReady = false;
        AppLovin.shown = false;
        Vungle.available = false;
        InAppStore.answerPaid = false;
        GlobalConstant.isGunStor = false;
        Array.Clear(PlayerPointsController.playerPoints);
        TimeController.TimePassed = 0;
        Scenes.Register();
    }

    /// <summary>Builds the scene with the start's builder and runs its first frame.</summary>
    protected static void Open(string scene)
    {
        SceneManager.Open(scene);
        Engine.Frame(0.1f);
    }

    /// <summary>A click as the start routes it, then a frame.</summary>
    protected static void Click(string click)
    {
        Scenes.Click(click);
        Engine.Frame(0.1f);
    }

    protected static string TextOf(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }
}
